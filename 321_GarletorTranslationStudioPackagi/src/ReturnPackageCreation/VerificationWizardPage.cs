/*
 * Wizard page for creating a return package that hosts a VerificationWizardPageControl bound to
 * the wizard's shared data. The control is built in OnInit, so GetControl returns null before
 * initialization.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
    public class VerificationWizardPage : AbstractInternalWizardPage<ICreateReturnPackageWizardData>
    {
        private VerificationWizardPageControl _control;

        public VerificationWizardPage()
        {
            
        }

        protected override void OnInit(IWizardPageSite<ICreateReturnPackageWizardData> site)
        {
            _control = new VerificationWizardPageControl
            {
                Data = Site.Data
            };
        }

        public override IWizardControl GetControl()
        {
            return _control;
        }

        /// <summary>
        /// Always allows moving to the next page; this page adds no check of its own.
        /// </summary>
        public override bool OnNext()
        {
            return true;
        }

        public override void OnShow(bool first, bool back)
        {
        }

        public override void Dispose()
        {
            // Guards the case where the page is disposed before OnInit created the control.
            if (_control != null)
            {
                _control.Dispose();
            }
        }
    }
}
