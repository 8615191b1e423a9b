using System;
using System.Collections.Generic;
using dSPACE.Common.MessageHandler;
using dSPACE.ProjectExperimentInternalLib5;
using dSPACE.SignalEditor.ViewLibrary;

/// <summary>A message of the signal editor: by message ID, or by code and text.</summary>
internal class DSCSignalEditorMessage : BaseMessage
{
	internal DSCSignalEditorMessage(int id, bool isError)
		: base(id.ToString(), string.Empty, isError)
	{
	}

	internal DSCSignalEditorMessage(string code, string text)
		: base(code, text, false)
	{
	}
}

internal partial class Module1
{
	/// <summary>The helper's open editors: one document and view per navigator item.</summary>
	internal static readonly Dictionary<IDSNavigatorItem, (IntPtr document, IntPtr view)> editors = new Dictionary<IDSNavigatorItem, (IntPtr document, IntPtr view)>();

	private static readonly IntPtr documentMessageMap = ZeroedBlock(IntPtr.Size);

	private static readonly IntPtr viewMessageMap = ZeroedBlock(IntPtr.Size);

	/// <summary>The helper's constructor: its message adapter goes into the slot 4 bytes in.</summary>
	internal unsafe static DSCSignalEditorHelper* SignalEditorHelperConstruct(DSCSignalEditorHelper* o)
	{
		DSCMessageAdapter* messageAdapter = (DSCMessageAdapter*)@new(4u);
		HandlerRootInit((HandlerRoot*)messageAdapter);
		InitializeMessageAdapter(messageAdapter);
		*(DSCMessageAdapter**)((nint)o + 4) = messageAdapter;
		return o;
	}

	/// <summary>
	/// Returns the item's editor view, creating its document and view when the item has none
	/// open. Returns null when either cannot be created.
	/// </summary>
	internal unsafe static DSCSignalEditorView* GetElementView(DSCSignalEditorHelper* o, IDSNavigatorItem item, bool generator)
	{
		if (editors.TryGetValue(item, out (IntPtr document, IntPtr view) editor))
		{
			return (DSCSignalEditorView*)editor.view;
		}
		DSCSignalEditorDocument* document = (DSCSignalEditorDocument*)CreateSignalEditorDocument();
		if (document == null)
		{
			return null;
		}
		SetDocumentItem(document, item);
		fixed (char* path = item.FilePath)
		{
			SetDocumentPathName((FileDocument*)document, path, 0);
		}
		fixed (char* name = item.Name)
		{
			DocumentSetTitle((CDocument*)document, name);
		}
		DSCSignalEditorView* view = (DSCSignalEditorView*)CreateSignalEditorView();
		editors[item] = ((IntPtr)document, (IntPtr)view);
		if (view == null)
		{
			FreeEditor(item);
			return null;
		}
		InitializeView(view);
		return view;
	}

	/// <summary>Frees the item's document and view and forgets them.</summary>
	internal unsafe static void FreeEditor(IDSNavigatorItem item)
	{
		(IntPtr document, IntPtr view) = editors[item];
		editors.Remove(item);
		ItemRootFree((ItemRoot*)((nint)document + 228));
		documentTitles.Remove(document);
		documentPaths.Remove(document);
		delete((void*)document);
		if (view != IntPtr.Zero)
		{
			ControlRoot* control = (ControlRoot*)((nint)view + 128);
			ControlRootGet(control).Dispose();
			ControlRootFree(control);
			delete((void*)view);
		}
	}

	internal unsafe static void SetEditorModified(DSCSignalEditorHelper* o, IDSNavigatorItem item, bool modified)
	{
		if (editors.TryGetValue(item, out (IntPtr document, IntPtr view) editor))
		{
			DocumentSetModifiedFlag((CDocument*)editor.document, modified ? 1 : 0);
		}
	}

	internal unsafe static void SetEditorSaveState(DSCSignalEditorHelper* o, IDSNavigatorItem item, bool modified)
	{
		SetEditorModified(o, item, modified);
	}

