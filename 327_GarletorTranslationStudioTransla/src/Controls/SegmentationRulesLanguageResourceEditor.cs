using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.TranslationMemoryManager.SegmentationRules;
using SegmentationRuleSet = Garletor.LanguagePlatform.Core.Segmentation.SegmentationRules;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	/// <summary>
	/// Edits a bundle's segmentation rules in the segmentation rules dialog. The program holds no rules of its own for a
	/// language (its segmentor breaks sentences by its built-in rules), so a bundle without rules starts from none, and
	/// rules left empty are kept as none.
	/// </summary>
	public class SegmentationRulesLanguageResourceEditor : AbstractLanguageResourceEditor
	{
		public SegmentationRulesLanguageResourceEditor(LanguageResourceBundle languageResourceBundle)
			: base(languageResourceBundle)
		{
		}

		/// <summary>
		/// Edits the rules given (a copy) in the segmentation rules dialog: the rules the user finishes, null when the
		/// user cancels.
		/// </summary>
		internal static Func<SegmentationRuleSet, SegmentationRuleSet> EditRules { get; set; } = rules =>
		{
			using (var dialog = new SegmentationRulesDialog(rules))
			{
				return dialog.ShowDialog() == DialogResult.OK ? dialog.Rules : null;
			}
		};

		public override void Edit(LanguageResourceEntry languageResourceEntry)
		{
			if (languageResourceEntry.LanguageResourceType != LanguageResourceType.SegmentationRules)
			{
				throw new ArgumentException("SegmentationRulesLanguageResourceEditor does not support language resource type; " +
				                            languageResourceEntry.LanguageResourceType);
			}
			LanguageResourceBundle bundle = languageResourceEntry.LanguageResourceBundle;
			SegmentationRuleSet rules = EditRules(bundle.SegmentationRules?.Clone() ?? new SegmentationRuleSet());
			if (rules == null)
			{
				return;
			}
			bundle.SegmentationRules = rules.Rules.Count > 0 ? rules : null;
			if (bundle.SegmentationRules != null)
			{
				TriggerTrackEvent(languageResourceEntry.LanguageResourceType, JsonConvert.SerializeObject(rules.Rules));
			}
		}
	}
}
