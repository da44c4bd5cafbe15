/*
 * Supplies the commands of the translation memory task area: creating file-based and server-based
 * memories, the project's use commands, and removing memories. All of them are built once in the
 * constructor from the project providers object. Setting LanguageDirection afterwards reaches both
 * create commands and the use-command provider. Dispose releases only the remove command.
 */
using System;
using System.Collections.ObjectModel;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Commands;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls
{
	public class TmTasksViewModel : Desktop.Platform.MVVM.ViewModelBase, IDisposable
	{
		private readonly IProjectProvidersObject _projectProvidersObject;
		private readonly IUseTranslationResourceCommandItemProvider _useCommandsProvider;
		private readonly IProjectServerCommuteClientFactory _projectServerCommuteClientFactory;

		public TmTasksViewModel(IProjectProvidersObject projectProvidersObject, IUseTranslationResourceCommandItemProvider useCommandsProvider, IProjectServerCommuteClientFactory projectServerCommuteClientFactory)
		{
			_projectProvidersObject = projectProvidersObject;
			_useCommandsProvider = useCommandsProvider;
			_projectServerCommuteClientFactory = projectServerCommuteClientFactory;
			// Runs in the constructor, so both create commands exist before LanguageDirection can
			// be assigned.
			PopulateCreateAndUseCommands();
		}

		public ILanguageDirectionAware CreateFileBasedTmCommand { get; set; }
		public ILanguageDirectionAware CreateServerBasedTmCommand { get; set; }

		public IDisposableCommand RemoveTmCommand { get; set; }

		public ILanguageDirection LanguageDirection
		{
			get => Get(() => LanguageDirection);
			// Forwards the new direction to the use-command provider and both create commands;
			// they stay in step only while the create command properties keep non-null objects.
			set
			{
				Set(() => LanguageDirection, value);
				_useCommandsProvider.LanguageDirection = value;
				CreateFileBasedTmCommand.LanguageDirection = value;
				CreateServerBasedTmCommand.LanguageDirection = value;
			}
		}

		public bool IsLabelVisibleAndGridDisabled
		{
			get => Get(() => IsLabelVisibleAndGridDisabled);
			set => Set(() => IsLabelVisibleAndGridDisabled, value);
		}

		public ObservableCollection<ICommandItem> AllUseCommands
		{
			get => Get(() => AllUseCommands);
			set => Set(() => AllUseCommands, value);
		}

		private void PopulateCreateAndUseCommands()
		{
			CreateFileBasedTmCommand = new CreateFileBasedTmCommand(_projectProvidersObject);
			CreateServerBasedTmCommand = new CreateServerBasedTmCommand(_projectProvidersObject, _projectServerCommuteClientFactory);
			// The use-command list is fetched once for the project configuration and is not
			// rebuilt here when LanguageDirection changes.
			AllUseCommands = _useCommandsProvider.GetAllCommands(_projectProvidersObject.ProjectConfiguration);
			RemoveTmCommand = new RemoveTmCommand(_projectProvidersObject);
		}

		public void Dispose()
		{
			// Null-conditional because RemoveTmCommand has a public setter and may be set to null.
			RemoveTmCommand?.Dispose();
		}
	}
}