	internal unsafe static void RenameEditor(DSCSignalEditorHelper* o, IDSNavigatorItem item, string name)
	{
		if (editors.TryGetValue(item, out (IntPtr document, IntPtr view) editor))
		{
			fixed (char* title = name)
			{
				DocumentSetTitle((CDocument*)editor.document, title);
			}
		}
	}

	internal unsafe static void RelocateEditor(DSCSignalEditorHelper* o, IDSNavigatorItem item, string path)
	{
		if (editors.TryGetValue(item, out (IntPtr document, IntPtr view) editor))
		{
			fixed (char* pathName = path)
			{
				SetDocumentPathName((FileDocument*)editor.document, pathName, 0);
			}
		}
	}

	/// <summary>
	/// Closes the item's editor: saves it first when asked, then closes the document unmodified,
	/// which closes the element view, and frees the editor.
	/// </summary>
	internal unsafe static void CloseEditor(DSCSignalEditorHelper* o, IDSNavigatorItem item, bool saveBefore)
	{
		if (editors.TryGetValue(item, out (IntPtr document, IntPtr view) editor))
		{
			if (saveBefore)
			{
				SaveElementItem(o, item);
			}
			DocumentSetModifiedFlag((CDocument*)editor.document, 0);
			SaveModifiedAndClose((DSCSignalEditorDocument*)editor.document);
			FreeEditor(item);
		}
	}

	internal unsafe static void MessageAdapterShowMessage(DSCMessageAdapter* o, int id, bool isError)
	{
		HandlerRootDeref((HandlerRoot*)o).ShowMessage(new DSCSignalEditorMessage(id, isError));
	}

	internal unsafe static void MessageAdapterShowCodedMessage(DSCMessageAdapter* o, string code, string text)
	{
		HandlerRootDeref((HandlerRoot*)o).ShowMessage(new DSCSignalEditorMessage(code, text));
	}

	internal unsafe static void MessageAdapterLogCodedMessage(DSCMessageAdapter* o, string code, string text)
	{
		HandlerRootDeref((HandlerRoot*)o).LogMessage(new DSCSignalEditorMessage(code, text));
	}

	/// <summary>The file document's constructor.</summary>
	internal unsafe static FileDocument* FileDocumentConstruct(FileDocument* o)
	{
		DocumentConstruct((CDocument*)o);
		return o;
	}

	/// <summary>The signal editor document's constructor: its item root sits 228 bytes in.</summary>
	internal unsafe static DSCSignalEditorDocument* SignalEditorDocumentConstruct(DSCSignalEditorDocument* o)
	{
		FileDocumentConstruct((FileDocument*)o);
		ItemRootInit((ItemRoot*)((nint)o + 228));
		return o;
	}

	internal unsafe static AFX_MSGMAP* GetDocumentThisMessageMap()
	{
		return (AFX_MSGMAP*)documentMessageMap;
	}

	internal unsafe static AFX_MSGMAP* GetViewThisMessageMap()
	{
		return (AFX_MSGMAP*)viewMessageMap;
	}

	/// <summary>Adds the document's path to the application's recent-file list.</summary>
	internal unsafe static void AddToRecentFileList(FileDocument* o)
	{
		recentFiles.Add(documentPaths[(IntPtr)o]);
	}

	/// <summary>The base view's constructor.</summary>
	internal unsafe static BaseView* BaseViewConstruct(BaseView* o)
	{
		ViewConstruct((CView*)o);
		return o;
	}

	/// <summary>The signal editor view's constructor: it hosts a new control, its root 128 bytes in.</summary>
	internal unsafe static DSCSignalEditorView* SignalEditorViewConstruct(DSCSignalEditorView* o)
	{
		BaseViewConstruct((BaseView*)o);
		ControlRootInit((ControlRoot*)((nint)o + 128), new SignalDescriptionSetControl());
		return o;
	}
}
