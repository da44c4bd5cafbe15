/*
 * Wraps a keyboard-shortcut editing control as a settings page. The constructor builds the control
 * once, and each page operation (reset, validate, save, sort, add action) is passed straight to
 * it. Dispose releases the control and clears the field, so page operations belong before
 * disposal.
 */
using System;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
    public class KeyboardShortcutsGeneralSettingsPage : AbstractSettingsPage
    {
        internal KeyboardShortcutSettingsPageControl _control;
        
        public KeyboardShortcutsGeneralSettingsPage(string shortcutsName, ActionInfoCollection allActions,
            IActionService actionService, IMessageService messageService)
        {
            _control = new KeyboardShortcutSettingsPageControl(shortcutsName, allActions, actionService, messageService);
        }

        public void AddAction(IActionInfo actionInfo)
        {
            _control.SetAction(actionInfo);
        }

        public override object GetControl()
        {
            return _control;
        }

        public override void ResetToDefaults()
        {
            _control.ResetShortcuts();
        }

        public override bool ValidateInput()
        {
            // Base validation runs first, and because of && the control is asked only when the
            // base check passes.
            return base.ValidateInput() && _control.ValidateInput();
        }

        public override void Save()
        {
            _control.SaveChangedActions();
        }

        public void SortActions()
        {
            _control.SortActions();
        }

        #region IDisposable Support

        public override void Dispose()
        {
            // The null check and the reset to null make a second Dispose call do nothing.
            if (_control != null)
            {
                _control.Dispose();
                _control = null;
            }
        }

        #endregion
    }
}
