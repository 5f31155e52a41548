/*
 * Declares a minimal COM view of a Word text range, with only its Text and End properties, both
 * readable and writable by dispatch ID.
 */
using System;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	[ComImport]
	[DefaultMember("Text")]
	[TypeIdentifier]
	[Guid("0002095E-0000-0000-C000-000000000046")]
	public interface Range
	{
		/// <summary>
		/// Text is the default member at dispatch ID 0 and is marshalled as a BSTR when read and
		/// when set.
		/// </summary>
		[DispId(0)]
		string Text
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// End is the integer character position where the range stops, at dispatch ID 4.
		/// </summary>
		[DispId(4)]
		int End
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			set;
		}

	}
}
