/*
 * Presents a group of radio buttons as one bindable Value by matching the checked button's
 * position to the same position in a values array. The constructor checks the first button and
 * hooks every button's CheckedChanged. When a button becomes checked, PropertyChanged is raised
 * for "Value" so data binding reads the new value. Setting Value checks the button whose value
 * compares equal to it.
 */
using System;
using System.Reactive;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    /// <summary>
    /// Utility class to bind a radiobutton group representing the available options for a specific setting to the setting. 
    /// </summary>
    /// <typeparam name="TSettingValue"></typeparam>
    internal class RadioButtonGroupSettingsBindingSource<TSettingValue> : IBindableComponent, System.ComponentModel.INotifyPropertyChanged where TSettingValue : IComparable
    {
        /// <summary>
        /// Values are matched to buttons by position, so _values[i] is the value of
        /// _radiobutton[i].
        /// </summary>
        private TSettingValue[] _values;
        private RadioButton[] _radiobutton;
        private BindingContext _bindingContext;
        private ControlBindingsCollection _bindingsCollection;

        public RadioButtonGroupSettingsBindingSource(RadioButton[] radioButtons, TSettingValue[] values)
        {
            _values = values;
            _radiobutton = radioButtons;

            //default is first enlisted value (e.g. setting is empty and value is set with default)
            _radiobutton[0].Checked = true;

            // The handlers are attached only after the first button is checked, so that default
            // selection raises no PropertyChanged.
            foreach (RadioButton rb in _radiobutton)
            {
                rb.CheckedChanged += new EventHandler(RadioButtonGroupSettingInheritanceFormatter_CheckedChanged);
            }
        }

        public TSettingValue Value
        {
            get
            {
                // Position of the first checked button, or -1 when none is checked, which falls
                // through to the first value.
                int checkedIndex = Array.FindIndex(_radiobutton, rb => rb.Checked);

                if (checkedIndex != -1)
                {
                    return _values[checkedIndex];
                }

                //we return the default value
                return _values[0];
            }

            set
            {
                TSettingValue newVal = value;

                // If the value already equals the current one, nothing is checked again. Example:
                // values {A, B, C} with B checked, setting C checks button 2. A value found
                // nowhere in _values leaves the selection as it is.
                if (newVal.CompareTo(Value) != 0)
                {
                    int matchingIndex = Array.FindIndex(_values, vl => vl.CompareTo(newVal) == 0);

                    if (matchingIndex != -1)
                    {
                        _radiobutton[matchingIndex].Checked = true;
                    }
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private void RadioButtonGroupSettingInheritanceFormatter_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            // CheckedChanged fires on both the button losing the check and the one gaining it, so
            // only the newly checked button notifies.
            if (rb.Checked)
                OnPropertyChanged("Value");
        }

        #region IBindableComponent Members

        public BindingContext BindingContext
        {
            get
            {
                if (_bindingContext == null)
                {
                    _bindingContext = new BindingContext();
                }

                return _bindingContext;
            }
            set
            {
                _bindingContext = value;
            }
        }

        public ControlBindingsCollection DataBindings
        {
            get
            {
                if (_bindingsCollection == null)
                {
                    _bindingsCollection = new ControlBindingsCollection(this);
                }

                return _bindingsCollection;
            }
        }

        #endregion

        #region IComponent Members

        public event EventHandler Disposed
        {
            // Subscriptions are ignored and Disposed is never raised.
            add { }
            remove { }
        }

        public System.ComponentModel.ISite Site { get; set; }

        public void Dispose()
        {
            //do nothing
        }

        #endregion
    }
}
