// A build step for Mono: its JIT (6.8) aborts on any pointer to a function pointer type
// (delegate*<void>*), which the module's exit lists use. A pointer to a function pointer has the
// layout of a pointer to a native int, so this rewrites every such pointer type in the compiled
// assembly's signatures to IntPtr*, and arrays of them to IntPtr[], in place. The IL that reads
// and calls the entries is unchanged.
using System;
using System.IO;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

internal static class PointerFix
{
	private static TypeReference nativeInt;

	private static int Main(string[] args)
	{
		bool symbols = File.Exists(Path.ChangeExtension(args[0], ".pdb"));
		using (AssemblyDefinition assembly = AssemblyDefinition.ReadAssembly(args[0], new ReaderParameters { ReadWrite = true, ReadSymbols = symbols }))
		{
			ModuleDefinition module = assembly.MainModule;
			nativeInt = module.TypeSystem.IntPtr;
			foreach (TypeDefinition type in module.GetTypes())
			{
				foreach (FieldDefinition field in type.Fields)
				{
					field.FieldType = Fix(field.FieldType);
				}
				foreach (MethodDefinition method in type.Methods)
				{
					// The native declarations keep MethodImplOptions.Unmanaged on the stand-ins that
					// now have IL bodies; Cecil reads and writes a body only for a managed method.
					method.ImplAttributes &= ~MethodImplAttributes.Unmanaged;
					method.ReturnType = Fix(method.ReturnType);
					foreach (ParameterDefinition parameter in method.Parameters)
					{
						parameter.ParameterType = Fix(parameter.ParameterType);
					}
					if (method.HasBody)
					{
						foreach (VariableDefinition variable in method.Body.Variables)
						{
							variable.VariableType = Fix(variable.VariableType);
						}
						foreach (Instruction instruction in method.Body.Instructions)
						{
							FixOperand(instruction);
						}
					}
				}
			}
			assembly.Write(new WriterParameters { WriteSymbols = symbols });
		}
		return 0;
	}

	/// <summary>
	/// An array of function pointers (newarr, ldelem) aborts the same way. Members of another
	/// assembly that was rewritten too are referred to by their rewritten signatures.
	/// </summary>
	private static void FixOperand(Instruction instruction)
	{
		switch (instruction.Operand)
		{
		case FunctionPointerType _:
			instruction.Operand = nativeInt;
			break;
		case TypeReference type:
			instruction.Operand = Fix(type);
			break;
		case FieldReference field when !(field is FieldDefinition):
			field.FieldType = Fix(field.FieldType);
			break;
		case MethodReference method when !(method is MethodDefinition):
			method.ReturnType = Fix(method.ReturnType);
			foreach (ParameterDefinition parameter in method.Parameters)
			{
				parameter.ParameterType = Fix(parameter.ParameterType);
			}
			break;
		case CallSite callSite:
			callSite.ReturnType = Fix(callSite.ReturnType);
			foreach (ParameterDefinition parameter in callSite.Parameters)
			{
				parameter.ParameterType = Fix(parameter.ParameterType);
			}
			break;
		}
	}

	/// <summary>The type with every pointer to a function pointer in it made IntPtr*.</summary>
	private static TypeReference Fix(TypeReference type)
	{
		switch (type)
		{
		case PointerType pointer when pointer.ElementType is FunctionPointerType:
			return new PointerType(nativeInt);
		case PointerType pointer:
			return new PointerType(Fix(pointer.ElementType));
		case ByReferenceType reference:
			return new ByReferenceType(Fix(reference.ElementType));
		case PinnedType pinned:
			return new PinnedType(Fix(pinned.ElementType));
		case ArrayType array when array.ElementType is FunctionPointerType:
			return new ArrayType(nativeInt, array.Rank);
		default:
			return type;
		}
	}
}
