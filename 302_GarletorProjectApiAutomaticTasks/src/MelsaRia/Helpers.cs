using Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
	/// <summary>
	/// Builds converter settings from review-export task settings.
	/// </summary>
	internal static class Helpers
	{
		#region Methods

		/// <summary>
		/// Get the settings for the SDLXLIFF => Excel converter from the task settings
		/// </summary>
		/// <param name="exportForReviewSettings">Export for review settings</param>
		/// <param name="exportFilePath">Target Excel file to write the result to</param>
		/// <returns>Converter settings</returns>
		public static GarletorXliffConvertorSettings GetGarletorXliffConvertorSettings(ExportForReviewTaskSettings exportForReviewSettings, string exportFilePath)
		{      
			// Each colour setting is read through .Value, so every colour must be set before this
			// is called; colours are passed as ARGB integers.
			return new GarletorXliffConvertorSettings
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
		}

		#endregion
	}
}
