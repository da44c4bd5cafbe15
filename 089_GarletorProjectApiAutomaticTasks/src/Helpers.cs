/*
 * Maps export-for-review settings onto converter settings for one output file. It always turns
 * comment extraction on, casts the stored table layout value to the converter's table type, sets
 * the output path, and turns each of the five match-category colours into an ARGB integer.
 */
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor;

using GarletorXliffConvertorSettings = Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor.GarletorXliffConvertorSettings;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
	internal static class Helpers
	{
		public static GarletorXliffConvertorSettings GetGarletorXliffConvertorSettings(ExportForReviewTaskSettings exportForReviewSettings, string exportFilePath)
		{
			var settings = new GarletorXliffConvertorSettings
			{				
				ExtractComments = true,
				TableLayoutType = (LayoutType.TableType)exportForReviewSettings.TableLayoutType,
				OutputFilePath = exportFilePath,
				PerfectMatchColor = exportForReviewSettings.PerfectMatchColor.Value.ToArgb(),
				ContextMatchColor = exportForReviewSettings.ContextMatchColor.Value.ToArgb(),
				ExactMatchColor = exportForReviewSettings.ExactMatchColor.Value.ToArgb(),
				FuzzyMatchColor = exportForReviewSettings.FuzzyMatchColor.Value.ToArgb(),
				NoMatchColor = exportForReviewSettings.NoMatchColor.Value.ToArgb(),
			};

			return settings;
		}
	}
}
