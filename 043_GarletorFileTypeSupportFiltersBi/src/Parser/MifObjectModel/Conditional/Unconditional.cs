/*
 * Text setting without conditions: it keeps a Conditional's colors, styles and track-change data
 * but not its condition tags or shown flag, and takes an optional location.
 */
using Garletor.FileTypeSupport.Framework.Core.Utilities;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional
{
	internal class Unconditional : ConditionalBase
	{
		public Unconditional(Conditional conditional)
			: this(conditional, null)
		{}

		public Unconditional(Conditional conditional, MifMarkupReader.EntityLocation location)
		{
			TextColor = conditional.TextColor;
			BackgroundColor = conditional.BackgroundColor;
			Styles = conditional.Styles;
			Location = location;
			TrackChangeColor = conditional.TrackChangeColor;
			TrackChangeStyle = conditional.TrackChangeStyle;
		}
	}
}
