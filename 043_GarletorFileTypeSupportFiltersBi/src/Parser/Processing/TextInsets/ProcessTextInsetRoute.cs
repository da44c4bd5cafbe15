/*
 * Marks the start of a text inset with a placeholder that names the inset's source file. The
 * MIF-escaped source path is unescaped, its path tokens are rewritten into a backslash path, and
 * that path is written into the placeholder markup. The display text shows only the final part of
 * the path. The inset start location is stored under the "TextInsetStartLocation" key, and the
 * segmentation hint follows ProcessTextInsetContent to match the end placeholder.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.TextInsets
{
	internal class ProcessTextInsetRoute : FilterRoute<TextInset>
	{
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private readonly FilterProcessingContext _filterProcessingContext;
		private readonly FrameMakerSettingsContext _settingsContext;

		public ProcessTextInsetRoute(GarletorFrameworkService garletorFrameworkService, FilterProcessingContext filterProcessingContext,
		                             FrameMakerSettingsContext settingsContext)
		{
			_garletorFrameworkService = garletorFrameworkService;
			_filterProcessingContext = filterProcessingContext;
			_settingsContext = settingsContext;
		}

		protected override bool CanHandle(TextInset message)
		{
			return true;
		}

		protected override void Handle(TextInset message)
		{
			var placeholderTag = CreatePlaceholderTag(message);

			_filterProcessingContext.CurrentMarkupContainer.Add(placeholderTag);
		}

		private IPlaceholderTag CreatePlaceholderTag(TextInset textInset)
		{
			var path = ExtractPath(textInset.TiSrcFile.UnescapeFromMif());
			var placeholderTag = _garletorFrameworkService.CreatePlaceholder(string.Format(CultureInfo.InvariantCulture,
			                                                                           "<ti position=\"start\" reference=\"{0}\" />", path));
			placeholderTag.Properties.DisplayText = FormatDisplayTextContent(path);
			placeholderTag.Properties.SegmentationHint = _settingsContext.CommonSettings.ProcessTextInsetContent
				                                           ? SegmentationHint.Include
				                                           : SegmentationHint.Exclude;
			placeholderTag.Properties.SetMetaData("TextInsetStartLocation", textInset.StartLocation.ToString());
			return placeholderTag;
		}

		/// <summary>
		/// Order matters: "&lt;u&gt;&lt;c&gt;" is replaced before "&lt;c&gt;" and "&lt;u&gt;"
		/// alone, so the pair yields a single "..\" rather than "..\" followed by another
		/// backslash. Example: "&lt;u&gt;&lt;c&gt;docs&lt;c&gt;a.mif" becomes "..\docs\a.mif".
		/// </summary>
		private string ExtractPath(string tiSrcFile)
		{
			return tiSrcFile
			           .Replace("<u><c>", "..\\")
			           .Replace("<h>", "\\\\")
			           .Replace("<c>", "\\")
			           .Replace("<u>", "..\\")
			           .Replace("<v>", string.Empty)
			           .Replace("<r>", string.Empty);
		}

		/// <summary>
		/// Keeps the text from the last backslash on, with the backslash included. With no
		/// backslash, LastIndexOf gives -1, which is clamped to 0, so the whole path is shown. For
		/// example, "..\docs\a.mif" gives ti reference="...\a.mif".
		/// </summary>
		private string FormatDisplayTextContent(string tiTagContent)
		{
			var indexOfBackSlashDelimiter = tiTagContent.LastIndexOf("\\", StringComparison.Ordinal);
			var fileName = tiTagContent.Substring(System.Math.Max(indexOfBackSlashDelimiter, 0));
			return string.Format(CultureInfo.InvariantCulture, "ti reference=\"...{0}\"", fileName);
		}
	}
}
