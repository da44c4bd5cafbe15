/*
 * Archive part writer that passes theme processing to ThemeWriterService. It hands over the
 * WriterInformation held on the shared PowerPoint writer context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Themes
{
	internal class PowerPointThemeWriter : IArchivePartWriter
	{
		private readonly PowerPointWriterContext _powerPointWriterContext;
		private readonly ThemeWriterService _themeWriterService;

		public PowerPointThemeWriter(PowerPointWriterContext powerPointWriterContext, ThemeWriterService themeWriterService)
		{
			_powerPointWriterContext = powerPointWriterContext;
			_themeWriterService = themeWriterService;
		}

		/// <summary>
		/// WriterInformation is read when this runs, so it must already be set on the context.
		/// </summary>
		public void Execute()
		{
			_themeWriterService.ProcessThemeFiles(_powerPointWriterContext.WriterInformation);
		}
	}
}
