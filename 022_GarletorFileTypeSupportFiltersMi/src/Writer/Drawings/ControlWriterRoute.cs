/*
 * Stores the shapeId of each control start tag in the shared form-control alt-text context. Routes
 * for nested elements such as controlPr use it to find their alt description. This route writes
 * nothing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Drawings
{
	internal class ControlWriterRoute : IRoute<Entity>
	{
		private readonly FormControlAlternativeTextWriterContext _formControlAlternativeTextWriterContext;

		public ControlWriterRoute(FormControlAlternativeTextWriterContext formControlAlternativeTextWriterContext)
		{
			_formControlAlternativeTextWriterContext = formControlAlternativeTextWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("control") || entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			// Each control start tag overwrites this value, and it stays set after that control
			// ends.
			_formControlAlternativeTextWriterContext.CurrentShapeId = entity.GetAttributeValue("shapeId");
		}
	}
}
