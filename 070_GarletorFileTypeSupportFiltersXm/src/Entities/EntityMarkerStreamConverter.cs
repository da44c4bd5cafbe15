using System.IO;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities.Helpers;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Entities
{
	/// <summary>
	/// Makes the copy of a document the filter reads: every '&amp;' and ';' replaced by the entity
	/// markers, so that entity references pass the XML reader untouched. The copy is in the same
	/// encoding, without a byte-order mark.
	/// </summary>
	public class EntityMarkerStreamConverter
	{
		public MemoryStream ConvertToMarkedStream(Stream inputStream, Encoding encoding)
		{
			var markedStream = new MemoryStream();
			using (var reader = new StreamReader(inputStream, encoding, true, 4096, true))
			{
				new GarletorEntityRefEscapeOperation().WriteEscapedStreamToOutput(reader, markedStream, encoding);
			}
			markedStream.Seek(0, SeekOrigin.Begin);
			return markedStream;
		}
	}
}
