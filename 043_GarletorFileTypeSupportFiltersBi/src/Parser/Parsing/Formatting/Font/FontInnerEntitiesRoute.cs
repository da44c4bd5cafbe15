/*
 * Fills the font held in FontParsingContext from the leaf tags of a Font or PgfFont. Known
 * properties are stored as text or parsed through the F*Methods helpers, and three review and
 * separation tags are dropped. Every other tag is kept verbatim in the font's OtherEntities,
 * unless settings ask to skip advanced formatting and the tag is one of the listed advanced ones.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.Formatting.Font
{
	internal class FontInnerEntitiesRoute : FilterRoute<MifEntity>
	{
		/// <summary>
		/// Tags dropped when SkipAdvancedFontFormatting is on; matching is exact and
		/// case-sensitive.
		/// </summary>
		private static readonly List<string> AdvancedEntities = new List<string>()
		{
			"FStretch", "FChangeBar", "FPairKern", "FDX", "FDY", "FDW"
		};

		private readonly FontParsingContext _fontParsingContext;
		private readonly FrameMakerSettingsContext _settingsContext;

		public FontInnerEntitiesRoute(FontParsingContext fontParsingContext, 
									  FrameMakerSettingsContext settingsContext)
		{
			_fontParsingContext = fontParsingContext;
			_settingsContext = settingsContext;
		}

		protected override bool CanHandle(MifEntity message)
		{
			return message.Type == EntityType.LeafTag;
		}

		protected override void Handle(MifEntity message)
		{
			string valueString = message.Value;
			MifObjectModel.Font.Font font = _fontParsingContext.CurrentFont;

			switch (message.Name)
			{
				case "FTag":
					font.FTag = valueString;
					break;
				case "FWeight":
					font.FWeight = FWeightMethods.Parse(valueString);
					break;
				case "FAngle":
					font.FAngle = FAngleMethods.Parse(valueString);
					break;
				case "FSize":
					font.FSize = valueString;
					break;
				case "FUnderlining":
					font.FUnderlining = FUnderliningMethods.Parse(valueString);
					break;
				case "FStrike":
					// Only the exact text "Yes" sets strike-through; "No", "yes" or any other
					// value gives false.
					font.FStrike = valueString == "Yes";
					break;
				case "FPosition":
					font.FPosition = FPositionMethods.Parse(valueString);
					break;
				case "FCase":
					font.FCase = valueString;
					break;
				case "FColor":
					font.FColor = valueString;
					break;
				case "FBackgroundColor":
					font.FBackgroundColor = valueString;
					break;
				case "FFamily":
					font.FFamily = valueString;
					break;
				case "FLanguage":
					font.FLanguage = valueString;
					break;

				// ignore
				case "ReviewerName":
				case "FSeparation":
				case "ReviewTimeInfo":
					break;

				default:
					// The whole tag text is handed on, not just its value.
					HandleOtherEntity(message.Name, message.FullTag);
					break;
			}
		}

		private void HandleOtherEntity(string name, string entityString)
		{
			if (_settingsContext.CommonSettings.SkipAdvancedFontFormatting && AdvancedEntities.Contains(name))
			{
				return;
			}

			// The indexer overwrites, so if the same unlisted tag appears twice in one font only
			// the last is kept. For example, FPairKern is stored under "FPairKern" when the
			// setting is off and skipped when it is on.
			_fontParsingContext.CurrentFont.OtherEntities[name] = entityString;
		}
	}
}
