// Stand-in for the EncodingTools library's root namespace: the code pages it tries, in order, when it picks the
// most compact encoding for a text.
namespace EncodingTools
{
	public static class PreferredEncodings
	{
		/// <summary>
		/// US-ASCII, then ISO-8859-1, then the Windows single-byte code pages; UTF-8 is the fallback for any text.
		/// </summary>
		public static readonly int[] SingleByteCodePages = { 20127, 28591, 1252, 1250, 1251, 1253, 1254, 1255, 1256, 1257, 1258, 874 };
	}
}
