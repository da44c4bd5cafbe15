/*
 * Base for wizard pages that holds the shared wizard data and the button flags LiteAbstractWizard
 * reads when it enables buttons. Subclasses supply the control and the show, next and finish
 * handlers.
 */
using System.Windows.Forms;

namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity.Wizard
{
    public abstract class LiteWizardPage<TWizardData, TControl> : ILiteWizardPage<TWizardData>
    {
        private bool _initialised;

        public Control Control { get; private set; }

        public abstract Control GetControl();


        public TWizardData WizardData { get; protected set; }

        public abstract void Dispose();

        internal LiteWizardPage()
        {
            // Back, Cancel and Next start enabled, while CanFinish and CloseOnly start false.
            CanBack = CanCancel = CanNext = true;
        }

        /// <summary>
        /// Called on every visit, but only the first call stores data, so later calls keep the
        /// first object.
        /// </summary>
        public void OnInit(TWizardData data)
        {
            if (!_initialised)
            {

                WizardData = data;
                _initialised = true;
            }
        }

        public abstract void OnShow(bool first, bool back);

        public abstract bool OnNext();

        /// <summary>
        /// By default Back is always allowed.
        /// </summary>
        public virtual bool OnBack()
        {
            return true;
        }

        public abstract bool OnFinish();

        public bool CanFinish { get; set; }

        public bool CanNext { get; set; }

        public bool CanBack { get; set; }

        public bool CanCancel { get; set; }

        public bool CloseOnly { get; set; }
        public void UpdateButtons()
        {
            
        }

        /// <summary>
        /// Set by LiteAbstractWizard.AddWizardPage.
        /// </summary>
        public IWizard Wizard { get; set; }
    }
}
