/*
 * Keeps the find and replace dialog's options as named settings of a settings group: each property
 * reads and writes the setting whose id is its constant, and GetDefaultValue gives the value a
 * setting has before it is first written. FindControl.LoadSettings copies these values into its
 * controls and SaveSettings copies them back.
 */
using Garletor.Core.Settings;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common.FindAndReplace
{
	/// <summary>
	/// The find and replace dialog's settings, kept per user under the id each dialog names: the last texts found and
	/// replaced, the ones before them, and the options.
	/// </summary>
	public class FindAndReplacePreferences : SettingsGroup
	{
		/// <summary>
		/// The setting ids: each property and the GetDefaultValue switch use the same constant, so
		/// changing a string makes that setting read under a new id.
		/// </summary>
		private const string CriterionSetting = "Criterion";
		private const string PastCriteriaSetting = "PastCriteria";
		private const string ReplacementSetting = "Replacement";
		private const string PastReplacementsSetting = "PastReplacements";
		private const string ScopeSetting = "Scope";
		private const string TargetSetting = "Target";
		private const string MatchCaseSetting = "MatchCase";
		private const string MatchWholeWordSetting = "MatchWholeWord";
		private const string SearchUpSetting = "SearchUp";
		private const string TypeSetting = "Type";
		private const string TypeComboSelectionSetting = "TypeComboSelection";

		public string Criterion
		{
			get => GetSetting<string>(CriterionSetting).Value;
			set => GetSetting<string>(CriterionSetting).Value = value;
		}

		public string[] PastCriteria
		{
			// A list that is null, whatever the base default gives, reads as an empty array, so
			// FindControl.LoadSettings can pass it straight to AddRange.
			get => GetSetting<string[]>(PastCriteriaSetting).Value ?? new string[0];
			set => GetSetting<string[]>(PastCriteriaSetting).Value = value;
		}

		public string Replacement
		{
			get => GetSetting<string>(ReplacementSetting).Value;
			set => GetSetting<string>(ReplacementSetting).Value = value;
		}

		public string[] PastReplacements
		{
			get => GetSetting<string[]>(PastReplacementsSetting).Value ?? new string[0];
			set => GetSetting<string[]>(PastReplacementsSetting).Value = value;
		}

		public FindScope Scope
		{
			get => GetSetting<FindScope>(ScopeSetting).Value;
			set => GetSetting<FindScope>(ScopeSetting).Value = value;
		}

		public FindTarget Target
		{
			get => GetSetting<FindTarget>(TargetSetting).Value;
			set => GetSetting<FindTarget>(TargetSetting).Value = value;
		}

		public bool MatchCase
		{
			get => GetSetting<bool>(MatchCaseSetting).Value;
			set => GetSetting<bool>(MatchCaseSetting).Value = value;
		}

		public bool MatchWholeWord
		{
			get => GetSetting<bool>(MatchWholeWordSetting).Value;
			set => GetSetting<bool>(MatchWholeWordSetting).Value = value;
		}

		public bool SearchUp
		{
			get => GetSetting<bool>(SearchUpSetting).Value;
			set => GetSetting<bool>(SearchUpSetting).Value = value;
		}

		public FindType Type
		{
			get => GetSetting<FindType>(TypeSetting).Value;
			set => GetSetting<FindType>(TypeSetting).Value = value;
		}

		/// <summary>
		/// The wildcards or regular expressions choice, kept apart from <see cref="Type"/> while wildcards are off.
		/// </summary>
		public int TypeComboSelection
		{
			// An index into FindControl's type combo: SelectedType reads 0 as wildcards and any
			// other index as regular expressions.
			get => GetSetting<int>(TypeComboSelectionSetting).Value;
			set => GetSetting<int>(TypeComboSelectionSetting).Value = value;
		}

		/// <summary>
		/// Ids not listed here, such as the two past lists, fall through to the base default.
		/// </summary>
		protected override object GetDefaultValue(string settingId)
		{
			switch (settingId)
			{
				// Taken together, a group never saved searches the target in all segments for
				// plain text, with case, whole words and upward searching off and the combo on
				// wildcards.
				case CriterionSetting:
				case ReplacementSetting:
					return string.Empty;
				case ScopeSetting:
					return FindScope.AllSegments;
				case TargetSetting:
					return FindTarget.Target;
				case MatchCaseSetting:
				case MatchWholeWordSetting:
				case SearchUpSetting:
					return false;
				case TypeSetting:
					return FindType.PlainText;
				case TypeComboSelectionSetting:
					return 0;
			}
			return base.GetDefaultValue(settingId);
		}
	}
}
