/*
 * Holds one editable text entry with a validity flag that starts true and is set by the owning
 * list. Equality follows Text, so lists of these compare by content.
 */
using Garletor.Desktop.Platform.MVVM;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Fields.ViewModels
{
    /// <summary>
    /// Editable text View Model for the Editable List View Model
    /// </summary>
    public class EditableTextViewModel : ViewModelBase
    {
        #region Constructors

        public EditableTextViewModel(string text = null)
        {
            Text = text;

            IsValid = true;
        }

        #endregion

        #region Properties

        public string Text
        {
            get => Get(() => Text);
            set => Set(() => Text, value);
        }

        public bool IsValid
        {
            get => Get(() => IsValid);
            set => Set(() => IsValid, value);
        }

        #endregion

        #region Methods

        public override bool Equals(object obj)
        {
            if (obj is string objString)
            {
                // Comparison with a string or another entry is ordinal and case-sensitive; any
                // other object falls back to reference equality.
                return objString.Equals(Text);
            }
            else if (obj is EditableTextViewModel target)
            {
                return target.Text == Text;
            }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // The hash follows Text to stay consistent with Equals; null text hashes to 0.
            return Text?.GetHashCode() ?? 0;
        }

        #endregion
    }
}
