/*
 * Final page of the file type configuration wizard. It shows a finalize control created on first
 * request, does nothing when shown, always lets the wizard move on, and disposes the control when
 * released.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public class WizardPageFinalize : AbstractInternalWizardPage<WizardFileTypeConfigurerData>
    {
        private WizardFinalizeControl _control;

        public override IWizardControl GetControl()
        {
            // Created lazily and reused until Dispose clears the field.
            return _control ?? (_control = new WizardFinalizeControl());
        }

        public override void OnShow(bool first, bool back)
        {
        }

        public override bool OnNext()
        {
            return true;
        }

        public override void Dispose()
        {
            if (_control != null)
            {
                _control.Dispose();
                _control = null;
            }
        }
    }
}
