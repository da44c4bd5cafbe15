/*
 * A base view model that stores validation messages for each property name and reports them
 * through INotifyDataErrorInfo. Derived classes call SetErrors or RemoveErrors to change the
 * stored messages, and both also update HasErrors. Neither raises ErrorsChanged itself, so callers
 * must follow them with RaiseErrorsChanged for bound views to call GetErrors again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.BestMatchServiceStudioIntegration.Common.UI.Utils;

public class ViewModelValidationBase : ObservableObject, INotifyDataErrorInfo
{
    private readonly Dictionary<string, ICollection<string>> _validationErrors = new Dictionary<string, ICollection<string>>();

    public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

    bool _hasErrors;

    public bool HasErrors
    {
        get => _hasErrors;
        private set => SetProperty(ref _hasErrors, value);
    }

    public IEnumerable GetErrors(string propertyName)
    {
        // A null or empty name, or a property with no entry, returns null rather than an empty
        // sequence.
        return string.IsNullOrEmpty(propertyName) || !_validationErrors.ContainsKey(propertyName)
            ? null
            : _validationErrors[propertyName];
    }

    protected void SetErrors(string propertyName, ICollection<string> errorMessages)
    {
        if (string.IsNullOrEmpty(propertyName))
        {
            return;
        }

        _validationErrors[propertyName] = errorMessages;
        // HasErrors counts entries, not messages, so storing an empty collection for a property
        // still makes it true.
        HasErrors = _validationErrors.Any();
    }

    protected void RemoveErrors(string propertyName)
    {
        if (string.IsNullOrEmpty(propertyName))
        {
            return;
        }

        if (_validationErrors.ContainsKey(propertyName))
        {
            _validationErrors.Remove(propertyName);
            HasErrors = _validationErrors.Any();
        }
    }

    protected void RaiseErrorsChanged(string propertyName)
    {
        ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
    }
}
