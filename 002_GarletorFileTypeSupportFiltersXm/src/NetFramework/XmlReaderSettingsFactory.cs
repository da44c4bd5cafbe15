using System.Xml;

namespace Garletor.FileTypeSupport.Filters.Xml.NetFramework
{
	/// <summary>
	/// The reader settings every reader of a document uses, so that each finds its nodes at the
	/// same places: the DTD is read (its external parts are not fetched), nothing is skipped.
	/// </summary>
	internal static class XmlReaderSettingsFactory
	{
		public static XmlReaderSettings CreateReaderSettings()
		{
			return new XmlReaderSettings
			{
				DtdProcessing = DtdProcessing.Parse,
				XmlResolver = null,
				IgnoreComments = false,
				IgnoreProcessingInstructions = false,
				IgnoreWhitespace = false,
				CheckCharacters = false,
				CloseInput = false
			};
		}
	}
}
