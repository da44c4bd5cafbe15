/*
 * Steers the output name of an external preview: the proposed file name gets an .html suffix
 * unless the original path already ends in .html.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xhtml
{
	internal class ExternalPreviewFileTweaker : AbstractFilePostTweaker, INativeOutputSettingsAware
	{
		#region Implementation of INativeOutputSettingsAware

		public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
		{
			if (!fileProperties.OriginalFilePath.EndsWith(".html", StringComparison.InvariantCultureIgnoreCase))
			{
				// Appends rather than replaces, so C:\in\report.xhtml becomes report.xhtml.html,
				// and GetFileName drops the directory part.
				proposedFileInfo.Filename = Path.GetFileName(fileProperties.OriginalFilePath) + ".html";
			}
		}

		public void SetOutputProperties(INativeOutputFileProperties properties)
		{
		}

		#endregion
	}
}
