using System.IO;
using System.Text;
using Localization.Xliff.OM.Core;
using Localization.Xliff.OM.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
	/// <summary>
	/// Reads an XLIFF 2.0 document into its object model and writes it out again.
	/// </summary>
	internal class XliffFileService : IXliffFileService
	{
		public XliffDocument Read(string filePath)
		{
			using (var stream = System.IO.File.OpenRead(filePath))
			{
				return new XliffReader().Deserialize(stream);
			}
		}

		public void Write(XliffDocument xliffDocument, string filePath, bool hasByteOrderMark)
		{
			using (var writer = new StreamWriter(filePath, false, new UTF8Encoding(hasByteOrderMark)))
			{
				new XliffWriter().Serialize(writer, xliffDocument);
			}
		}
	}
}
