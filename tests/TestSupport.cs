using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using dSPACE.ProjectExperimentInternalLib5;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A navigator item as the host keeps it; AddChild records the children.</summary>
internal class Item : IDSNavigatorItem
{
	public Item(int type, string name, string filePath)
	{
		Type = type;
		Name = name;
		FilePath = filePath;
	}

	public int Type { get; }

	public string Name { get; }

	public string FilePath { get; }

	public List<Item> Children { get; } = new List<Item>();

	public IDSNavigatorItem AddChild(int type, string name, string path)
	{
		Item child = new Item(type, name, path);
		Children.Add(child);
		return child;
	}
}

/// <summary>
/// Element files in a fresh folder, and items with the COM pointers the host hands in. The plug-in
/// is loaded first, as the host loads it.
/// </summary>
internal static unsafe class Elements
{
	static Elements()
	{
		RuntimeHelpers.RunModuleConstructor(typeof(Module1).Module.ModuleHandle);
	}

	internal static string Folder()
	{
		string folder = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		return folder;
	}

	/// <summary>An item of the type whose file holds the lines given.</summary>
	internal static Item Write(int type, params string[] lines)
	{
		string path = Path.Combine(Folder(), lines[0] + ".stz");
		File.WriteAllLines(path, lines);
		return new Item(type, lines[0], path);
	}

	internal static ProjectExperimentInternalLib5.IDSNavigatorItem* Pointer(IDSNavigatorItem item)
	{
		return (ProjectExperimentInternalLib5.IDSNavigatorItem*)Marshal.GetIUnknownForObject(item);
	}
}
