// The native classes the module's code points at. Only pointers to them are used: their bytes are
// read and written at the offsets of the native layout, so each stays an opaque struct here.

internal struct CWnd
{
}

/// <summary>
/// BaseViewConstruct passes each view to ViewConstruct as this type.
/// </summary>
internal struct CView
{
}

/// <summary>
/// Signal editor documents are cast to this type for DocumentSetTitle, DocumentSetModifiedFlag and
/// DocumentIsModified.
/// </summary>
internal struct CDocument
{
	internal struct CDocumentAdapter
	{
	}
}

internal struct CObject
{
}

internal struct CCmdTarget
{
}

internal struct CWinApp
{
}

internal struct CWinThread
{
}

internal struct CFrameWnd
{
}

internal struct CDC
{
}

internal struct CFileFind
{
}

internal struct CException
{
}

internal struct CMultiDocTemplate
{
}

internal struct CRuntimeClass
{
}

internal struct CCreateContext
{
}

/// <summary>
/// The document and view message-map getters return pointer-sized zeroed blocks typed as this.
/// </summary>
internal struct AFX_MSGMAP
{
}

internal struct AFX_MODULE_STATE
{
}

internal struct AFX_MAINTAIN_STATE2
{
}

internal struct AFX_EXCEPTION_LINK
{
}

internal struct HWND__
{
}

internal struct HINSTANCE__
{
}

internal struct tagRECT
{
}

internal struct tagCREATESTRUCTW
{
}

internal struct tagWINDOWPLACEMENT
{
}

internal struct _GUID
{
}

internal struct IUnknown
{
}

internal struct _EXCEPTION_POINTERS
{
}

internal struct _RTL_CRITICAL_SECTION
{
}

internal struct _s__ThrowInfo
{
}

internal struct _bstr_t
{
	internal struct Data_t
	{
	}
}

/// <summary>
/// InitializePostDllMain allocates 8 bytes for it and constructs it in place.
/// UninitializePostDllMain destroys and deletes it at module exit.
/// </summary>
internal struct PostDllMain
{
}

internal struct PostRawDllMain
{
}

internal struct DSCManagedConnection
{
}

internal partial struct DSCAdapterWrapper
{
}

internal struct DSCSignalEditorApp
{
}

internal struct DSCComponentBaseApp
{
}

internal struct DSCDocumentManager
{
}

internal struct DSCSignalEditorHelper
{
}

internal struct DSCMessageAdapter
{
}

/// <summary>
/// FreeEditor frees the item slot 228 bytes in before it deletes the document itself.
/// </summary>
internal struct DSCSignalEditorDocument
{
}

/// <summary>
/// The host's resize command reads the view's control from 128 bytes in, the offset the view
/// constructor uses.
/// </summary>
internal struct DSCSignalEditorView
{
}

internal struct DSCSingleLineEditDialog
{
}

internal struct DSCAbstractManagedFile
{
}

internal struct DSCAbstractManagedFileContainer
{
}

internal struct DSCKernelManagedFileTypeImpl
{
}

internal struct RttAccessManager
{
}

/// <summary>
/// A global class, so that Progress.State names this and not System.Progress&lt;T&gt;.
/// </summary>
internal class Progress
{
	/// <summary>
	/// NotRunning is 0, so it is also the default value of State.
	/// </summary>
	internal enum State
	{
		NotRunning,
		Started,
		Finished
	}
}

namespace ATL
{
	internal struct CStringT
	{
	}

	internal struct CSimpleStringT
	{
	}

	internal struct IAtlStringMgr
	{
	}

	internal struct CComBSTR
	{
	}

	internal struct CAtlTransactionManager
	{
	}

	internal struct IDocument
	{
	}
}

namespace std
{
	internal struct exception
	{
	}

	internal struct _Container_base12
	{
	}

	internal struct _Iterator_base12
	{
	}

	internal struct _Container_proxy
	{
	}

	internal struct _Scalar_ptr_iterator_tag
	{
	}

	internal struct _List_const_iterator
	{
	}

	internal struct string_allocator
	{
	}

	internal struct list
	{
	}

	internal struct _List_nod
	{
		internal struct _Node
		{
		}
	}

	internal struct node_allocator
	{
	}

	internal struct deque
	{
	}

	internal struct _Deque_val
	{
	}

	internal struct _Deque_iterator
	{
	}

	internal struct _Deque_const_iterator
	{
	}

	internal struct pointer_allocator
	{
	}

	internal struct proxy_allocator
	{
	}
}

namespace msclr.delegate_map.@internal
{
	internal struct delegate_proxy_factory
	{
	}
}

namespace ProjectExperimentInternalLib5
{
	/// <summary>
	/// The host casts a managed item's COM IUnknown pointer to this type before passing it to the
	/// entry points. It is separate from the managed interface of the same name.
	/// </summary>
	internal struct IDSNavigatorItem
	{
	}
}

// The module's own base classes, and its gcroot slots: each slot holds one GCHandle.
internal struct FileDocument
{
}

internal struct BaseView
{
}

internal struct AdapterControllerRoot
{
}

/// <summary>
/// Lies 4 bytes into the adapter wrapper and holds its delegate proxy.
/// </summary>
internal struct ProxyRoot
{
}

internal struct MessageRoot
{
}

/// <summary>
/// Sits at the very start of the 4-byte message adapter, so the adapter pointer is cast to it
/// directly.
/// </summary>
internal struct HandlerRoot
{
}

internal struct EditorMessageRoot
{
}

internal struct ItemRoot
{
}

internal struct ControlRoot
{
}

internal struct MessageTextRoot
{
}

internal struct dg
{
}
