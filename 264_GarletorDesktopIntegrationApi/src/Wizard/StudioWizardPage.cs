using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Garletor.Desktop.IntegrationApi.Internal.Adaptors;

namespace Garletor.Desktop.IntegrationApi.Wizard
{
    /// <summary>
    ///     Base class for implementations of IstudioWizardPage
    /// </summary>
    public abstract class StudioWizardPage : IStudioWizardPage
    {
        /// <summary>
        ///     Get a GUID identifying this page.
        /// </summary>
        public abstract string Id { get; }

        /// <summary>
        ///     Get a title for this page.
        /// </summary>
        public abstract string Title { get; }

        /// <summary>
        ///     Get a description for this page.
        /// </summary>
        public abstract string Description { get; }

        /// <summary>
        ///     Get an 32x32 icon for this page.
        /// </summary>
        public abstract Icon Icon { get; }

        /// <summary>
        ///     Show this page if it is available.
        /// </summary>
        public virtual bool IsAvailable
        {
            // By default every page is shown; override to hide a page based on state.
            get { return true; }
        }

        /// <summary>
        ///     The type of the presentation view for this page
        /// </summary>
        public abstract Type ViewType { get; }

        /// <summary>
        ///     The view model for this wizard page.
        /// </summary>
        public abstract INotifyPropertyChanged ViewModel { get; }

        /// <summary>
        ///     The shared data dictionary
        /// </summary>
        public IDictionary<string, object> Data { get; private set; }

        /// <summary>
        ///     Called asynchronously just before the wizard is about to show the page.
        /// </summary>
        public virtual void OnShow()
        {
            // default do nothing.
        }

        /// <summary>
        ///     Called before the wizard is about to show the page, to is available but before the UI is being set to visible.
        /// </summary>
        /// <param name="sharedData">Shared data dictionary.</param>
        public virtual void SetSharedData(IDictionary<string, object> sharedData)
        {
            // Data stays null until the wizard calls this, so pages must not read it in their
            // constructor. Overrides must call the base method or Data is never set.
            Data = sharedData;
        }

        /// <summary>
        ///     Called when the user clicks on the Wizard's 'Next' button.
        ///     If this method returns false, the Wizard will stay on the current page.
        /// </summary>
        public virtual bool Submit()
        {
            // Returning true by default means the wizard always moves on unless a page overrides
            // this.
            return true;
        }

        /// <summary>
        ///     Called when the user clicks on the Wizard's 'Help' button
        /// </summary>
        public abstract void ShowHelp();

        /// <summary>
        /// Each call wraps the page in a new adapter, so callers should not rely on getting back
        /// the same instance.
        /// </summary>
        internal Platform.Wizard.ICustomWizardPage ToInternal()
        {
            return new StudioWizardPageAdapter(this);
        }
    }
}
