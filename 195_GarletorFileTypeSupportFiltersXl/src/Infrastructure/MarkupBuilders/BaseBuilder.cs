/*
 * Holds the containers and properties contexts that each derived markup builder reads and updates,
 * so builders given the same contexts share one state.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.MarkupContexts;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders
{
	internal class BaseBuilder
	{
		protected ContainersContext ContainersContext;
		protected PropertiesContext PropertiesContext;

		public BaseBuilder(ContainersContext context, PropertiesContext propertiesContext)
		{
			ContainersContext = context;
			PropertiesContext = propertiesContext;
		}
	}
}
