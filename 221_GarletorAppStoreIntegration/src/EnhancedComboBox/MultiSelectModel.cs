/*
 * Base class for items the combo box can select. It carries an Id, defaulting to -1, and an
 * IsSelected flag that raises IsSelectedChanged only when the value actually changes.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace EnhancedComboBox
{
    public abstract class MultiSelectModel
    {
        public event EventHandler IsSelectedChanged;

        public int Id { get; set; } = -1;

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value) return;

                _isSelected = value;
                OnIsSelectedChanged();
            }
        }

        /// <summary>
        /// An override that skips the base call stops IsSelectedChanged from being raised.
        /// </summary>
        [SuppressMessage("Minor Code Smell", "S3427:Method overloads with default parameter values should not overlap", Justification = "Future development")]
        protected virtual void OnIsSelectedChanged()
        {
            IsSelectedChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
