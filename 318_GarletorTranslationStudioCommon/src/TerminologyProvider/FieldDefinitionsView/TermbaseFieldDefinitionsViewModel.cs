/*
 * Exposes the field tree to the view. The constructor asks the supplied provider to build the
 * hierarchy from the definition and stores it, wrapped in an observable collection, through the
 * base class's Get/Set helpers.
 */
using System.Collections.ObjectModel;
using Garletor.Desktop.Platform.MVVM;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Common.TerminologyProvider.FieldDefinitionsView.Models;

namespace Garletor.TranslationStudio.Common.TerminologyProvider.FieldDefinitionsView
{
	public class TermbaseFieldDefinitionsViewModel : ViewModelBase
	{
		public ObservableCollection<FieldModel> FieldsDefinition
		{
			get { return Get<ObservableCollection<FieldModel>>(() => FieldsDefinition); }
			// The private setter means the collection is replaced only in the constructor.
			private set { Set(() => FieldsDefinition, value); }
		}

		public TermbaseFieldDefinitionsViewModel(
			Definition definitions,
			IFieldDefinitionViewModelProvider provider)
		{
			FieldsDefinition = new ObservableCollection<FieldModel>(
				provider.CreateFieldVmHierarchy(definitions));
		}
	}
}
