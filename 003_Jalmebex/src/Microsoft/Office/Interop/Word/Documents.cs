/*
 * Declares a minimal COM view of Word's document collection, keeping only enumeration and the
 * document count.
 */
using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	[ComImport]
	[DefaultMember("Item")]
	[TypeIdentifier]
	[Guid("0002096C-0000-0000-C000-000000000046")]
	public interface Documents : IEnumerable
	{
		/// <summary>
		/// Count is read by dispatch ID 2, and the getter has no managed body.
		/// </summary>
		[DispId(2)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

	}
}
