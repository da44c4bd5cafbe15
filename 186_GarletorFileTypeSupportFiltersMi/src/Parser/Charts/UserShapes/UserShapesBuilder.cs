/*
 * Collects the illustrations found in a chart's user-shapes drawing and wraps them, with the
 * drawing's relative path, into a UserShapesCollection. Each fluent method returns the builder, so
 * calls chain.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts.UserShapes
{
	internal class UserShapesBuilder
	{
		private readonly List<PowerPointIllustration> _illustrations;

		private string _drawingFileRelativePath;

		public UserShapesBuilder()
		{
			_illustrations = new List<PowerPointIllustration>();
		}

		public UserShapesBuilder AddIllustration(PowerPointIllustration illustration)
		{
			// Every illustration passed through the builder is marked as a chart user shape here.
			illustration.IsChartUserShape = true;
			_illustrations.Add(illustration);
			return this;
		}

		public UserShapesBuilder At(string drawingFileRelativePath)
		{
			_drawingFileRelativePath = drawingFileRelativePath;
			return this;
		}

		public UserShapesCollection Build()
		{
			// The collection receives this same list, not a copy, so illustrations added after
			// Build still appear in it. The path is null if At was never called.
			return new UserShapesCollection(_illustrations)
			{
				DrawingFileRelativePath = _drawingFileRelativePath
			};
		}
	}
}
