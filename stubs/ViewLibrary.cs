// Stand-in for the editor's view library: WinForms controls that show an element, and the
// command context of the editor that is current.
using System.Windows.Forms;
using ASAM.HILAPI.Interfaces.Common.Signal;
using ASAM.HILAPI.Interfaces.MAPort.Stimulus;
using HILAPI.dSPACE.Extensions;
using HILAPI.dSPACE.Signal;

namespace dSPACE.SignalEditor.ViewLibrary
{
	public enum CommandIDs
	{
		Save,
		SaveAs,
		Calculate,
		ShowDependentSignals
	}

	/// <summary>Lists the name and the signals of the set or generator it shows.</summary>
	public class SignalDescriptionSetControl : UserControl
	{
		private readonly ListBox list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

		public IDSSignalDescriptionSet SignalDescriptionSet { get; set; }

		public ISignalGenerator SignalGenerator { get; set; }

		/// <summary>The element on screen: the generator if one is set, else the set.</summary>
		public ISignalDescriptionSet Shown { get; private set; }

		public CommandIDs? LastCommand { get; set; }

		public ListBox.ObjectCollection Items => list.Items;

		public void Init()
		{
			Controls.Add(list);
		}

		public bool ShowSignalDescriptionSet()
		{
			ISignalDescriptionSet shown = (ISignalDescriptionSet)SignalGenerator ?? SignalDescriptionSet;
			if (shown == null)
			{
				return false;
			}
			Shown = shown;
			list.Items.Clear();
			list.Items.Add(shown.Name);
			foreach (string signal in shown.Signals)
			{
				list.Items.Add("  " + signal);
			}
			CurrentContext.Instance.Current = this;
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (CurrentContext.Instance.Current == this)
			{
				CurrentContext.Instance.Current = null;
			}
			base.Dispose(disposing);
		}
	}

	public class SegmentSelector : UserControl
	{
	}

	public class SignalConfigurationControl : UserControl
	{
		public bool Initialized { get; private set; }

		public void Init()
		{
			Initialized = true;
		}
	}

	public class CurrentContext
	{
		public static CurrentContext Instance { get; } = new CurrentContext();

		public SignalDescriptionSetControl Current { get; set; }

		public bool IsCommandAllowed(CommandIDs id)
		{
			return Current?.Shown != null;
		}

		/// <summary>Save writes the shown element's file; every command is recorded on the control.</summary>
		public void DoCommand(CommandIDs id)
		{
			if (Current?.Shown == null)
			{
				return;
			}
			Current.LastCommand = id;
			if (id == CommandIDs.Save)
			{
				((SignalElement)Current.Shown).Write();
			}
		}
	}
}
