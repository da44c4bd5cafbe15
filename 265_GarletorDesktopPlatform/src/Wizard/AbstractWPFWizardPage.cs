using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Wizard
{
	/// <summary>
	/// Represents a wizard page hosting a view backed by a view model.
	/// </summary>
	/// <typeparam name="TWizardData">The type of data passed to the wizard (IWizardData parameter).</typeparam>
	public abstract class AbstractWPFWizardPage<TWizardData> : AbstractInternalWizardPage<TWizardData> where TWizardData : IWizardData
	{
	    private IWizardControl _view;

	    /// <summary>
	    /// Gets the view model.
	    /// </summary>
	    /// <value>
	    /// The view model.
	    /// </value>
	    public IWizardPageViewModel ViewModel { get; private set; }

	    /// <summary>
	    /// Called when the wizard page is being shown.
	    /// </summary>
	    /// <param name="first">True if this is the first time the page is being displayed, false otherwise.</param>
	    /// <param name="back">True if the wizard was moved backwards to this page, false if it was moved forwards, or if this is the first page.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
	    public abstract override void OnShow(bool first, bool back);

	    /// <summary>
	    /// Builds the view model for this page.
	    /// </summary>
		/// <returns>A page view model.</returns>
	    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
	    protected abstract IWizardPageViewModel BuildViewModel(IWizardPageSite<TWizardData> site);

		/// <summary>
		/// Called when the wizard is cancelled.
		/// </summary>
		/// <returns>
		/// False if the user cancelled the action, true if the page is ok with being closed.
		/// </returns>
		public override bool OnCancel()
		{
		    // The question is asked before the base check, so answering No stops the cancel
		    // without consulting the base class.
		    return Site.Wizard.MessageService.AskYesNoQuestion(StringResources.ProjectWizard_ConfirmCancel) == Buttons.YES && base.OnCancel();
		}

		/// <summary>
		/// Returns the control containing the wizard page user interface.
		/// </summary>
		/// <returns>
		/// A wizard page user interface.
		/// </returns>
		public override IWizardControl GetControl()
		{
			return _view;
		}

	    /// <summary>
		/// Called when the user clicks the "Next" button, or "Finish" in a wizard which has no ComplexFinalPage.
		/// </summary>
		/// <returns>
		/// False if the user cancelled the action, true if page move should proceed.
		/// </returns>
		public override bool OnNext()
		{
		    // Save runs only after validation succeeds, so invalid input is never written back and
		    // the page stays put.
		    if (ViewModel.Validate())
		    {
		        ViewModel.Save();
                return true;
		    }

		    return false;
		}

		/// <summary>
		/// Called when the "Finish" button is clicked.
		/// </summary>
		/// <returns>
		/// False if the user cancelled the action, true if the page is ok with being closed.
		/// </returns>
		public override bool OnFinish()
		{
            return base.OnFinish();
		}

		/// <summary>
		/// Frees resources held by the page.
		/// </summary>
		public override void Dispose()
		{
			// ViewModel is set in OnInit and the view in SetControl; disposing before both have
			// happened throws.
			ViewModel.Dispose();
			_view.Dispose();
		}

		/// <summary>
		/// Sets the wizard control.
		/// </summary>
		/// <param name="view">The view.</param>
		protected virtual void SetControl(IWizardControl view) 
		{
		    _view = view;
		}

        /// <summary>
        /// Fires after the page is loaded, use the page's load method to create the ViewModel with the
        /// necessary data. It does a clear errors as there is a chance the view model was validated
        /// at a different point.
        /// </summary>
        protected virtual void ViewLoaded()
        {
            // Load may validate while populating the model, so errors are cleared afterwards to
            // open the page without error marks.
            ViewModel.Load();

            ViewModel.ClearErrors();
        }

		/// <summary>
		/// Called when there is a valid Wizard Page Site.
		/// Used for building <see cref="ViewModel"/>.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
		protected override void OnInit(IWizardPageSite<TWizardData> site)
		{
			base.OnInit(site);

		    // The view model is built only after base.OnInit so BuildViewModel can rely on the
		    // site state the base sets up.
		    ViewModel = BuildViewModel(site);

		    // Finish starts disabled; subclasses must enable it when the page is complete.
		    CanFinish = false;

		    // Clears any errors raised while the view model was being built.
		    ViewModel.ClearErrors();
        }
	}
}
