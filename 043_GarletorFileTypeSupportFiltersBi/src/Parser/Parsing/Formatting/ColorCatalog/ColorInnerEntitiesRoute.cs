/*
 * Fills the colour held in ColorParsingContext from the leaf tags inside a colour: the tag name is
 * copied as text and the four ink values are parsed as numbers.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.ColorCatalog
{
	internal class ColorInnerEntitiesRoute : FilterRoute<MifEntity>
	{
		private readonly ColorParsingContext _colorParsingContext;

		public ColorInnerEntitiesRoute(ColorParsingContext colorParsingContext)
		{
			_colorParsingContext = colorParsingContext;
		}

		protected override bool CanHandle(MifEntity message)
		{
			return message.Type == EntityType.LeafTag;
		}

		protected override void Handle(MifEntity message)
		{
			string valueString = message.Value;
			// CurrentColor must already be set before a leaf tag arrives, since it is not checked
			// for null; leaf names not listed below fall through the switch and are ignored.
			Color color = _colorParsingContext.CurrentColor;

			switch (message.Name)
			{
				case "ColorTag":
					color.ColorTag = valueString;
					break;
				case "ColorBlack":
					color.ColorBlack = TryParseOrNull(valueString);
					break;
				case "ColorCyan":
					color.ColorCyan = TryParseOrNull(valueString);
					break;
				case "ColorMagenta":
					color.ColorMagenta = TryParseOrNull(valueString);
					break;
				case "ColorYellow":
					color.ColorYellow = TryParseOrNull(valueString);
					break;
			}
		}

		/// <summary>
		/// Parses with NumberStyles.Any and the invariant culture, so "45.5" gives 45.5, "1,000"
		/// gives 1000 and "1e2" gives 100 whatever the machine locale; text that does not parse,
		/// such as "abc", yields null instead of throwing.
		/// </summary>
		private double? TryParseOrNull(string valueString)
		{
			double value;
			if (double.TryParse(valueString, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
			{
				return value;
			}
			return null;
		}
	}
}
