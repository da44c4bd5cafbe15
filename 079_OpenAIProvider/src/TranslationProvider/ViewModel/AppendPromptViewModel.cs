using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NLog;
using OpenAI.Provider.API.Models;

namespace OpenAI.Provider.TranslationProvider.ViewModel
{
    /// <summary>
    /// The view model of the window that adds or edits a prompt of the AI assistant's settings (as the older
    /// ViewModel/AppendPromptViewModel, over the settings' ModelPrompt, with its system text).
    /// </summary>
    public class AppendPromptViewModel : INotifyPropertyChanged
    {
        private readonly List<ModelPrompt> _promptItems;
        private readonly ModelPrompt _selectedPrompt;
        private string _windowTitle;
        private string _name;
        private string _text;
        private string _systemText;
        private bool _includeComment;
        private string _commentPrompt;
        private bool _isEditMode;
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();


        public AppendPromptViewModel(ModelPrompt selectedPrompt, List<ModelPrompt> promptItems, bool showExplanationOption, bool isEditMode)
        {
            // Null inputs are replaced with empty objects so IsValid can read _selectedPrompt.Name
            // and search _promptItems without null checks.
            _selectedPrompt = selectedPrompt ?? new ModelPrompt();
            _promptItems = promptItems ?? new List<ModelPrompt>();

            ShowExplanationOption = showExplanationOption;
            // IsEditMode must be set before the window title is chosen and before IsValid is first
            // evaluated, since both depend on it.
            IsEditMode = isEditMode;

            Text = _selectedPrompt?.Text;
            SystemText = _selectedPrompt?.SystemText;
            Name = _selectedPrompt?.Name;
            IncludeComment = _selectedPrompt?.IncludeComment ?? false;
            // An empty or missing explanation instruction falls back to a default sentence, so
            // CommentPrompt is never empty after construction.
            CommentPrompt = string.IsNullOrEmpty(_selectedPrompt?.CommentPrompt) ? "Include a useful explanation of the translation" : _selectedPrompt.CommentPrompt;
            WindowTitle = IsEditMode ? PluginResources.WindowTitle_Edit_Prompt : PluginResources.WindowTitle_Add_Prompt;
        }

        public bool ShowExplanationOption { get; set; }

        public string WindowTitle
        {
            get => _windowTitle;
            set
            {
                _windowTitle = value;
                OnPropertyChanged();
            }
        }

        public bool IsEditMode
        {
            get => _isEditMode;
            set
            {
                if (_isEditMode == value) return;
                _isEditMode = value;
                OnPropertyChanged();
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                if (_name == value) return;
                _name = value;
                OnPropertyChanged();
                // Name and Text feed IsValid, so bindings on IsValid are told to refresh whenever
                // either changes.
                OnPropertyChanged(nameof(IsValid));
            }
        }

        public string Text
        {
            get => _text;
            set
            {
                if (_text == value) return;
                _text = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsValid));
            }
        }

        /// <summary>
        /// The instructions sent as the system's part of the conversation; not checked by IsValid.
        /// </summary>
        public string SystemText
        {
            get => _systemText;
            set
            {
                if (_systemText == value) return;
                _systemText = value;
                OnPropertyChanged();
            }
        }

        public bool IncludeComment
        {
            get => _includeComment;
            set
            {
                if (_includeComment == value) return;
                _includeComment = value;
                OnPropertyChanged();
            }
        }

        public string CommentPrompt
        {
            get => _commentPrompt;
            set
            {
                if (_commentPrompt == value) return;
                _commentPrompt = value;
                OnPropertyChanged();
                // CommentPrompt is not checked by IsValid, so this notification only makes
                // bindings re-read an unchanged value.
                OnPropertyChanged(nameof(IsValid));
            }
        }

        /// <summary>
        /// Valid only when Name and Text are non-empty and Name is not a duplicate; whitespace-only
        /// values count as filled in.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (string.IsNullOrEmpty(Name) || string.IsNullOrEmpty(Text))
                {
                    return false;
                }

                if (IsEditMode)
                {
                    // When editing, keeping the prompt's own name is allowed; only a name already
                    // taken by another prompt is rejected. Comparison is ordinal and
                    // case-sensitive, so "Draft" and "draft" both pass.
                    if (_selectedPrompt.Name != Name && _promptItems.Exists(a => a.Name == Name))
                    {
                        return false;
                    }
                }
                else if (_promptItems.Exists(a => a.Name == Name))
                {
                    return false;
                }

                return true;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
