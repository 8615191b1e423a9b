// Stand-in for the editor's adapter to the host: it opens, saves, imports and creates element
// files, runs generators, checks the licence and raises the navigator's notifications. Its licence
// check is a licence server stand-in: it always refuses.
using System;
using System.Collections.Generic;
using System.IO;
using ASAM.HILAPI.Interfaces.Common.Signal;
using ASAM.HILAPI.Interfaces.MAPort.Stimulus;
using dSPACE.ProjectExperimentInternalLib5;
using dSPACE.SignalEditor.ViewLibrary;
using HILAPI.dSPACE.Signal;

namespace dSPACE.SignalEditor.ControlDeskAdapter
{
	public enum RunState
	{
		Stopped,
		Running,
		Paused
	}

	public delegate void ItemFlagHandler(IDSNavigatorItem item, bool value);

	public delegate void ItemArgsHandler(IDSNavigatorItem item, object[] args);

	public class AdapterController
	{
		private readonly Dictionary<IDSNavigatorItem, RunState> runStates = new Dictionary<IDSNavigatorItem, RunState>();

		private readonly Dictionary<IDSNavigatorItem, SignalElement> elements = new Dictionary<IDSNavigatorItem, SignalElement>();

		public static AdapterController Instance { get; } = new AdapterController();

		public HashSet<IDSNavigatorItem> OpenItems { get; } = new HashSet<IDSNavigatorItem>();

		public SignalDescriptionSetControl ActiveView { get; set; }

		public event ItemFlagHandler ModifiedChanged;

		public event ItemFlagHandler SaveStateChanged;

		public event ItemFlagHandler CloseRequested;

		public event ItemFlagHandler OpenRequested;

		public event ItemArgsHandler PropertyChanged;

		public event ItemArgsHandler ItemRelocated;

		public event ItemArgsHandler ItemRenamed;

		public bool CheckSignalEditorLicense()
		{
			return false;
		}

		public bool CheckFeatureReadOnlyHandling()
		{
			return true;
		}

		public RunState GetRunState(IDSNavigatorItem item)
		{
			runStates.TryGetValue(item, out RunState state);
			return state;
		}

		public void Start(IDSNavigatorItem item)
		{
			runStates[item] = RunState.Running;
		}

		public void Stop(IDSNavigatorItem item)
		{
			runStates[item] = RunState.Stopped;
		}

		public void Pause(IDSNavigatorItem item)
		{
			if (GetRunState(item) == RunState.Running)
			{
				runStates[item] = RunState.Paused;
			}
		}

		public void Continue(IDSNavigatorItem item)
		{
			if (GetRunState(item) == RunState.Paused)
			{
				runStates[item] = RunState.Running;
			}
		}

		/// <summary>Copies each existing .stz file into the parent's folder as a new set item; false, copying nothing, when the parent is no folder.</summary>
		public bool ImportElementItems(IDSNavigatorItem parent, string[] files, bool select)
		{
			if (!Directory.Exists(parent.FilePath))
			{
				return false;
			}
			bool all = true;
			foreach (string file in files)
			{
				if (!File.Exists(file) || !string.Equals(Path.GetExtension(file), ".stz", StringComparison.OrdinalIgnoreCase))
				{
					all = false;
					continue;
				}
				string path = FreePath(parent.FilePath, Path.GetFileNameWithoutExtension(file));
				File.Copy(file, path);
				parent.AddChild(38, Path.GetFileNameWithoutExtension(path), path);
			}
			return all;
		}

		public ISignalDescriptionSet OpenSignalSet(IDSNavigatorItem item)
		{
			return Open(item, false);
		}

		public ISignalGenerator OpenSignalGenerator(IDSNavigatorItem item)
		{
			return Open(item, true);
		}

		private SignalElement Open(IDSNavigatorItem item, bool generator)
		{
			SignalElement element = SignalElement.Read(item.FilePath);
			if (element == null || element.IsGenerator != generator)
			{
				return null;
			}
			elements[item] = element;
			return element;
		}

		/// <summary>False when the item is not open or its file is read-only.</summary>
		public bool SaveElementItem(IDSNavigatorItem item)
		{
			if (!OpenItems.Contains(item) || !elements.TryGetValue(item, out SignalElement element) || (File.GetAttributes(element.FilePath) & FileAttributes.ReadOnly) != 0)
			{
				return false;
			}
			element.Write();
			return true;
		}

		/// <summary>Null when the parent is no folder.</summary>
		public IDSNavigatorItem NewElementItem(IDSNavigatorItem parent)
		{
			if (!Directory.Exists(parent.FilePath))
			{
				return null;
			}
			string path = FreePath(parent.FilePath, "SignalSet");
			string name = Path.GetFileNameWithoutExtension(path);
			new SignalElement(path, name, new List<string>(), null, false).Write();
			return parent.AddChild(38, name, path);
		}

		private static string FreePath(string folder, string name)
		{
			string path = Path.Combine(folder, name + ".stz");
			for (int i = 2; File.Exists(path); i++)
			{
				path = Path.Combine(folder, name + i + ".stz");
			}
			return path;
		}

		public bool IsSignalGeneratorConfiguredForRTT(IDSNavigatorItem item, bool onlineRequired)
		{
			SignalElement element = SignalElement.Read(item.FilePath);
			return element != null && !string.IsNullOrEmpty(element.Platform) && (element.Online || !onlineRequired);
		}

		/// <summary>Stops the running generators and forgets the opened elements.</summary>
		public void CleanUpConnections()
		{
			foreach (IDSNavigatorItem item in new List<IDSNavigatorItem>(runStates.Keys))
			{
				runStates[item] = RunState.Stopped;
			}
			elements.Clear();
			OpenItems.Clear();
		}

		public void NotifyOpenCloseElement(IDSNavigatorItem item, bool open)
		{
			if (open)
			{
				OpenItems.Add(item);
			}
			else
			{
				OpenItems.Remove(item);
			}
		}

		public void CloseElementView(IDSNavigatorItem item)
		{
			OpenItems.Remove(item);
			if (elements.TryGetValue(item, out SignalElement element) && ActiveView != null && ActiveView.Shown == element)
			{
				ActiveView = null;
			}
			elements.Remove(item);
		}

		public void RaiseModifiedChanged(IDSNavigatorItem item, bool modified)
		{
			ModifiedChanged?.Invoke(item, modified);
		}

		public void RaiseSaveStateChanged(IDSNavigatorItem item, bool modified)
		{
			SaveStateChanged?.Invoke(item, modified);
		}

		public void RaiseCloseRequested(IDSNavigatorItem item, bool saveBefore)
		{
			CloseRequested?.Invoke(item, saveBefore);
		}

		public void RaiseOpenRequested(IDSNavigatorItem item, bool modified)
		{
			OpenRequested?.Invoke(item, modified);
		}

		public void RaisePropertyChanged(IDSNavigatorItem item, object[] args)
		{
			PropertyChanged?.Invoke(item, args);
		}

		public void RaiseItemRelocated(IDSNavigatorItem item, object[] args)
		{
			ItemRelocated?.Invoke(item, args);
		}

		public void RaiseItemRenamed(IDSNavigatorItem item, object[] args)
		{
			ItemRenamed?.Invoke(item, args);
		}
	}
}
