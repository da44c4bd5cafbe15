/*
 * Tests and sets bit flags by converting enum or other IConvertible values to long or ulong, so
 * every generic overload ends in a plain mask operation.
 */
using System;
namespace Garletor.Core.Utilities
{
public static class FlagsUtility
{
	public static bool IsFlagSet<T>(long bitField, T flag) where T : struct, IConvertible
	{
		long flagValue = flag.ToInt64(null);
		return IsFlagSet(bitField, flagValue);
	}

	public static bool IsFlagSet<T>(ulong bitField, T flag) where T : struct, IConvertible
	{
		ulong flagValue = flag.ToUInt64(null);
		return IsFlagSet(bitField, flagValue);
	}

	public static bool IsFlagSet(ulong bitField, ulong flag)
	{
		// True only when every bit of flag is set, e.g. field 0b0110 with flag 0b0010 gives true;
		// a zero flag always matches.
		return ((bitField & flag) == flag);
	}

	public static bool IsFlagSet<T>(T bitField, T flag) where T : struct, IConvertible
	{
		long bitValue = bitField.ToInt64(null);
		long flagValue = flag.ToInt64(null);
		return IsFlagSet(bitValue, flagValue);
	}

	public static bool IsFlagSet(long bitField, long flag)
	{
		return ((bitField & flag) == flag);
	}

	public static long SetFlag<T>(long bitField, T flag, bool on) where T : struct, IConvertible
	{
		// Turning a flag off ANDs the field with the flag's complement, e.g. 0b0111 with flag
		// 0b0010 gives 0b0101.
		if (on)
			return bitField | flag.ToInt64(null);
		else
			return bitField & ~ flag.ToInt64(null);
	}

	public static long SetFlag<T>(T bitField, T flag, bool on) where T : struct, IConvertible
	{
		return SetFlag<T>(bitField.ToInt64(null), flag, on);
	}
}
}
