/*
 * A settings-page view model for autopropagation that keeps its own editable copy of each setting
 * in properties read and written through the base class's Get and Set. SetControlValues copies the
 * values from the injected IAutopropagateSettings into those properties, and SaveValues copies
 * them back. ResetToDefaults changes only the page's properties, so its values reach the settings
 * only if SaveValues runs afterwards. The prompt-condition flags are held in the settings as one
 * combined value, but the page shows them as three separate booleans.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.MVVM;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Autopropagate
{
	public class AutopropagateSettingsPageViewModel : ValidationViewModelBase
	{
		/// <summary>
		/// Pairs a caption with the enum value it stands for, so a selection list can show text
		/// while binding StartingSegment to the value.
		/// </summary>
		public struct StartingSegmentItem
		{
			public string DisplayText
			{
				get;
				set;
			}

			public AutopropagateStartingSegment ItemValue
			{
				get;
				set;
			}
		}

		/// <summary>
		/// The list has two entries, in this order: FirstSegment, then NextUntranslatedSegment.
		/// Their captions are read from the string resources when the view model is constructed.
		/// </summary>
		public List<StartingSegmentItem> StartingSegmentItems { get; } = new List<StartingSegmentItem>
		{
			new StartingSegmentItem { DisplayText = StringResources.AutopropagateStartingSegment_FirstSegment, ItemValue = AutopropagateStartingSegment.FirstSegment },
			new StartingSegmentItem { DisplayText = StringResources.AutopropagateStartingSegment_NextSegment, ItemValue = AutopropagateStartingSegment.NextUntranslatedSegment }
		};

		/// <summary>
		/// The settings store is read only in SetControlValues and written only in SaveValues.
		/// Between those calls, edits live only in this view model's properties.
		/// </summary>
		private readonly IAutopropagateSettings _settings;

		public AutopropagateSettingsPageViewModel(IAutopropagateSettings settings)
		{
			_settings = settings;
		}

		public bool AutopropagationEnabled
		{
			get => Get<bool>();
			set => Set(value);
		}

		/// <summary>
		/// Nothing here limits the range of this value. ResetToDefaults sets it to 100.
		/// </summary>
		public int MinimumMatchValue
		{
			get => Get<int>();
			set => Set(value);
		}

		public bool ConfirmAutopropagatedSegments
		{
			get => Get<bool>();
			set => Set(value);
		}

		public bool AutopropagateToConfirmedSegments
		{
			get => Get<bool>();
			set => Set(value);
		}

		public AutopropagateStartingSegment StartingSegment
		{
			get => Get<AutopropagateStartingSegment>();
			set => Set(value);
		}

		public AutopropagatePromptUserOption PromptUserOption
		{
			get => Get<AutopropagatePromptUserOption>();
			set => Set(value);
		}

		/// <summary>
		/// Each of these three booleans mirrors one flag of AutopropagatePromptConditions. They are
		/// combined in SaveValues and split apart in SetControlValues.
		/// </summary>
		public bool PromptConditionsOption_TranslatedDifferently
		{
			get => Get<bool>();
			set => Set(value);
		}

		public bool PromptConditionsOption_Confirmed
		{
			get => Get<bool>();
			set => Set(value);
		}

		public bool PromptConditionsOption_NoTranslation
		{
			get => Get<bool>();
			set => Set(value);
		}

		public bool AssignSeverityRepetitionToAutoPropagatedSegments
		{
			get => Get<bool>();
			set => Set(value);
		}

		/// <summary>
		/// The DependsUpon attributes are meant to refresh this value when either source property
		/// changes. It is true only when propagation is on and the prompt option is ConditionsAreMet.
		/// </summary>
		[DependsUpon(nameof(PromptUserOption))]
		[DependsUpon(nameof(AutopropagationEnabled))]
		public bool IsPromptUserConditionalEnabled =>
			AutopropagationEnabled && PromptUserOption == AutopropagatePromptUserOption.ConditionsAreMet;

		/// <summary>
		/// After a reset, IsPromptUserConditionalEnabled is true, because propagation is on and the
		/// prompt option is ConditionsAreMet.
		/// </summary>
		internal void ResetToDefaults()
		{
			AutopropagationEnabled = true;
			MinimumMatchValue = 100;
			ConfirmAutopropagatedSegments = false;
			StartingSegment = AutopropagateStartingSegment.NextUntranslatedSegment;
			PromptUserOption = AutopropagatePromptUserOption.ConditionsAreMet;
			PromptConditionsOption_TranslatedDifferently = false;
			PromptConditionsOption_Confirmed = false;
			PromptConditionsOption_NoTranslation = false;
			AutopropagateToConfirmedSegments = false;
			AssignSeverityRepetitionToAutoPropagatedSegments = true;
		}

		internal void SaveValues()
		{
			_settings.AutopropagationEnabled = AutopropagationEnabled;
			_settings.MinimumMatchValue = MinimumMatchValue;
			_settings.AutopropagateToConfirmedSegments = AutopropagateToConfirmedSegments;
			_settings.ConfirmAutopropagatedSegments = ConfirmAutopropagatedSegments;
			_settings.StartingSegment = StartingSegment;
			_settings.PromptUserOption = PromptUserOption;
			_settings.AssignSeverityRepetitionToAutoPropagatedSegments=AssignSeverityRepetitionToAutoPropagatedSegments;

			// The value starts at Never and each checked box ORs in its flag. For example, if
			// TranslatedDifferently and Confirmed are checked, the result is TranslatedDifferently
			// | Confirmed. If no box is checked, Never is what gets stored.
			AutopropagatePromptConditions promptConditions = AutopropagatePromptConditions.Never;

			if (PromptConditionsOption_TranslatedDifferently)
			{
				promptConditions |= AutopropagatePromptConditions.TranslatedDifferently;
			}
			if (PromptConditionsOption_NoTranslation)
			{
				promptConditions |= AutopropagatePromptConditions.NoTranslation;
			}
			if (PromptConditionsOption_Confirmed)
			{
				promptConditions |= AutopropagatePromptConditions.Confirmed;
			}

			_settings.PromptUserConditions = promptConditions;

		}

		/// <summary>
		/// The three prompt-condition booleans are loaded whatever PromptUserOption holds, so the
		/// boxes keep their stored state even when they are not in effect.
		/// </summary>
		internal void SetControlValues()
		{
			AutopropagationEnabled = _settings.AutopropagationEnabled;
			MinimumMatchValue = _settings.MinimumMatchValue;
			AutopropagateToConfirmedSegments = _settings.AutopropagateToConfirmedSegments;
			ConfirmAutopropagatedSegments = _settings.ConfirmAutopropagatedSegments;
			StartingSegment = _settings.StartingSegment;
			PromptUserOption = _settings.PromptUserOption;
			// HasFlag tests each bit on its own. For example, a stored value of
			// TranslatedDifferently | NoTranslation turns on the first two booleans and leaves
			// Confirmed off.
			PromptConditionsOption_TranslatedDifferently = _settings.PromptUserConditions.HasFlag(AutopropagatePromptConditions.TranslatedDifferently);
			PromptConditionsOption_NoTranslation = _settings.PromptUserConditions.HasFlag(AutopropagatePromptConditions.NoTranslation);
			PromptConditionsOption_Confirmed = _settings.PromptUserConditions.HasFlag(AutopropagatePromptConditions.Confirmed);
			AssignSeverityRepetitionToAutoPropagatedSegments =
				_settings.AssignSeverityRepetitionToAutoPropagatedSegments;
		}

	}
}
