#region Using directives
using Garletor.MultiTerm.Desktop.Platform;
#endregion

namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
    /// <summary>
    /// Class to derive from when creating a page in a <see cref="IWizard{TWizardData}"/> 
    /// that can be used on any wizard.
    /// <p><strong>Can be used on any wizard</strong></p>
    /// </summary>
    /// <typeparam name="TWizardData"></typeparam>
    /// <see cref="AbstractJobInternalWizardPage{TWizardData}"/>
    /// <see cref="AbstractFinalWizardPage{TWizardData}"/>
    public abstract class AbstractInternalWizardPage<TWizardData> : AbstractWizardPage<TWizardData>
        where TWizardData : IWizardData
    {
        /// <summary>
        /// Creates an instance
        /// </summary>
        protected AbstractInternalWizardPage()
        {
        }

        /// <summary>
        /// Called when the use has pressed the <i>Finish</i> button.
        /// Handled the same way as the <i>Next</i> button.
        /// </summary>
        /// <returns>False to prevent anymore action.</returns>
        public override bool OnFinish()
        {
            // Finish runs the same logic as Next, so a derived page only needs to override OnNext,
            // and its result also decides whether Finish goes ahead.
            return OnNext();
        }
    }
}
