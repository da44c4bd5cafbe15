using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Garletor.Platform.UI.Command;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.ViewModel
{
    /// <summary>
    /// The version picker of a language file: its server revisions, newest first; downloading closes the window
    /// with a positive result once a revision is selected.
    /// </summary>
    public class GetSpecificVersionViewModel : IGetSpecificVersionViewModel, INotifyPropertyChanged
    {
        private IFileRevision _selectedLanguageFileVersion;
        // Closes the window with a result; set with the window, so that the model holds no window field of its own.
        private Action<bool> _closeWindow;

        public GetSpecificVersionViewModel(ILanguageFile languageFile, ICommand helpCommand)
        {
            if (languageFile == null)
            {
                throw new ArgumentNullException(nameof(languageFile));
            }

            Versions = (languageFile.Revisions ?? new IFileRevision[0]).OrderByDescending(r => r.RevisionNumber).ToList();
            InfoText = string.Format(StringResources.GetSpecificVersion_InfoText, languageFile.Filename);
            HelpCommand = helpCommand;
            DownloadCommand = new RelayCommand(Download, () => CanFinish);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The file's revisions, newest first.
        /// </summary>
        public IList<IFileRevision> Versions { get; }

        public bool CanFinish => SelectedLanguageFileVersion != null;

        public string HelpId => "GetSpecificVersion";

        public string InfoText { get; }

        public ICommand DownloadCommand { get; }

        public ICommand HelpCommand { get; }

        public IFileRevision SelectedLanguageFileVersion
        {
            get => _selectedLanguageFileVersion;
            set
            {
                _selectedLanguageFileVersion = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SelectedLanguageFileVersion)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CanFinish)));
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public string Title => StringResources.GetSpecificVersion_Title;

        public void SetWindow(Window window)
        {
            _closeWindow = result =>
            {
                window.DialogResult = result;
                window.Close();
            };
        }

        private void Download()
        {
            if (CanFinish)
            {
                _closeWindow?.Invoke(true);
            }
        }

        public void Dispose()
        {
            _closeWindow = null;
        }
    }
}
