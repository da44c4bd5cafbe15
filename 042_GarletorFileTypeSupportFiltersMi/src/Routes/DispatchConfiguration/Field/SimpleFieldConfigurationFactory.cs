/*
 * Chooses the route configuration for the current simple field from the main field name held in
 * the shared SimpleFieldParserContext. The choice is made again on every read of Current, so the
 * context must already hold the current field's names at that moment.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Container = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Container;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.Field
{
	internal class SimpleFieldConfigurationFactory:IConfigurationFactory
	{
		private readonly SimpleFieldParserContext _simpleFieldParserContext;
		private readonly Container _container;

		public SimpleFieldConfigurationFactory(SimpleFieldParserContext simpleFieldParserContext, Container container)
		{
			_simpleFieldParserContext = simpleFieldParserContext;
			_container = container;
		}

		public IDispatchRoutesConfiguration Current
		{
			get
			{
				var routesConfiguration =
					_simpleFieldParserContext.CurrentFieldNamesFromInstructionText[FieldNames.MainName];
				// The match ignores case, so a name that differs from a listed entry only in
				// letter case still selects the complete configuration. A null or empty name, or
				// any name not on the list, falls through to the basic configuration.
				if (!string.IsNullOrEmpty(routesConfiguration) &&
				    FieldConstants.PlaceholderWithContentExtracted.Contains(routesConfiguration,
				                                                            System.StringComparer.OrdinalIgnoreCase))
				{
					return _container.Resolve<SimpleFieldCompleteConfiguration>();
				}

				// Resolved from the container on each read; the instance itself keeps no cached
				// choice.
				return _container.Resolve<SimpleFieldBasicConfiguration>();
			}
		}
	}
}
