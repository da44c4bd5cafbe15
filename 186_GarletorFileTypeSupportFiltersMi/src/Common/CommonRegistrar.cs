/*
 * Registers the shared text services with the container: a function that names an entity by its
 * local name, a PowerPoint text conversion service built on the entity conversion service, and the
 * interfaces that map onto it.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common
{
	internal static class CommonRegistrar
	{
		public static void Register(Container container)
		{
			container.Register<Func<Entity, string>>(c => e => e.LocalName);
			container.Register(c => new PptxTextConversionService(c.Resolve<EntityConversionService>()));
			// Resolving the interface goes through the concrete registration above, so its
			// dependencies are wired in one place only.
			container.Register<ITextConversionService>(c => c.Resolve<PptxTextConversionService>());
			container.Register<ISpecialCharactersConvertor>(c => c.Resolve<PowerPointSpecialCharactersConvertor>());
		}
	}
}
