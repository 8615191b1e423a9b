using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Takes the place of the interop attribute inside Module1: the native declarations name
	/// functions of the module's native half, which are linked into this assembly, not loaded from
	/// a library.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	internal sealed class DllImportAttribute : Attribute
	{
		public CallingConvention CallingConvention;

		public bool SetLastError;

		public string EntryPoint;

		public DllImportAttribute(string dllName)
		{
		}
	}
}
