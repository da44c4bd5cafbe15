/*
 * An 8-byte sequential value type whose DestructNative passes its own address, cast to a RedoEntry
 * pointer, to Module1.FreeValueTypeHandleUn.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct ParagraphIdCompare
{
	public unsafe static void DestructNative(ParagraphIdCompare* value)
	{
		Module1.FreeValueTypeHandleUn((RedoEntry*)value);
	}
	private long _value;
}
