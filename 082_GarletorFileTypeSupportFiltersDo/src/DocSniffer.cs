/*
 * Sniffs Word binary files by converting each one to a temporary OOXML file and passing that to
 * the wrapped DOCX sniffer. Whatever the DOCX sniffer returns becomes the result. Any failure is
 * reported through the optional message reporter and gives an unsupported result rather than an
 * exception. Conversion needs the Aspose license, which the constructor loads.
 */
using Aspose.Words;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Doc
{
	internal class DocSniffer : INativeFileSniffer
	{
		private readonly INativeFileSniffer _docxSniffer;
		private readonly ExtensionToAsposeFormatMapper _extensionToAsposeFormatMapper;

		public DocSniffer(INativeFileSniffer docxSniffer)
		{
			_docxSniffer = docxSniffer;
			_extensionToAsposeFormatMapper = new ExtensionToAsposeFormatMapper();
			AsposeLicenser.LoadLicense();
		}

		public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
		{
			string extension = Path.GetExtension(nativeFilePath);
			// A ".dot" file is converted to Dotx and anything else to Docx, so the DOCX sniffer
			// always receives OOXML.
			SaveFormat saveFormat = _extensionToAsposeFormatMapper.Map(extension);
			try
			{
				string docx = ConvertToWord2007(nativeFilePath, saveFormat);
				SniffInfo info = _docxSniffer.Sniff(docx, suggestedSourceLanguage, suggestedCodepage, messageReporter, settingsGroup);
				// The temporary copy is deleted only after the DOCX sniffer has finished with it,
				// and only on this success path.
				File.Delete(docx);
				return info;
			}
			catch (IncorrectPasswordException)
			{
				// Password-protected files get their own message. Because this catch comes before
				// the general one, they don't get the generic sniffer error.
				if (messageReporter != null)
				{
					messageReporter.ReportMessage(this, DocFilterConstants.FileTypeDefinitionId, ErrorLevel.Error, StringResources.FileIsPasswordProtected, string.Empty);
				}
				return new SniffInfo { IsSupported = false };
			}
			catch
			{
				// Any other failure, from conversion or from the DOCX sniffer, is reported as a
				// generic sniffer error. The reporter may be null, so reporting is skipped then.
				if (messageReporter != null)
				{
					messageReporter.ReportMessage(this, DocFilterConstants.FileTypeDefinitionId, ErrorLevel.Error, StringResources.SnifferError, string.Empty);
				}
				return new SniffInfo { IsSupported = false };
			}
		}

		private static string ConvertToWord2007(string nativeFilePath, SaveFormat saveFormat)
		{
			// A new GUID gives each call a unique file under the system temp folder. The ".tmp"
			// name does not affect the saved format, because the format is passed to Save
			// explicitly.
			string tempFilePath = Path.Combine(Path.GetTempPath(), string.Format("doc_{0}.tmp", System.Guid.NewGuid()));
			Document doc = new Document(nativeFilePath);
			doc.Save(tempFilePath, saveFormat);
			return tempFilePath;
		}
	}
}
