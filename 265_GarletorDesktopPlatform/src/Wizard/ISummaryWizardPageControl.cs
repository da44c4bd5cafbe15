/*
 * Disposable wizard page that loads summary text and exposes its wizard control.
 */
using System;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.Desktop.Platform.Wizard
{
    public interface ISummaryWizardPageControl : IDisposable
    {
       
        void LoadSummary(string summaryText);

       
        IWizardControl Control { get; }
    }
}
