using System.Text;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlEncoding
{
	public static class EncodingConstants
	{
		/// <summary>
		/// XML without a byte-order mark or an encoding declaration is UTF-8.
		/// </summary>
		public static readonly Encoding DefaultEncoding = new UTF8Encoding(false);
	}
}
