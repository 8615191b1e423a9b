// The host's part, in place of the program that loads the plug-in: it keeps the navigator's items,
// hands the plug-in their COM pointers and calls the plug-in's entry points, one command a line.
// Relative paths are taken in a fresh work folder.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using dSPACE.ProjectExperimentInternalLib5;
using dSPACE.SignalEditor.ControlDeskAdapter;
using dSPACE.SignalEditor.ViewLibrary;

/// <summary>
/// A navigator item kept in memory and handed to the plug-in as a COM object. It holds only its
/// type, name and path.
/// </summary>
internal class NavigatorItem : IDSNavigatorItem
{
	public NavigatorItem(int type, string name, string filePath)
	{
		Type = type;
		Name = name;
		FilePath = filePath;
		// Items are registered by name, including children the plug-in creates through AddChild,
		// so later commands can refer to them. A second item with the same name replaces the first
		// in the lookup.
		Host.Items[name] = this;
	}

	public int Type { get; }

	public string Name { get; }

	public string FilePath { get; }

	/// <summary>
	/// The parent is not recorded. The child is only logged and registered by its name.
	/// </summary>
	public IDSNavigatorItem AddChild(int type, string name, string path)
	{
		Console.WriteLine("  new item " + name + " " + type + " " + path);
		return new NavigatorItem(type, name, path);
	}
}

internal static unsafe class Host
{
	/// <summary>
	/// Every command that names an item looks it up here by its second word.
	/// </summary>
	internal static readonly Dictionary<string, NavigatorItem> Items = new Dictionary<string, NavigatorItem>();

	private static AdapterController Controller => AdapterController.Instance;

	/// <summary>
	/// Windows Forms expects its controls, used by the controls, resize and shot commands, to live
	/// on a single-threaded apartment thread.
	/// </summary>
	[STAThread]
	private static void Main(string[] args)
	{
		// Runs the plug-in module's initializer now, so its load stages have run before
		// dllMainCalls is printed below.
		RuntimeHelpers.RunModuleConstructor(typeof(Module1).Module.ModuleHandle);
		// At exit this prints only the recorded calls that end in " 0". It also shows whether
		// static cleanup set the helper and wrapper pointers back to null.
		AppDomain.CurrentDomain.ProcessExit += (sender, e) => Console.WriteLine("unload: " + string.Join(", ", Module1.dllMainCalls.Where(call => call.EndsWith(" 0"))) + "; helper " + (Module1.signalEditorHelper == null ? "freed" : "kept") + ", wrapper " + (Module1.adapterWrapper == null ? "freed" : "kept"));
		// Commands come from the file named by the first argument, or from standard input when
		// there is none.
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		// Each process gets its own folder, named after its process ID. Making it the current
		// folder means every relative path in a command resolves inside it.
		string work = Path.Combine(Path.GetTempPath(), "host-" + Process.GetCurrentProcess().Id);
		Directory.CreateDirectory(work);
		Directory.SetCurrentDirectory(work);
		Console.WriteLine("loaded: " + string.Join(", ", Module1.dllMainCalls) + "; work folder " + work);
		string line;
		while ((line = input.ReadLine()) != null)
		{
			// Words are split on single spaces. A blank line or one whose first word starts with #
			// is skipped.
			string[] words = line.Trim().Split(' ');
			if (words[0].Length == 0 || words[0].StartsWith("#"))
			{
				continue;
			}
			// A missing word, an unknown item name or a failing entry point is printed as that
			// command's error, and the script goes on with the next line.
			try
			{
				Console.WriteLine(Run(words));
			}
			catch (Exception e)
			{
				Console.WriteLine(words[0] + ": " + e.GetType().Name + ": " + e.Message);
			}
		}
	}

	private static ProjectExperimentInternalLib5.IDSNavigatorItem* Pointer(string name)
	{
		// An item name that was never registered throws KeyNotFoundException here.
		return (ProjectExperimentInternalLib5.IDSNavigatorItem*)Marshal.GetIUnknownForObject(Items[name]);
	}

