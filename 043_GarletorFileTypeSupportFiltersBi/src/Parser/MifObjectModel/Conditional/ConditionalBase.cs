using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional
{
	using Color = System.Drawing.Color;

	/// <summary>
	/// Formatting shared by conditional and unconditional runs; colors are null when not set.
	/// </summary>
	internal abstract class ConditionalBase : IParaLineContent, IMessage
	{
		public Color? TextColor { get; set; }

		public Color? BackgroundColor { get; set; }

		public Color? TrackChangeColor { get; set; }

		public string TrackChangeStyle { get; set; }

		public List<string> Styles { get; set; }

		public EntityLocation Location { get; set; }

		public bool IsAddedByTheParser { get; set; }

		public virtual void RemoveTrackChange()
		{
			TrackChangeColor = null;
			TrackChangeStyle = null;
			// setting this to null ensures that the origin of this location is not written back to the output
			// because when we remove the tracked change information, we change the origin of that text
			Location = null;
		}
	}
}
