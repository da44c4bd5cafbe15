/*
 * Keeps a list of wizards tied to a host control and forwards each wizard's Finished or Canceled
 * event to the registry's own WizardFinished or WizardCanceled event, then drops that wizard from
 * the list. Registering subscribes to both wizard events and unregistering removes those
 * subscriptions, so a wizard is tracked until it ends. When the host control is disposed, every
 * remaining wizard is unregistered.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Wizard;


namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public class WizardRegistry<TWizardData, TWizard> 
        where TWizardData: IWizardData
        where TWizard: IWizard<TWizardData>
    {
        private readonly Control _control;
        private readonly IList<TWizard> _wizards;

        public event EventHandler WizardFinished;
        public event EventHandler WizardCanceled;

        public WizardRegistry(Control control)
        {
            _control = control;
            _control.Disposed += _control_Disposed;
            _wizards = new List<TWizard>();
        }
        public void RegisterWizard(TWizard wizard)
        {
            wizard.Finished += wizard_Finished;
            wizard.Canceled += wizard_Canceled;
            _wizards.Add(wizard);
        }

        public void UnregisterWizard(TWizard wizard)
        {
            wizard.Finished -= wizard_Finished;
            wizard.Canceled -= wizard_Canceled;
            _wizards.Remove(wizard);
        }

        private void wizard_Finished(object sender, EventArgs eventArgs)
        {
            // Once the host control is disposed, nothing is forwarded and this handler leaves the
            // list alone.
            if (_control.IsDisposed)
            {
                return;
            }

            if (WizardFinished != null)
            {
                WizardFinished(sender, eventArgs);
            }

            // The sender has to be the wizard itself; it is unregistered only after subscribers
            // have run.
            var wizard = (TWizard)sender;
            UnregisterWizard(wizard);
        }

        private void wizard_Canceled(object sender, EventArgs eventArgs)
        {
            if (_control.IsDisposed)
            {
                return;
            }

            if (WizardCanceled != null)
            {
                WizardCanceled(sender, eventArgs);
            }
            var wizard = (TWizard)sender;
            UnregisterWizard(wizard);
        }

        private void _control_Disposed(object sender, EventArgs eventArgs)
        {
            UnregisterAllWizards();
        }

        public void UnregisterAllWizards()
        {
            // Walks backwards because UnregisterWizard removes from this same list; with three
            // wizards, indexes 2, 1 and 0 each stay valid as items are removed.
            for (int i = _wizards.Count - 1; i >= 0; i--)
            {
                var wizard = _wizards[i];
                UnregisterWizard(wizard);
            }
        }

        public IList<TWizard> RegisteredWizards
        {
            // Returns the live list rather than a copy.
            get { return _wizards; }
        }
    }
}
