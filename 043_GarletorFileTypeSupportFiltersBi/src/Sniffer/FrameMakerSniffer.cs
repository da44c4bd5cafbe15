/*
 * Decides whether a file can be handled as a FrameMaker MIF file and records whether it begins
 * with a UTF-8 byte order mark. Sniff reads the compatibility-check setting first. IsFileSupported
 * then checks that the file exists and, unless the check is switched off, parses the first MIF
 * entity and hands its version number to MifVersionValidator. Each rejection is reported through
 * the reporter that Sniff stores in a field, so ReportMessage can only be used once Sniff has set
 * it.
 */
using System.Globalization;
using System.IO;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Messages = Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Resources.Messages;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Sniffer
{
	public class FrameMakerSniffer : INativeFileSniffer
	{
		private readonly IFileSystemService _fileSystemService;
		/// <summary>
		/// Replaced on each Sniff call, so ReportMessage reports to whichever reporter the latest
		/// call supplied.
		/// </summary>
		private INativeTextLocationMessageReporter _messageReporter;

		public FrameMakerSniffer(IFileSystemService fileSystemService)
		{
			_fileSystemService = fileSystemService;
		}

		public SniffInfo Sniff(string nativeFilePath, Language suggestedSourceLanguage, Codepage suggestedCodepage, INativeTextLocationMessageReporter messageReporter, ISettingsGroup settingsGroup)
		{
			_messageReporter = messageReporter;
			
			var processWithoutVersionCheck = GetProcessWithoutCompatibilityCheck(settingsGroup);
			
			var sniffInfo = new SniffInfo
			{
				IsSupported = IsFileSupported(nativeFilePath, processWithoutVersionCheck)
			};

			// The detected encoding is discarded and only the BOM flag is kept, stored as "True"
			// or "False" under the HasUtf8Bom key.
			FileEncoding.Detect(nativeFilePath, Encoding.UTF8, out string _, out bool hasUtf8Bom);

			sniffInfo.SetMetaData("HasUtf8Bom", hasUtf8Bom.ToString(CultureInfo.InvariantCulture));

			return sniffInfo;
		}

		private bool IsFileSupported(string nativeFilePath, bool processWithoutCompatibilityCheck)
		{
			if (!_fileSystemService.FileExists(nativeFilePath))
			{
				ReportMessage(Messages.FileDoesNotExist);
				return false;
			}

			using (var stream = new FileStream(nativeFilePath, FileMode.Open, FileAccess.Read))
			{
				if (processWithoutCompatibilityCheck)
				{
					//no need to check file contents. 
					return true;
				}

				var streamReader = new StreamReader(stream);
				var reader = new EntityReader(new TokenReader(streamReader));

				var firstEntity = reader.ReadEntity();

				// The first entity must be a leaf tag named MIFFile whose value parses as a
				// decimal, for example 9.00 giving version 9; any other first entity is rejected
				// before the version range is checked.
				if (firstEntity.Type != EntityType.LeafTag || firstEntity.Name != "MIFFile" ||
				    !decimal.TryParse(firstEntity.Value, NumberStyles.Any, CultureInfo.InvariantCulture, 
					    out var mifVersion))
				{
					ReportMessage(Messages.MifVersionCouldNotBeDeterminedException);
					return false;
				}

				return MifVersionValidator.IsMifVersionSupported(mifVersion, ReportMessage);
			}
		}

		private void ReportMessage(string messageText)
		{
			IBasicMessageReporter reporter = _messageReporter;
			reporter.ReportMessage(this, Resources.StringResources.FileTypeName, ErrorLevel.Error, messageText, null);
		}

		/// <summary>
		/// With no settings group, the defaults of a fresh CommonSettings decide whether the
		/// content check is skipped.
		/// </summary>
		private bool GetProcessWithoutCompatibilityCheck(ISettingsGroup settingsGroup)
		{
			var commonSettings = new CommonSettings();
			if (settingsGroup != null)
			{
				commonSettings.PopulateFromSettingsBundle(settingsGroup.SettingsBundle, settingsGroup.Id);
			}

			return commonSettings.ProcessWithoutCompatibilityCheck;
		}
	}

	internal static class MifVersionValidator
	{
		public const int LowestSupportedMifVersion = 8;
		public const int HighestSupportedMifVersion = 22;
		
		/// <summary>
		/// Reduces the version modulo 100 and accepts it only between 8 and 22 inclusive. So 115
		/// becomes 15 and passes, 123 becomes 23 and is reported as not supported, and 7.5 is
		/// reported as invalid; fractions count, so 22.5 lies above the upper bound.
		/// </summary>
		public static bool IsMifVersionSupported(decimal mifVersion, System.Action<string> reportMessageAction)
		{
			// Versions 8 could be 7+100 = 107, therefore we do modulo 100
			mifVersion %= 100;
			
			if (mifVersion < LowestSupportedMifVersion)
			{
				reportMessageAction.Invoke(Messages.InvalidMifVersionException);
				return false;
			}

			if (mifVersion > HighestSupportedMifVersion)
			{
				reportMessageAction.Invoke(Messages.NotSupportedMifVersionException);
				return false;
			}

			return true;
		}
	}
}
