using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.UI.Command;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Fields.ViewModels
{
	/// <summary>
	/// The fields of a memory as the fields view edits them: the fields shown are copies of those given, and
	/// <see cref="ApplyChanges"/> puts them in the list given. A field needs a valid name no other field has and, for
	/// a picklist, at least one value (<see cref="HasErrors"/>); in settings mode, a field of the memory removed or
	/// given another type loses its values in the memory's units (<see cref="HasFieldWarnings"/>). A memory that
	/// takes its fields from a fields template shows the template's, which can't be edited.
	/// </summary>
	public class FieldsViewModel : ViewModelBase
	{
		private IList<FieldDefinition> _fieldsDefinitionList = new List<FieldDefinition>();
		private IFieldsTemplate _fieldsTemplate;

		public FieldsViewModel()
		{
			Fields = new ObservableCollection<FieldViewModel>();
			FieldTypes = new[]
			{
				FieldValueType.SingleString, FieldValueType.MultipleString, FieldValueType.DateTime, FieldValueType.Integer,
				FieldValueType.SinglePicklist, FieldValueType.MultiplePicklist
			}.Select(type => new FieldTypeViewModel(type)).ToList();
			NewFieldType = FieldValueType.SingleString;
			AddCommand = new RelayCommand(AddField, () => CanEdit && !string.IsNullOrWhiteSpace(NewFieldName));
			RemoveCommand = new RelayCommand<FieldViewModel>(field => Fields.Remove(field), field => CanEdit && field != null);
		}

		public ObservableCollection<FieldViewModel> Fields { get; }

		public IList<FieldTypeViewModel> FieldTypes { get; }

		public ICommand AddCommand { get; }

		public ICommand RemoveCommand { get; }

		public string NewFieldName
		{
			get => Get(() => NewFieldName);
			set => Set(() => NewFieldName, value);
		}

		public FieldValueType NewFieldType
		{
			get => Get(() => NewFieldType);
			set => Set(() => NewFieldType, value);
		}

		/// <summary>The fields edited; setting them shows copies of them.</summary>
		public IList<FieldDefinition> FieldsDefinitionList
		{
			get => _fieldsDefinitionList;
			set
			{
				_fieldsDefinitionList = value ?? new List<FieldDefinition>();
				ShowFields(_fieldsDefinitionList);
			}
		}

		/// <summary>The template the memory takes its fields from; null when it has none.</summary>
		public IFieldsTemplate FieldsTemplate
		{
			get => _fieldsTemplate;
			set
			{
				_fieldsTemplate = value;
				ShowFields(value == null ? (IEnumerable<FieldDefinition>)_fieldsDefinitionList : value.FieldDefinitions);
				RaisePropertyChanged(nameof(CanEdit));
			}
		}

		/// <summary>The server a memory's fields template is chosen on.</summary>
		public TranslationProviderServer TranslationProviderServer
		{
			get => Get(() => TranslationProviderServer);
			set => Set(() => TranslationProviderServer, value);
		}

		public bool ReadOnly
		{
			get => Get(() => ReadOnly);
			set
			{
				if (Set(() => ReadOnly, value))
				{
					RaisePropertyChanged(nameof(CanEdit));
				}
			}
		}

		public string ReadOnlyMessage
		{
			get => Get(() => ReadOnlyMessage);
			set => Set(() => ReadOnlyMessage, value);
		}

		/// <summary>Whether the fields are those of an existing memory (its properties) rather than a new one's.</summary>
		public bool SettingsMode
		{
			get => Get(() => SettingsMode);
			set => Set(() => SettingsMode, value);
		}

		public bool CanEdit => !ReadOnly && _fieldsTemplate == null;

		public bool HasErrors
		{
			get
			{
				var names = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);
				return Fields.Any(shown => !Field.IsValidName(shown.Name?.Trim()) || !names.Add(shown.Name.Trim()) || (shown.IsPicklist && shown.PicklistValues.Count == 0));
			}
		}

		public bool HasFieldWarnings =>
			SettingsMode && _fieldsDefinitionList.Any(original =>
			{
				FieldViewModel shown = Fields.FirstOrDefault(candidate => ReferenceEquals(candidate.Original, original));
				return shown == null || shown.Type != original.ValueType;
			});

		/// <summary>Puts the fields shown in the list edited, unless they are a template's.</summary>
		public void ApplyChanges()
		{
			if (ReadOnly || _fieldsTemplate != null)
			{
				return;
			}
			List<FieldDefinition> fields = Fields.Select(field => field.ToFieldDefinition()).ToList();
			_fieldsDefinitionList.Clear();
			foreach (FieldDefinition field in fields)
			{
				_fieldsDefinitionList.Add(field);
			}
			ShowFields(_fieldsDefinitionList);
		}

		private void AddField()
		{
			if (string.IsNullOrWhiteSpace(NewFieldName))
			{
				return;
			}
			Fields.Add(new FieldViewModel(null, NewFieldName.Trim(), NewFieldType, Enumerable.Empty<string>()));
			NewFieldName = string.Empty;
		}

		private void ShowFields(IEnumerable<FieldDefinition> fields)
		{
			Fields.Clear();
			foreach (FieldDefinition field in fields)
			{
				Fields.Add(new FieldViewModel(field, field.Name, field.ValueType, field.PicklistItems.Select(item => item.Name)));
			}
		}
	}
}
