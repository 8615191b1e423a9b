// Stand-in for the signal data library: the element interfaces and the one element class that
// reads and writes element files (.stz). An element file is UTF-8 text: line 1 the element's
// name, then one signal name per line; a generator file adds a line platform=NAME and may add
// online=true.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ASAM.HILAPI.Interfaces.Common.Signal;
using ASAM.HILAPI.Interfaces.MAPort.Stimulus;
using HILAPI.dSPACE.Extensions;

namespace ASAM.HILAPI.Interfaces.Common.Signal
{
	public interface ISignalDescriptionSet
	{
		string Name { get; }

		IList<string> Signals { get; }
	}
}

namespace ASAM.HILAPI.Interfaces.MAPort.Stimulus
{
	public interface ISignalGenerator
	{
		string Name { get; }

		IList<string> Signals { get; }

		/// <summary>The platform the generator runs on; empty when none is named.</summary>
		string Platform { get; }

		bool Online { get; }
	}
}

namespace HILAPI.dSPACE.Extensions
{
	public interface IDSSignalDescriptionSet : ISignalDescriptionSet
	{
	}
}

namespace HILAPI.dSPACE.Signal
{
	public class DataController
	{
		public static DataController Instance { get; } = new DataController();

		public ISignalDescriptionSet CreateSignalDescriprionSet()
		{
			return new SignalElement(null, "", new List<string>(), null, false);
		}
	}

	/// <summary>A set (Platform null) or a generator read from an element file.</summary>
	public class SignalElement : IDSSignalDescriptionSet, ISignalGenerator
	{
		public SignalElement(string filePath, string name, IList<string> signals, string platform, bool online)
		{
			FilePath = filePath;
			Name = name;
			Signals = signals;
			Platform = platform;
			Online = online;
		}

		public string FilePath { get; }

		public string Name { get; }

		public IList<string> Signals { get; }

		public string Platform { get; }

		public bool Online { get; }

		public bool IsGenerator => Platform != null;

		/// <summary>Null when the file does not exist.</summary>
		public static SignalElement Read(string path)
		{
			if (!File.Exists(path))
			{
				return null;
			}
			string[] lines = File.ReadAllLines(path);
			string platform = lines.Where(l => l.StartsWith("platform=")).Select(l => l.Substring(9)).FirstOrDefault();
			List<string> signals = lines.Skip(1).Where(l => l.Length > 0 && !l.StartsWith("platform=") && l != "online=true").ToList();
			return new SignalElement(path, lines.FirstOrDefault() ?? "", signals, platform, lines.Contains("online=true"));
		}

		public void Write()
		{
			List<string> lines = new List<string> { Name };
			lines.AddRange(Signals);
			if (IsGenerator)
			{
				lines.Add("platform=" + Platform);
				if (Online)
				{
					lines.Add("online=true");
				}
			}
			File.WriteAllLines(FilePath, lines);
		}
	}
}
