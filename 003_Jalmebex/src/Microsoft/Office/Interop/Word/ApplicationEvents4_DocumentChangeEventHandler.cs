/*
 * Declares the parameterless handler type for Word's DocumentChange event; TypeIdentifier makes it
 * equivalent to Word's own interop delegate.
 */
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	[TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.ApplicationEvents4_DocumentChangeEventHandler")]
	public delegate void ApplicationEvents4_DocumentChangeEventHandler();
}
