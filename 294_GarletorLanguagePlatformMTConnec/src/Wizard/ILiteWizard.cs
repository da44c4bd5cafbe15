/*
 * Declares the contracts between a wizard, the form hosting it and its pages. The host form
 * exposes button states, the finish button text and closing with a dialog result. Each page
 * supplies its control, flags for the buttons it allows, and callbacks for show, next, back,
 * finish and init with typed wizard data.
 */
using System.Windows.Forms;

namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity.Wizard
{
    public interface ILiteWizardHostForm
    {
        bool NextButtonEnabled { get; set; }
        bool CancelButtonEnabled { get; set; }
        bool BackButtonEnabled { get; set; }
        bool FinishButtonEnabled { get; set; }
        string FinishButtonText { get; set; }
        void Close(DialogResult result);
    }

    public interface ILiteWizardPageControl
    {        
        void Init();    
    }

    public interface ILiteWizardPage<TWizardData>
    {
        Control GetControl();
        /// <summary>
        /// Settable, so a page can be given its wizard after the page is created.
        /// </summary>
        IWizard Wizard { get; set; }
        void Dispose();
        bool CanFinish { get; set; }
        bool CanNext { get; set; }
        bool CanBack { get; set; }
        bool CanCancel { get; set; }
        bool CloseOnly { get; set; }
        void OnShow(bool first, bool back);
        bool OnNext();
        bool OnFinish();
        bool OnBack();
        void OnInit(TWizardData data);        
    }

    public interface IWizard
    {
        string Title { get; set; }
        void Next();
        void Back();
        bool FinishClose();
        void Cancel();
        void UpdateButtons();
    }
}
