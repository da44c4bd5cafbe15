using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding
{
	/// <summary>
	/// Writes a character the target encoding can't hold as a character reference (&amp;#xHHHH;).
	/// </summary>
	public class CharReferenceEncoderFallback : EncoderFallback
	{
		public override int MaxCharCount => 10;

		public override EncoderFallbackBuffer CreateFallbackBuffer()
		{
			return new CharReferenceEncoderFallbackBuffer();
		}
	}
}
