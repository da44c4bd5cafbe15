using System;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// Names the category of intellisense preferences (by its id) in which a preference changed.
    /// </summary>
    public class IntellisensePreferenceChangeEventArgs : EventArgs
    {
        public IntellisensePreferenceChangeEventArgs(string categoryId)
        {
            CategoryId = categoryId;
        }

        public string CategoryId { get; }
    }
}
