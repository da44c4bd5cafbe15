/*
 * Holds one display row of a pricing model's prices for one source-to-target language direction.
 * The view model fills it from a language-direction pricing record, and a grid can then bind to
 * plain properties.
 */
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioBFF.Models.PricingModel;

using Garletor.Platform.UI.FlagsControls;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.PricingModels.Model
{
	public class LanguagePrice
	{
			public double? ContextMatch { get; set; }

			public double? ExactMatch { get; set; }

			public double? New { get; set; }

			public double? PerfectMatch { get; set; }

			public double? MachineTranslation { get; set; }

			public double? Repetition { get; set; }			

			public LanguageWrapper SourceLanguage { get; set; }

			public LanguageWrapper TargetLanguage { get; set; }

			public UnitType? PricingUnit { get; set; }

			/// <summary>
			/// There is one string per fuzzy category, ordered by descending minimum match value to
			/// line up with the view model's column headers, and "0" where the direction has no
			/// price for that category.
			/// </summary>
			public List<string> FuzzyMatchValues { get; set; }

			public string Location { get; set; }
	}
}
