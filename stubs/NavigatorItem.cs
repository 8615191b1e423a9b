// Stand-in for the host's navigator library: the interface of an item in the host's project tree.
// The host implements it and hands its COM pointer to the plug-in.

namespace dSPACE.ProjectExperimentInternalLib5
{
	public interface IDSNavigatorItem
	{
		/// <summary>38 is a signal description set, 39 a signal generator.</summary>
		int Type { get; }

		string Name { get; }

		/// <summary>The element file of a set or generator; the folder of any other item.</summary>
		string FilePath { get; }

		IDSNavigatorItem AddChild(int type, string name, string path);
	}
}
