#region Using directives
using System;
using Garletor.MultiTerm.Desktop.Platform;
#endregion

namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
    /// <summary>
    /// Base class to derive from when creating a final page for use in a <see cref="IWizard{TWizardData}"/>.
    /// </summary>
    /// <typeparam name="TWizardData">The data bag type</typeparam>
    /// <see cref="AbstractWizardPage{TWizardData}"/>
    public abstract class AbstractFinalWizardPage<TWizardData> : AbstractWizardPage<TWizardData>
        where TWizardData : IWizardData
    {
        /// <summary>
        /// Creates an instance
        /// </summary>
        protected AbstractFinalWizardPage()
        {
        }

        /// <summary>
        /// Called when the user has pressed the next button.
        /// Always throws, as there is no page after a final page.
        /// </summary>
        /// <returns></returns>
        public override bool OnNext()
        {
            // A Next request that reaches a final page becomes an exception here rather than being
            // quietly ignored.
            throw new InvalidOperationException("Cannot go next on a final wizard page.");
        }

        /// <summary>
        /// Gets/sets whether the <i>Next</i> button should be enabled or not. Returns false always.
        /// </summary>
        public override bool CanNext
        {
            // The getter ignores the stored value, so Next stays disabled whatever the base class
            // or a derived page assigns.
            get
            {
                return false;
            }
            set
            {
                // Assignments are still passed to the base, so the stored state stays in step even
                // though it is never read back here.
                base.CanNext = value;
            }
        }
    }
}
