/*
 * Reads the x and y attributes of an opening off element as invariant-culture integers. It stores
 * them as the CurrentOffset point in the shared DiagramDrawingContext, replacing any earlier
 * value.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams.Drawing
{
	internal class DiagramPointOffsetRoute : IRoute<Entity>
	{
		private readonly DiagramDrawingContext _diagramDrawingContext;

		public DiagramPointOffsetRoute(DiagramDrawingContext diagramDrawingContext)
		{
			_diagramDrawingContext = diagramDrawingContext;
		}

		public bool CanHandle(Entity entity)
		{
			// The closing off tag is ignored, so only the opening element updates the offset.
			if (!entity.LocalNameIs("off") || entity.IsEndTag())
			{
				return false;
			}

			return true;
		}

		public void Handle(Entity entity)
		{
			TryParseCoordinate(entity, "x", out var x);
			TryParseCoordinate(entity, "y", out var y);

			_diagramDrawingContext.CurrentOffset = new Point(x, y);
		}

		/// <summary>
		/// NumberStyles.Integer accepts a sign, so "-300" gives -300. Text that TryParse rejects,
		/// such as "-3e2" or an empty string, leaves the coordinate at 0 because the result is
		/// discarded.
		/// </summary>
		private static void TryParseCoordinate(Entity entity, string attributeName, out long coordinate)
		{
			long.TryParse(entity.GetAttributeValue(attributeName), NumberStyles.Integer,
				CultureInfo.InvariantCulture, out coordinate);
		}
	}
}
