/*
 * Lets string.IsNullOrEmpty be called as an extension, even on a null reference.
 */
namespace Garletor
{
public static class StringExtensions
{
	public static bool IsNullOrEmpty(this string value)
	{
		return string.IsNullOrEmpty(value);
	}
}
}
