/*
 * Reads the cy and cx attributes of an opening ext element as invariant-culture integers. It
 * stores them in the shared DiagramDrawingContext as CurrentExtent, replacing any earlier value.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams.Drawing
{
	internal class DiagramPointExtentRoute : IRoute<Entity>
	{
		private readonly DiagramDrawingContext _diagramDrawingContext;

		public DiagramPointExtentRoute(DiagramDrawingContext diagramDrawingContext)
		{
			_diagramDrawingContext = diagramDrawingContext;
		}

		public bool CanHandle(Entity entity)
		{
			// Only start or self-contained ext elements pass; the closing tag is ignored.
			if (!entity.LocalNameIs("ext") || entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			TryParseExtentValue(entity, "cy", out var cy);
			TryParseExtentValue(entity, "cx", out var cx);

			// The Extent constructor receives cy first, then cx.
			_diagramDrawingContext.CurrentExtent = new Extent(cy, cx);
		}

		/// <summary>
		/// Any text that TryParse rejects, such as "12.5" or an empty string, leaves the value at
		/// 0, because the boolean result is discarded.
		/// </summary>
		private static void TryParseExtentValue(Entity entity, string attributeName, out long value)
		{
			long.TryParse(entity.GetAttributeValue(attributeName), NumberStyles.Integer,
				CultureInfo.InvariantCulture, out value);
		}
	}
}
