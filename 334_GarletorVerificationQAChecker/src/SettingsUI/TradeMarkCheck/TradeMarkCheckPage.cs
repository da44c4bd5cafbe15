/*
 * Presents the trademark check settings by hosting a TrademarkCheck control inside a
 * TrademarkCheckView, whose view model only carries the enabled state and the disabled message.
 * Setting values live in a TrademarkSettings object filled from the bundle in DataSource.
 * SetControlValues copies them onto the control, and SaveValues copies the control's three values
 * back and writes the bundle. GetControl builds everything once and subscribes to the aggregator's
 * save and refresh events, which call Save and Refresh. Save, ValidateInput and OnDeactivate rely
 * on the control that GetControl creates.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Themes;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.Events;
using Garletor.Verification.QAChecker.Settings;
using System;
using System.Reactive.Linq;

namespace Garletor.Verification.QAChecker.SettingsUI.TradeMarkCheck
{
    /// <summary>
    /// Settings UI for the trademark check settings
    /// </summary>
    [GlobalVerifierSettingsPage(
        Id = "Trademark Settings for QAChecker ID",
        Name = "TradeMarkCheckPage_Name",
        Description = "TradeMarkCheckPage_Description")]
    class TradeMarkCheckPage : AbstractSettingsPage, IHelpTopic, IProjectAware
    {
        private TrademarkCheck _control;
        private readonly IVerificationSettingsPageStrategy _verificationStrategy;
        private readonly IEventAggregator _eventAggregator;
        private TrademarkCheckView _view;
        private IDisposable _saveSettingsEventListener;
        private IDisposable _refreshSettinsEventListener;

        public TradeMarkCheckPage(
            IVerificationSettingsPageStrategy verificationStrategy,
            IEventAggregator eventAggregator)
        {
            _verificationStrategy = verificationStrategy;
            _eventAggregator = eventAggregator;
            // Gives the property an instance before GetControl runs; GetControl replaces it with a
            // fresh one filled from the bundle.
            SettingsForTrademark = new TrademarkSettings();
        }

        /// <summary>
        /// Gets the help topic to associate with the current page.
        /// </summary>
        public string HelpTopic => HelpID_Desktop.QA_Checker_Trademark_Check;

        /// <summary>
        /// Gets or sets the project that is active (can be null).
        /// </summary>
        public IProject Project { get; set; }

        internal TrademarkSettings SettingsForTrademark { get; set; }

        public override void OnDeactivate()
        {
            SaveValues();
        }

        private void SaveValues()
        {
            // The symbols, the check flag and the severity are read from the control into the
            // settings object before it is written to the bundle.
            SettingsForTrademark.TrademarksSymbols = _control.TrademarksSymbols;
            SettingsForTrademark.CheckTrademarks = _control.CheckTrademarks;
            SettingsForTrademark.CheckTradeMarksSeverity = _control.SeverityCheckTradeMarks;

            SettingsForTrademark.SaveToSettingsBundle((ISettingsBundle)DataSource);
        }

        public override void OnActivate()
        {
            SetControlValues();
        }

        private void SetControlValues()
        {
            // Does nothing until GetControl has created the control, so OnActivate, Refresh or
            // ResetToDefaults before that only change the settings object.
            if (_control != null)
            {
                _control.TrademarksSymbols = SettingsForTrademark.TrademarksSymbols;
                _control.CheckTrademarks = SettingsForTrademark.CheckTrademarks;
                _control.SeverityCheckTradeMarks = SettingsForTrademark.CheckTradeMarksSeverity;
            }
        }

        public override object GetControl()
        {
            if (_view == null)
            {
                // init winforms control
                _control = new TrademarkCheck();

                var viewModel = new TrademarkCheckViewModel(
                    _verificationStrategy,
                    Project);

                var view = new TrademarkCheckView
                    {
                        DataContext = viewModel
                    };

                // The control becomes the child of the view's Host element, so the view returned
                // to the caller shows it.
                view.Host.Child = _control;
                // check Drarovex Studio theme and set correct Windows Forms colors
                _control.SetUiModeForProject(Project);
                SettingsForTrademark = new TrademarkSettings();
                _view = view;
                // Loading happens after the control exists so that SetControlValues on the next
                // line can copy the values into it.
                SettingsForTrademark.PopulateFromSettingsBundle((ISettingsBundle)DataSource);
                SetControlValues();

                _saveSettingsEventListener = _eventAggregator.GetEvent<SaveQACheckerSettings>()
                    .Subscribe(e =>
                    {
                        Save();
                    });

                _refreshSettinsEventListener = _eventAggregator.GetEvent<QACheckerSettingsRefresh>()
                    .Subscribe(e =>
                    {
                        Refresh();
                    });

                // always set control colors according to the current theme
                _eventAggregator.Publish(new WinFormControlThemeEvent(_control));
            }

            return _view;
        }

        public override void ResetToDefaults()
        {
            // don't reset when project is in read-only mode
            if (Project?.IsLCProject != true)
            {
                // Reached with no project as well, since a null Project makes the comparison true;
                // only an IsLCProject value of true skips the reset.
                SettingsForTrademark.ResetToDefaults();
                SetControlValues();
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            SettingsForTrademark.PopulateFromSettingsBundle((ISettingsBundle)DataSource);
            SetControlValues();
        }

        public override bool ValidateInput()
        {
            // Runs the control's Windows Forms validation of its child controls; that result alone
            // decides whether the input is accepted.
            return _control.ValidateChildren();
        }

        public override void Save()
        {
            SaveValues();
        }

        public override void AfterSave()
        {
        }

        public override void Cancel()
        {
            // Reloads the settings object from the bundle, dropping values not yet saved; the
            // control keeps showing them until SetControlValues runs again, for example on
            // OnActivate.
            SettingsForTrademark.PopulateFromSettingsBundle((ISettingsBundle)DataSource);
        }

        public override void Dispose()
        {
            // Besides the subscriptions, the hosted control is disposed here too, and both fields
            // are cleared so that a later GetControl builds a new view.
            if (_control != null)
            {
                _saveSettingsEventListener.Dispose();
                _refreshSettinsEventListener.Dispose();
                _control.Dispose();
                _control = null;
                _view = null;
            }
        }
    }
}
