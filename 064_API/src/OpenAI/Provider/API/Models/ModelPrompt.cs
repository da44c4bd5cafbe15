using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// A prompt of the provider's settings: its system instructions, the user's text and, when a comment is asked
    /// for, the comment's prompt; the selected prompt and the prompts' order are kept with it. A change of any of them
    /// is told to the settings' lists that show it.
    /// </summary>
    public class ModelPrompt : INotifyPropertyChanged
    {
        private string _id;
        private string _name;
        private string _systemText;
        private string _text;
        private bool _includeComment;
        private string _commentPrompt;
        private bool _selected;
        private int _order;

        public string Id { get => _id; set => Set(ref _id, value); }
        public string Name { get => _name; set => Set(ref _name, value); }
        public string SystemText { get => _systemText; set => Set(ref _systemText, value); }
        public string Text { get => _text; set => Set(ref _text, value); }
        public bool IncludeComment { get => _includeComment; set => Set(ref _includeComment, value); }
        public string CommentPrompt { get => _commentPrompt; set => Set(ref _commentPrompt, value); }
        public bool Selected { get => _selected; set => Set(ref _selected, value); }
        public int Order { get => _order; set => Set(ref _order, value); }

        public event PropertyChangedEventHandler PropertyChanged;

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(field, value))
            {
                return;
            }
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
