using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Core.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.Settings
{
    /// <summary>
    /// Provides support for binding controls to a <see cref="ISettingsGroup"/>.
    /// </summary>
    public static class SettingsBinder
    {
        #region Public methods

        /// <summary>
        /// Binds a setting to a control.
        /// </summary>
        /// <typeparam name="TSettingValue">The type that represents the setting value.</typeparam>
        /// <param name="control">The <see cref="IBindableComponent"/> to bind.</param>
        /// <param name="propertyName">The name of the <see cref="Binding.PropertyName"/> to bind to.</param>
        /// <param name="settingsGroup">The settings for the control.</param>
        /// <param name="settingId">The identifier of the setting to bind the control to.</param>
        /// <returns><see cref="Binding"/></returns>
        /// <exception cref="ArgumentNullException">Thrown when: <br/>
        /// <pararef="control"/> is <see langword="null"/>;<br/>
        /// <paramref name="propertyName"/> is <see langword="null"/> or empty;<br/>
        /// <paramref name="settingsGroup"/> is <see langword="null"/>;<br/>
        /// <paramref name="settingId"/> is <see langword="null"/> or empty.<br/>
        /// </exception>
        public static Binding DataBindSetting<TSettingValue>(IBindableComponent control, string propertyName, ISettingsGroup settingsGroup, string settingId)
        {
            // Uses OnValidation, so the setting is written only when the control validates, and
            // the default formatter marks the control itself.
            return DataBindSetting<TSettingValue>(control, propertyName, settingsGroup, settingId, DataSourceUpdateMode.OnValidation, new DefaultSettingInheritanceFormatter(control));
        }

        /// <summary>
        /// Binds a setting to a control.
        /// </summary>
        /// <typeparam name="TSettingValue">The type that represents the setting value.</typeparam>
        /// <param name="control">The <see cref="IBindableComponent"/> to bind.</param>
        /// <param name="propertyName">The name of the <see cref="Binding.PropertyName"/> to bind to.</param>
        /// <param name="settingsGroup">The settings for the control.</param>
        /// <param name="settingId">The identifier of the setting to bind the control to.</param>
        /// <param name="formatter">The <see cref="ISettingInheritanceFormatter"/> that will be used to format the control.</param>
        /// <returns><see cref="Binding"/></returns>
        /// <exception cref="ArgumentNullException">Thrown when: <br/>
        /// <pararef="control"/> is <see langword="null"/>;<br/>
        /// <paramref name="propertyName"/> is <see langword="null"/> or empty;<br/>
        /// <paramref name="settingsGroup"/> is <see langword="null"/>;<br/>
        /// <paramref name="settingId"/> is <see langword="null"/> or empty.<br/>
        /// </exception>
        public static Binding DataBindSetting<TSettingValue>(IBindableComponent control, string propertyName, ISettingsGroup settingsGroup, string settingId, ISettingInheritanceFormatter formatter)
        {
            // Same as the default overload, but the caller chooses how inheritance is shown.
            return DataBindSetting<TSettingValue>(control, propertyName, settingsGroup, settingId, DataSourceUpdateMode.OnValidation, formatter);
        }

        /// <summary>
        /// Binds a setting to a control.
        /// </summary>
        /// <typeparam name="TSettingValue">The type that represents the setting value.</typeparam>
        /// <param name="control">The <see cref="IBindableComponent"/> to bind.</param>
        /// <param name="propertyName">The name of the <see cref="Binding.PropertyName"/> to bind to.</param>
        /// <param name="settingsGroup">The settings for the control.</param>
        /// <param name="settingId">The identifier of the setting to bind the control to.</param>
        /// <param name="mode">The value of the <see cref="Binding.DataSourceUpdateMode"/> property.</param>
        /// <returns><see cref="Binding"/></returns>
        /// <exception cref="ArgumentNullException">Thrown when: <br/>
        /// <pararef="control"/> is <see langword="null"/>;<br/>
        /// <paramref name="propertyName"/> is <see langword="null"/> or empty;<br/>
        /// <paramref name="settingsGroup"/> is <see langword="null"/>;<br/>
        /// <paramref name="settingId"/> is <see langword="null"/> or empty.<br/>
        /// </exception>
        public static Binding DataBindSetting<TSettingValue>(IBindableComponent control, string propertyName, ISettingsGroup settingsGroup, string settingId, DataSourceUpdateMode mode)
        {
            // The caller chooses when the setting is written; inheritance is marked on the control
            // itself.
            return DataBindSetting<TSettingValue>(control, propertyName, settingsGroup, settingId, mode, new DefaultSettingInheritanceFormatter(control));
        }

        /// <summary>
        /// Binds a setting to a control.
        /// </summary>
        /// <typeparam name="TSettingValue">The type that represents the setting value.</typeparam>
        /// <param name="control">The <see cref="IBindableComponent"/> to bind.</param>
        /// <param name="propertyName">The name of the <see cref="Binding.PropertyName"/> to bind to.</param>
        /// <param name="settingsGroup">The settings for the control.</param>
        /// <param name="settingId">The identifier of the setting to bind the control to.</param>
        /// <param name="mode">The value of the <see cref="Binding.DataSourceUpdateMode"/> property.</param>
        /// <param name="nullValue">The value that is used in the target when the value of the data source is <see cref="DBNull"/> .</param>
        /// <returns><see cref="Binding"/></returns>
        /// <exception cref="ArgumentNullException">Thrown when: <br/>
        /// <pararef="control"/> is <see langword="null"/>;<br/>
        /// <paramref name="propertyName"/> is <see langword="null"/> or empty;<br/>
        /// <paramref name="settingsGroup"/> is <see langword="null"/>;<br/>
        /// <paramref name="settingId"/> is <see langword="null"/> or empty.<br/>
        /// </exception>
        public static Binding DataBindSetting<TSettingValue>(IBindableComponent control, string propertyName, ISettingsGroup settingsGroup, string settingId, DataSourceUpdateMode mode, object nullValue)
        {
            // A null formatter is never passed here; the default formatter always marks the
            // control.
            return DataBindSetting<TSettingValue>(control, propertyName, settingsGroup, settingId, mode, new DefaultSettingInheritanceFormatter(control), nullValue);
        }

        /// <summary>
        /// Binds a setting to a group of radio button controls.
        /// </summary>
        /// <typeparam name="TSettingValue">The type that represents the setting value.</typeparam>
        /// <param name="radioButtons">Radio buttons to bind.</param>
        /// <param name="values">Values to bind to.</param>
        /// <param name="settingsGroup">The settings group that contains the setting to bind to.</param>
        /// <param name="settingId">The setting to bind to.</param>
        /// <exception cref="ArgumentNullException">Thrown when: <br/>
        ///  <paramref name="radioButtons"/> is <see langword="null"/> or empty.<br />
        ///  <paramref name="values"/> is <see langword="null"/> or empty.<br/>
        ///  <paramref name="settingsGroup"/> is <see langword="null"/>.<br/>
        ///  <paramref name="settingId"/> is <see langword="null"/> or empty.
        /// </exception>
        /// <exception cref="ArgumentException">Thrown when: <br/>
        ///  The <see cref="Control.Parent"/> is <see langword="null"/> on one or more of the radio buttons.<br/>
        ///  The number of radio buttons is not equal to the number of values.
        /// </exception>
        public static Binding DataBindSetting<TSettingValue>(RadioButton[] radioButtons, TSettingValue[] values, ISettingsGroup settingsGroup, string settingId) where TSettingValue : IComparable
        {
            // validate input
            if (radioButtons == null || radioButtons.Length == 0)
            {
                // An empty array is rejected as if it were null, so callers see
                // ArgumentNullException for both cases.
                throw new ArgumentNullException("radioButtons");
            }
            if (values == null || values.Length == 0)
            {
                throw new ArgumentNullException("values");
            }
            // Buttons and values are paired by index, so the two arrays must have the same length.
            if (radioButtons.Length != values.Length)
            {
                throw new ArgumentException("The number of radio buttons and values is not equal.", "values");
            }
            // Only the first button's parent is checked; the others are assumed to share it.
            if (radioButtons[0].Parent == null)
            {
                throw new ArgumentException("The radio buttons must have a parent.");
            }

            // The radio group is wrapped as a single bindable component exposing "Value", so the
            // group binds like one control.
            RadioButtonGroupSettingsBindingSource<TSettingValue> control = new RadioButtonGroupSettingsBindingSource<TSettingValue>(radioButtons, values);
            // The group formatter marks inheritance on every button, not on the wrapper component.
            RadioButtonGroupSettingInheritanceFormatter formatter = new RadioButtonGroupSettingInheritanceFormatter(radioButtons);

            // create data binding
            Binding binding = DataBindSetting<TSettingValue>(control, "Value", settingsGroup, settingId, DataSourceUpdateMode.OnPropertyChanged, formatter);

            // OnPropertyChanged is used so a radio click writes the setting at once instead of
            // waiting for validation.
            return binding;
        }

        /// <summary>
        /// Binds a setting to a control.
        /// </summary>
        /// <typeparam name="TSettingValue">The type that represents the setting value.</typeparam>
        /// <param name="control">The <see cref="IBindableComponent"/> to bind.</param>
        /// <param name="propertyName">The name of the <see cref="Binding.PropertyName"/> to bind to.</param>
        /// <param name="settingsGroup">The settings for the control.</param>
        /// <param name="settingId">The identifier of the setting to bind the control to.</param>
        /// <param name="mode">The value of the <see cref="Binding.DataSourceUpdateMode"/> property.</param>
        /// <param name="formatter">The <see cref="ISettingInheritanceFormatter"/> that will be used to format the control.</param>
        /// <returns><see cref="Binding"/></returns>
        /// <exception cref="ArgumentNullException">Thrown when: <br/>
        /// <pararef="control"/> is <see langword="null"/>;<br/>
        /// <paramref name="propertyName"/> is <see langword="null"/> or empty;<br/>
        /// <paramref name="settingsGroup"/> is <see langword="null"/>;<br/>
        /// <paramref name="settingId"/> is <see langword="null"/> or empty.<br/>
        /// </exception>
        public static Binding DataBindSetting<TSettingValue>(IBindableComponent control, string propertyName, ISettingsGroup settingsGroup, string settingId, DataSourceUpdateMode mode, ISettingInheritanceFormatter formatter)
        {
            // No nullValue is given, so a DBNull source value reaches the control unchanged.
            return DataBindSetting<TSettingValue>(control, propertyName, settingsGroup, settingId, mode, formatter, null);
        }

        /// <summary>
        /// Binds a setting to a control.
        /// </summary>
        /// <typeparam name="TSettingValue">The type that represents the setting value.</typeparam>
        /// <param name="control">The <see cref="IBindableComponent"/> to bind.</param>
        /// <param name="propertyName">The name of the <see cref="Binding.PropertyName"/> to bind to.</param>
        /// <param name="settingsGroup">The settings for the control.</param>
        /// <param name="settingId">The identifier of the setting to bind the control to.</param>
        /// <param name="mode">The value of the <see cref="Binding.DataSourceUpdateMode"/> property.</param>
        /// <param name="formatter">The <see cref="ISettingInheritanceFormatter"/> that will be used to format the control.</param>
        /// <param name="nullValue">The value that is used in the target when the value of the data source is <see cref="DBNull"/> .</param>
        /// <returns><see cref="Binding"/></returns>
        /// <exception cref="ArgumentNullException">Thrown when: <br/>
        /// <pararef="control"/> is <see langword="null"/>;<br/>
        /// <paramref name="propertyName"/> is <see langword="null"/> or empty;<br/>
        /// <paramref name="settingsGroup"/> is <see langword="null"/>;<br/>
        /// <paramref name="settingId"/> is <see langword="null"/> or empty.<br/>
        /// </exception>
        public static Binding DataBindSetting<TSettingValue>(IBindableComponent control, string propertyName, ISettingsGroup settingsGroup, string settingId, DataSourceUpdateMode mode, ISettingInheritanceFormatter formatter, object nullValue)
        {
            // The source subscribes to the settings group in its constructor, so it stays alive as
            // long as the group does.
            SettingBindingSource<TSettingValue> bindingSource = new SettingBindingSource<TSettingValue>(control, propertyName, settingsGroup, settingId, formatter);
            
            // create data binding
            Binding binding = new Binding(propertyName, bindingSource, "Value", false, mode, nullValue);

            // Adding the binding pushes the current setting value into the control.
            control.DataBindings.Add(binding);

            // force an update of the IsInherited property
            bindingSource.UpdateIsInherited(true);

            // The inherited mark is re-applied after the binding is added, so formatting done by
            // the add is overridden by the inheritance formatting.
            return binding;
        }

        /// <summary>
        /// Creates a data binding between a setting and a property.
        /// </summary>
        /// <typeparam name="TSettingValue">The type that represents the setting value.</typeparam>
        /// <param name="control">The <see cref="IBindableComponent"/> to bind.</param>
        /// <param name="propertyName">The name of the <see cref="Binding.PropertyName"/> to bind to.</param>
        /// <param name="settingsGroup">The settings for the control.</param>
        /// <param name="settingId">The identifier of the setting to bind the control to.</param>
        /// <param name="mode">The value of the <see cref="Binding.DataSourceUpdateMode"/> property.</param>
        /// <param name="formatter">The <see cref="ISettingInheritanceFormatter"/> that will be used to format the control.</param>
        /// <param name="nullValue">The value that is used in the target when the value of the data source is <see cref="DBNull"/> .</param>
        /// <returns>The data binding between the setting and the property.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="control"/> is <see langword="null"/>;<br/>
        /// <paramref name="propertyName"/> is <see langword="null"/> or empty;<br/>
        /// <paramref name="settingsGroup"/> is <see langword="null"/>;<br/>
        /// <paramref name="settingId"/> is <see langword="null"/> or empty.
        /// </exception>
        /// <remarks>
        /// Unlike the <see cref="SettingsBinder.DataBindSetting{TSettingValue}(IBindableComponent, string, ISettingsGroup, string, DataSourceUpdateMode, ISettingInheritanceFormatter, object)"/> method this one does not create the data binding
        /// on the control which means that the relationship between the control and the setting cannot be changed in the designer.<br/>
        /// As this does not modify the controls data bindings its intended use is when the setting is required for another purpose than binding to
        /// a control.
        /// </remarks>
        public static Binding CreateSettingBinding<TSettingValue>(IBindableComponent control, string propertyName, ISettingsGroup settingsGroup, string settingId, DataSourceUpdateMode mode, ISettingInheritanceFormatter formatter, object nullValue)
        {
            // The source still subscribes to the group and formats once on creation, even though
            // the binding is never attached to the control.
            SettingBindingSource<TSettingValue> bindingSource = new SettingBindingSource<TSettingValue>(control, propertyName, settingsGroup, settingId, formatter);

            // create data binding
            return new Binding(propertyName, bindingSource, "Value", false, mode, nullValue);
        }

        #endregion

        #region Private classes

        /// <summary>
        /// A binding source that enables binding between a control and a setting.
        /// </summary>
        /// <typeparam name="TSettingValue">The data type that represents the setting value.</typeparam>
        private class SettingBindingSource<TSettingValue> : INotifyPropertyChanged, IEditableObject
        {
            /// <summary>
            /// Adapts one setting of a group to the Binding API: it exposes "Value" and raises
            /// change notification when that setting changes.
            /// </summary>
            private IBindableComponent _control;
            private String _propertyName;
            private ISettingsGroup _settingsGroup;
            private String _settingId;
            /// <summary>
            /// Holds the last inherited state seen, so formatting runs only when the state flips,
            /// unless forced.
            /// </summary>
            private bool _isInherited;
            private ISettingInheritanceFormatter _formatter;

            #region Constructors

            public SettingBindingSource(IBindableComponent control, string propertyName, ISettingsGroup settingsGroup, string settingId, ISettingInheritanceFormatter formatter)
            {
                _control = control;
                _propertyName = propertyName;
                _settingsGroup = settingsGroup;
                _settingId = settingId;
                _formatter = formatter;

                // register for setting changed event
                settingsGroup.PropertyChanged += settingsGroup_PropertyChanged;

                // udpate the IsInherited flag
                UpdateIsInherited(true);
            }

            #endregion

            #region Properties

            /// <summary>
            /// Each get and set looks the setting up again by id, so the source never caches a
            /// stale value.
            /// </summary>
            public TSettingValue Value
            {
                get
                {
                    return _settingsGroup.GetSetting<TSettingValue>(_settingId).Value;
                }
                set
                {
                    _settingsGroup.GetSetting<TSettingValue>(_settingId).Value = value;
                }
            }

            #endregion

            #region INotifyPropertyChanged

            public event PropertyChangedEventHandler PropertyChanged;

            #endregion

            #region Private methods

            /// <summary>
            /// The group raises PropertyChanged for every setting; only events whose name equals
            /// this setting id are forwarded.
            /// </summary>
            private void settingsGroup_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // if this is the setting we are indexing notify subscribers
                if (e.PropertyName == _settingId)
                {
                    // With no subscribers the inherited mark is not refreshed either; it catches
                    // up on the next forced update.
                    if (PropertyChanged != null)
                    {
                        // The mark is refreshed before "Value" is raised, so handlers of the event
                        // see the control already formatted.
                        UpdateIsInherited(false);

                        PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                    }
                }
            }

            /// <summary>
            /// A force of true formats even when the inherited state has not changed, as on
            /// creation and after binding.
            /// </summary>
            public void UpdateIsInherited(bool force)
            {
                // do nothing if formatter is null
                if (_formatter != null)
                {
                    Setting<TSettingValue> setting = _settingsGroup.GetSetting<TSettingValue>(_settingId);

                    bool prevIsInherited = _isInherited;
                    _isInherited = setting.Inherited;

                    // In on-setting-changed mode, formatting runs on every update, because the value
                    // as well as inheritance decides the mark.
                    if ((prevIsInherited != _isInherited) || force || _formatter.Mode == SettingInheritanceFormatMode.OnSettingChanged)
                    {
                        _formatter.Format(_control, _propertyName, _settingsGroup, _settingId, _isInherited);
                    }
                }
            }
            #endregion

            #region IEditableObject

            /// <summary>
            /// Begins an edit on the whole group, not only this setting.
            /// </summary>
            public void BeginEdit()
            {
                _settingsGroup.BeginEdit();
            }

            /// <summary>
            /// CancelEdit and EndEdit do nothing; the group's edit is never ended from here.
            /// </summary>
            public void CancelEdit()
            {
            }

            public void EndEdit()
            {
            }


            #endregion

        }

        #endregion
    }
}
