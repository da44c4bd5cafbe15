/*
 * Keeps validation messages per property name for WPF's INotifyDataErrorInfo binding. Derived view
 * models call SetErrors or RemoveErrors to change the store, and each recomputes HasErrors.
 * Neither raises ErrorsChanged, so a caller must follow them with RaiseErrorsChanged or bound
 * controls keep showing the old errors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.ViewModel
{
    public class ViewModelValidationBase : BindableBase, INotifyDataErrorInfo
    {
        private readonly Dictionary<string, ICollection<string>> _validationErrors = new Dictionary<string, ICollection<string>>();
        private bool _hasErrors;

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        public bool HasErrors { get { return _hasErrors; } private set { SetField(ref _hasErrors, value, "HasErrors"); } }

        public IEnumerable GetErrors(string propertyName)
        {
            // A null or empty name, or a name with no entry, yields null rather than an empty
            // collection.
            if (String.IsNullOrEmpty(propertyName) || !_validationErrors.ContainsKey(propertyName)) return null;

            return _validationErrors[propertyName];
        }

        protected void SetErrors(string propertyName, ICollection<string> errorMessages)
        {
            if (String.IsNullOrEmpty(propertyName)) return;

            _validationErrors[propertyName] = errorMessages;
            // HasErrors stays true while any key exists, even one whose stored collection is
            // empty; only RemoveErrors takes a key out.
            HasErrors = _validationErrors.Any();
        }

        protected void RemoveErrors(string propertyName)
        {
            if (String.IsNullOrEmpty(propertyName)) return;

            if (_validationErrors.ContainsKey(propertyName))
                _validationErrors.Remove(propertyName);

            HasErrors = _validationErrors.Any();
        }

        protected void RaiseErrorsChanged(string propertyName)
        {
            var handler = ErrorsChanged;

            if (handler != null)
                handler(this, new DataErrorsChangedEventArgs(propertyName));
        }
    }
}