	private static string Run(string[] w)
	{
		// Everything from the third word on, joined again. For example "write a.txt x|y" gives
		// "x|y".
		string rest = string.Join(" ", w.Skip(2));
		// Null when there is no second word or the name is unknown. The notification commands then
		// pass null on to the controller.
		NavigatorItem item = w.Length > 1 && Items.TryGetValue(w[1], out NavigatorItem found) ? found : null;
		switch (w[0])
		{
		case "license":
			// Every entry point gets null as its module pointer. A result of 0 is shown as
			// granted.
			int license = Module1.CheckSignalEditorLicense(null);
			return "license: " + license + (license == 0 ? " (granted)" : " (refused)");
		case "readonly":
			return "read-only handling: " + Module1.CheckFeatureReadOnlyHandling(null);
		case "item":
			// Usage is "item name type path". The path is made absolute against the work folder.
			new NavigatorItem(int.Parse(w[2]), w[1], Path.GetFullPath(w[3]));
			return "item " + w[1] + ": type " + w[2] + ", " + Path.GetFullPath(w[3]);
		case "write":
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(w[1])));
			// A | in the text stands for a line break, and the file always ends with one. For
			// example "x|y" is written as "x\ny\n".
			File.WriteAllText(w[1], rest.Replace("|", "\n") + "\n");
			return "wrote " + w[1];
		case "protect":
			// Lets a script check how saving behaves when the element's file is read-only.
			new FileInfo(w[1]).IsReadOnly = true;
			return "read-only: " + w[1];
		case "start":
			// Passes the item's COM pointer to the plug-in, then reads the run state back from the
			// controller.
			Module1.StartItem(null, Pointer(w[1]));
			return w[1] + ": " + Controller.GetRunState(item);
		case "stop":
			Module1.StopItem(null, Pointer(w[1]));
			return w[1] + ": " + Controller.GetRunState(item);
		case "pause":
			Module1.PauseItem(null, Pointer(w[1]));
			return w[1] + ": " + Controller.GetRunState(item);
		case "continue":
			Module1.ContinueItem(null, Pointer(w[1]));
			return w[1] + ": " + Controller.GetRunState(item);
		case "rtt":
			return "rtt " + w[1] + ": " + Module1.IsSignalGeneratorConfiguredForRtt(null, Pointer(w[1]), int.Parse(w[2]));
		case "cleanup":
			string before = Connections();
			Module1.CleanUpConnections(null);
			return "cleanup: before " + before + "; after " + Connections();
		case "controls":
			// The entry points return window handles, which Control.FromHandle maps back to their
			// managed controls. The cast throws, and the error is caught as usual, if the second
			// handle belongs to another kind of control.
			Control selector = Control.FromHandle((IntPtr)Module1.CreateSegmentSelector(null));
			SignalConfigurationControl configuration = (SignalConfigurationControl)Control.FromHandle((IntPtr)Module1.CreateSignalConfigurationControl(null));
			return "controls: " + selector.GetType().Name + ", " + configuration.GetType().Name + " initialized " + configuration.Initialized;
		case "message":
			return "message: " + Module1.ShowMessage(null, int.Parse(w[1]), w[2] == "error");
		case "coded":
		case "log":
			// Pins both strings so that their characters can be handed to the entry point as
			// native wide-string pointers.
			fixed (char* code = w[1])
			fixed (char* text = rest)
			{
				return w[0] + ": " + (w[0] == "coded" ? Module1.ShowCodedMessage(null, code, text) : Module1.LogCodedMessage(null, code, text));
			}
		case "import":
			return "import " + w[1] + ": " + Module1.ImportElements(null, Pointer(w[1]));
		case "open":
			return "open " + w[1] + ": " + Module1.OpenElement(null, Pointer(w[1])) + ", open in controller " + Controller.OpenItems.Contains(item);
		case "new":
			return "new " + w[1] + ": " + Module1.NewElement(null, Pointer(w[1]));
		case "save":
			// Turns the file's line breaks back into |, the reverse of the write command's
			// encoding.
			return "save " + w[1] + ": " + Module1.SaveElement(null, Pointer(w[1])) + ", file " + File.ReadAllText(item.FilePath).TrimEnd().Replace("\n", "|");
		case "allowed":
			return "allowed " + w[1] + ": " + Module1.IsCommandAllowed(null, int.Parse(w[1]));
		case "do":
			Module1.DoCommand(null, int.Parse(w[1]));
			// Prints nothing after the text when no context is current.
			return "do " + w[1] + ": last command " + CurrentContext.Instance.Current?.LastCommand;
		case "modified":
			// Raising the event directly reaches the plug-in through the adapter proxy it
			// subscribed at load. Only the second word "1" counts as true.
			Controller.RaiseModifiedChanged(item, w[2] == "1");
			return Document(w[1]);
		case "savestate":
			Controller.RaiseSaveStateChanged(item, w[2] == "1");
			return Document(w[1]);
		case "close":
			Controller.RaiseCloseRequested(item, w[2] == "1");
			return Document(w[1]) + ", open in controller " + Controller.OpenItems.Contains(item) + ", file " + File.ReadAllText(item.FilePath).TrimEnd().Replace("\n", "|");
		case "request-open":
			Controller.RaiseOpenRequested(item, false);
			return Document(w[1]);
		case "property":
			Controller.RaisePropertyChanged(item, w.Skip(2).ToArray());
			return Document(w[1]);
		case "renamed":
			Controller.RaiseItemRenamed(item, new object[] { rest });
			return Document(w[1]);
		case "relocated":
			// An empty rest is passed on unchanged. Anything else becomes an absolute path.
			Controller.RaiseItemRelocated(item, new object[] { rest.Length == 0 ? rest : Path.GetFullPath(rest) });
			return Document(w[1]);
		case "resize":
			// Throws when the item has no open editor.
			IntPtr view = Module1.editors[item].view;
			Module1.ViewOnSize((DSCSignalEditorView*)view, 0, int.Parse(w[2]), int.Parse(w[3]));
			// The view's control slot lies 128 bytes in, the same offset the view's constructor
			// fills.
			Control control = Module1.ControlRootGet((ControlRoot*)((nint)view + 128));
			return "resize " + w[1] + ": control " + control.Width + "x" + control.Height;
		case "document":
			return Document(w[1]);
		case "shot":
			return Shot(w[1]);
		}
		return w[0] + ": unknown command";
	}

	private static string Connections()
	{
		// Lists items of type 39 with their run states, then the open count. For example:
		// "gen=Running open 1".
		return string.Join(" ", Items.Values.Where(i => i.Type == 39).Select(i => i.Name + "=" + Controller.GetRunState(i))) + " open " + Controller.OpenItems.Count;
	}

	private static string Document(string name)
	{
		// An unknown name throws here, before the editor lookup.
		if (!Module1.editors.TryGetValue(Items[name], out (IntPtr document, IntPtr view) editor))
		{
			return "document " + name + ": no open editor";
		}
		// The title and path come from the module's tables, which are keyed by the document
		// pointer.
		return "document " + name + ": title " + Module1.documentTitles[editor.document] + ", path " + Module1.documentPaths[editor.document] + ", modified " + Module1.DocumentIsModified((CDocument*)editor.document);
	}

	/// <summary>Shows the active editor's control in a window and saves the window as a PNG.</summary>
	private static string Shot(string file)
	{
		SignalDescriptionSetControl control = Controller.ActiveView;
		if (control == null)
		{
			return "shot: no active editor";
		}
		using (Form form = new Form { Text = "Signal editor", ClientSize = new Size(320, 240) })
		{
			// The control fills the 320x240 client area.
			control.Dock = DockStyle.Fill;
			form.Controls.Add(control);
			form.Show();
			// Refresh and DoEvents let the control paint before the screen is copied.
			form.Refresh();
			Application.DoEvents();
			using (Bitmap bitmap = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				// This copies what is on screen, so a window covering the form would appear in the
				// image.
				graphics.CopyFromScreen(form.PointToScreen(Point.Empty), Point.Empty, form.ClientSize);
				bitmap.Save(file, ImageFormat.Png);
			}
			// Disposing a form disposes its child controls, so the view's control is taken out
			// first and survives the form.
			form.Controls.Remove(control);
		}
		return "shot: " + Path.GetFullPath(file);
	}
}
