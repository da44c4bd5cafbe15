/*
 * An 8-byte sequential value type whose DestructNative passes its own address, cast to an
 * ObjectHandle pointer, to Module1.FreeValueTypeHandleUm.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct SegmentIdCompare
{
	public unsafe static void DestructNative(SegmentIdCompare* value)
	{
		Module1.FreeValueTypeHandleUm((ObjectHandle*)value);
	}
	private long _value;
}
