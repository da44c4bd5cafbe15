/*
 * View model holding default and editable measurement-unit dictionaries. It seeds the editable one
 * from the defaults the first time they are set while it is null, and can reset it on command.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Dialogs
{
	public class MeasurementUnitsEditorViewModel: ViewModelBase
	{
		public MeasurementUnitsEditorViewModel()
		{
			ResetToDefaultsCommand = new RelayCommand(ResetToDefaults);
		}

		public Dictionary<string, CustomUnitDefinition> DefaultUnits
		{
			get { return Get(() => DefaultUnits); }
			set {
				// Seeds Units only when the defaults changed and Units is unset, so Units assigned
				// earlier by a caller survives.
				if (Set(() => DefaultUnits, value))
				{
					if (Units == null)
					{
						ResetToDefaults();
					}
				}
			}
		}

		public ICommand ResetToDefaultsCommand { get; }

		public Dictionary<string, CustomUnitDefinition> Units
		{
			get { return Get(() => Units); }
			set { Set(() => Units, value); }
		}

		private void ResetToDefaults()
		{
			Dictionary<string, CustomUnitDefinition> clonedUnits = new Dictionary<string, CustomUnitDefinition>(DefaultUnits == null ? 0 : DefaultUnits.Count);
			foreach (KeyValuePair<string, CustomUnitDefinition> pair in DefaultUnits)
			{
				// Each definition is cloned, so editing a unit in Units leaves the matching
				// default object unchanged. A null value stays null.
				clonedUnits.Add(pair.Key.ToString(), pair.Value?.Clone() as CustomUnitDefinition);
			}
			
			Units = clonedUnits;
		}
	}
}
