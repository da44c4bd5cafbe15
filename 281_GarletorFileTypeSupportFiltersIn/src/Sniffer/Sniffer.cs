/*
 * Decides whether a native file can be handled by this filter. Sniff loads user settings from the
 * optional settings group, then checks that the file exists, that its first tag other than a "<?"
 * declaration is the document start tag, and, unless the settings allow tracked changes, that no
 * change marks appear. Each check opens its own stream and parser over the path kept in a field,
 * so Sniff sets that field first. Failures go to the reporter, when one is given, as errors.
 */
using System;
using System.IO;

using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Inx.Resources;
using Garletor.FileTypeSupport.Filters.Inx.Settings;
using Garletor.FileTypeSupport.Filters.Inx.TagParser;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Sniffer
{
	public class Sniffer : INativeFileSniffer
	{
		private INativeTextLocationMessageReporter locMsgReporter;
		private string filePath;

		public SniffInfo Sniff(string nativeFilePath,
		                       Language suggestedSourceLanguage,
		                       Codepage suggestedCodepage,
		                       INativeTextLocationMessageReporter locMsgReporter,
		                       ISettingsGroup settingsGroup)
		{
			// Kept in fields because the private checks read them; each Sniff call overwrites
			// them.
			this.locMsgReporter = locMsgReporter;
			filePath = nativeFilePath;

			SniffInfo sniffInfo = new SniffInfo();

			// create the settings fromm setting bundle
			UserSettings settings = new UserSettings();
			// Without a settings group, the defaults of a new UserSettings decide whether tracked
			// changes are allowed.
			if (settingsGroup != null)
			{
				settings.PopulateFromSettingsBundle(settingsGroup.SettingsBundle, settingsGroup.Id);
			}

			sniffInfo.IsSupported = IsFileSupported(settings.ProcessFilesWithChangesTracking);

			return sniffInfo;
		}

		private void ReportError(string snifferMessage, string snifferLocation)
		{
			if (locMsgReporter != null)
			{
				locMsgReporter.ReportMessage(this, filePath, ErrorLevel.Error,
				                             snifferMessage, snifferLocation);
			}
		}

		private bool IsFileSupported(bool canProcessTrackingChanges)
		{
			if (File.Exists(filePath))
			{
				if (IsInxDocument())
				{
					// When tracked changes are allowed, the short-circuit skips a second pass over
					// the file.
					if (canProcessTrackingChanges || !ContainTrackingChanges())
					{
						return true;
					}

					ReportError(StringResources.SnifferChangesEnabled, string.Empty);
					return false;
				}

				ReportError(StringResources.SnifferMessage, StringResources.SnifferLocation);
				return false;
			}

			// A missing file is rejected without any message.
			return false;
		}

		private bool IsInxDocument()
		{
			using (var feeder = new StreamFeeder(filePath))
			{
				var parser = new TagParser.TagParser(feeder, true);
				while (parser.Next())
				{
					if (parser.IsTag)
					{
						// Only the first non-declaration tag decides, so a different root stops
						// the scan at once.
						if (!parser.ParsedText.StartsWith("<?", StringComparison.Ordinal))
						{
							return parser.TagID == Directories.TagsEnum.DocumentStart;
						}
					}
				}
			}

			return false;
		}

		private bool ContainTrackingChanges()
		{
			using (var feeder = new StreamFeeder(filePath))
			{
				var parser = new TagParser.TagParser(feeder, true);

				while (parser.Next())
				{
					// A file without change marks is read to its end.
					if (parser.TagID == Directories.TagsEnum.ChangeStart || parser.IsChangesTrackingInStory)
					{
						return true;
					}
				}
			}

			return false;
		}
	}
}
