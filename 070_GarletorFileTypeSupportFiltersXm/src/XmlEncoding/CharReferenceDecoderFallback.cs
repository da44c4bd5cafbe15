using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding
{
	/// <summary>
	/// Reads bytes the encoding can't decode as character references to the bytes' values.
	/// </summary>
	public class CharReferenceDecoderFallback : DecoderFallback
	{
		public override int MaxCharCount => 24;

		public override DecoderFallbackBuffer CreateFallbackBuffer()
		{
			return new CharReferenceDecoderFallbackBuffer();
		}
	}
}
