// Stand-in for Localization.Xliff.OM.Core.CodePoint (XLIFF 2.0 object model): a character XML cannot hold, written
// as <cp hex="..."/>.
namespace Localization.Xliff.OM.Core
{
	public class CodePoint : ResourceStringContent
	{
		public CodePoint()
		{
		}

		public CodePoint(int code)
		{
			Code = code;
		}

		public int Code { get; set; }

		public override string ToString() => Code >= 0 && Code <= 0x10FFFF && (Code < 0xD800 || Code > 0xDFFF)
			? char.ConvertFromUtf32(Code)
			: ((char)Code).ToString();
	}
}
