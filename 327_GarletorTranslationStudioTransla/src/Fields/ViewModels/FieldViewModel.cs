using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Fields.ViewModels
{
	/// <summary>
	/// One field in the fields view: its name, type and, for a picklist, its values; the field it was made from when
	/// it is one the memory has already (null for a field added in the view).
	/// </summary>
	public class FieldViewModel : ViewModelBase
	{
		public FieldViewModel(FieldDefinition original, string name, FieldValueType type, IEnumerable<string> picklistValues)
		{
			Original = original;
			Name = name;
			Type = type;
			PicklistValues = picklistValues.ToList();
		}

		public FieldDefinition Original { get; }

		public string Name
		{
			get => Get(() => Name);
			set => Set(() => Name, value);
		}

		public FieldValueType Type
		{
			get => Get(() => Type);
			set
			{
				if (Set(() => Type, value))
				{
					RaisePropertyChanged(nameof(IsPicklist));
				}
			}
		}

		public bool IsPicklist => Type == FieldValueType.SinglePicklist || Type == FieldValueType.MultiplePicklist;

		public List<string> PicklistValues
		{
			get => Get(() => PicklistValues);
			set => Set(() => PicklistValues, value);
		}

		/// <summary>The field as the view shows it.</summary>
		public FieldDefinition ToFieldDefinition()
		{
			var definition = new FieldDefinition(Name.Trim(), Type);
			if (Original != null)
			{
				definition.Id = Original.Id;
			}
			if (IsPicklist)
			{
				foreach (string value in PicklistValues)
				{
					definition.PicklistItems.Add(new PicklistItemDefinition(value));
				}
			}
			return definition;
		}
	}
}
