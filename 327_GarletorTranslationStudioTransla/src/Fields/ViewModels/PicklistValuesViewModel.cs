/*
 * Holds a picklist's values and, through its sanitize command, replaces them with a trimmed list
 * that has no blank entries and no repeats.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Fields.ViewModels
{
	/// <summary>
	/// A picklist's values as its drop-down edits them; sanitizing them drops empty values and repeats.
	/// </summary>
	public class PicklistValuesViewModel : ViewModelBase
	{
		public PicklistValuesViewModel()
		{
			SanitizePicklistValuesCommand = new RelayCommand(SanitizePicklistValues);
		}

		public List<string> PicklistValues
		{
			get => Get(() => PicklistValues);
			set => Set(() => PicklistValues, value);
		}

		public ICommand SanitizePicklistValuesCommand { get; }

		private void SanitizePicklistValues()
		{
			if (PicklistValues == null)
			{
				return;
			}
			// Blanks go before trimming, then Distinct runs on the trimmed text and is
			// case-sensitive: [" a ", "a", " ", "A"] becomes ["a", "A"].
			List<string> values = PicklistValues.Where(value => !string.IsNullOrWhiteSpace(value)).Select(value => value.Trim()).Distinct().ToList();
			// The list is reassigned only when sanitizing changed something, so a list that is
			// already clean keeps its instance.
			if (!values.SequenceEqual(PicklistValues))
			{
				PicklistValues = values;
			}
		}
	}
}
