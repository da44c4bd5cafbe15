/*
 * Adds the PowerPoint theme writer and the theme writer context to the container.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Themes
{
	internal static class ThemeRegistrar
	{
		public static void Register(Container container)
		{
			container.Register(c => new PowerPointThemeWriter(c.Resolve<PowerPointWriterContext>(), c.Resolve<ThemeWriterService>()));
			// Single instance, so every part that resolves ThemeWriterContext shares one object.
			container.Register(c => new ThemeWriterContext()).AsSingleInstance();
		}
	}
}
