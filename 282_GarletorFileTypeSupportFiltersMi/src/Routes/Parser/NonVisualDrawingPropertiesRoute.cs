/*
 * Sends pic:cNvPr, wps:cNvPr and wpg:cNvPr entities to the non-visual drawing properties consumer.
 * It ignores all other names and does not mark anything handled.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class NonVisualDrawingPropertiesRoute
	{
		private readonly NonVisualDrawingPropertiesConsumer _nonVisualDrawingPropertiesConsumer;

		public NonVisualDrawingPropertiesRoute(NonVisualDrawingPropertiesConsumer nonVisualDrawingPropertiesConsumer)
		{
			_nonVisualDrawingPropertiesConsumer = nonVisualDrawingPropertiesConsumer;
		}

		public void Handle(Entity entity)
		{
			var tagName = entity.Name;

			if (IsNonVisualDrawingProperties(tagName))
			{
				_nonVisualDrawingPropertiesConsumer.Consume(entity);
			}
		}

		/// <summary>
		/// This copies the tag set of NonVisualDrawingPropertiesDispatchRoute, so the two lists
		/// must be kept in step.
		/// </summary>
		private bool IsNonVisualDrawingProperties(string tagName)
		{
			return tagName == "pic:cNvPr" || tagName == "wps:cNvPr" || tagName == "wpg:cNvPr";
		}
	}
}
