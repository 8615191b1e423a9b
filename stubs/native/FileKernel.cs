// Stand-in for the host's file kernel: a container keeps one entry value for its file.
using System;
using System.Collections.Generic;

internal partial class Module1
{
	internal static readonly Dictionary<IntPtr, int> containerValues = new Dictionary<IntPtr, int>();

	/// <summary>The file's state value: its modified flag.</summary>
	internal unsafe static partial int ManagedFileGetState(DSCAbstractManagedFile* p0)
	{
		return DocumentIsModified((CDocument*)p0);
	}

	internal unsafe static partial void ContainerUpdateEntry(DSCAbstractManagedFileContainer* p0, int p1)
	{
		containerValues[(IntPtr)p0] = p1;
	}

	/// <summary>A refresh drops the kept value, so the next update writes it anew.</summary>
	internal unsafe static partial void ContainerRefresh(DSCAbstractManagedFileContainer* p0)
	{
		containerValues.Remove((IntPtr)p0);
	}
}
