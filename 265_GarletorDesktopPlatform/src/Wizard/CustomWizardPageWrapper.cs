using System;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.Desktop.Platform.Wizard
{
	/// <summary>
	/// Wrapper class over the ICustomWizardPage
	/// </summary>
	/// <typeparam name="TWizardData">Wizard Type</typeparam>
	public class CustomWizardPageWrapper<TWizardData> : AbstractInternalWizardPage<TWizardData>
		where TWizardData : IWizardData
	{
		private readonly ICustomWizardPage _externalPage;
		private readonly CustomWizardPageWrapperView _view;
		private object _internalView;

		/// <summary>
		/// Create an instance of <see cref="CustomWizardPageWrapper&lt;TWizardData&gt;"/>
		/// </summary>
		public CustomWizardPageWrapper()
		{
			// The host view exists from construction, so Dispose can always dispose it even if
			// GetControl was never called.
			_view = new CustomWizardPageWrapperView();
		}

		/// <summary>
		/// Create an instance of <see cref="CustomWizardPageWrapper&lt;TWizardData&gt;"/> with the ICustomWizardPage external page
		/// </summary>
		/// <param name="externalPage"></param>
		public CustomWizardPageWrapper(ICustomWizardPage externalPage)
			: this()
		{
			// The parameterless constructor leaves the external page null; members that call it
			// then throw.
			_externalPage = externalPage;
		}

		public override bool Available
		{
			get
			{
				// Availability is decided entirely by the plug-in page.
				return _externalPage.IsAvailable;
			}
		}

		/// <summary>
		/// Deactivates this instance.
		/// </summary>
		public override void Dispose()
		{
			_view.Dispose();
		}
		
		/// <summary>
		/// Returns the control containing the wizard page user interface
		/// </summary>
		/// <returns>The wizard page user interface</returns>
		public override IWizardControl GetControl()
		{
			// The plug-in view is created once and reused, so state the user entered survives
			// moving between pages.
			if (_internalView == null)
			{

				// ViewType needs a public parameterless constructor for Activator.CreateInstance.
				_internalView = Activator.CreateInstance(_externalPage.ViewType);
				_view.Content = _internalView;
                // The data context is set when the view is created, so a later ViewModel replaced
                // on the plug-in page is not picked up.
                _view.DataContext = _externalPage.ViewModel;
			}

			return _view;
		}

		public override void OnHelp()
		{
			_externalPage.ShowHelp();
		}

		/// <summary>
		/// Called when the user clicks Next in wizard.
		/// </summary>
		/// <returns>True if the submit was successful</returns>
		public override bool OnNext()
		{
			// The plug-in's Submit result decides whether the wizard moves on.
			return _externalPage.Submit();
		}

		/// <summary>
		/// Called when the wizard page is being shown.
		/// </summary>
		/// <param name="first">if set to <c>true</c> this is the first time the page is being displayed.</param>
		/// <param name="back">if set to <c>true</c> the wizard was moved backwards to this page, false if it was moved forwards, or if this is the first page.</param>
		public override void OnShow(bool first, bool back)
		{
			// The first and back flags are not passed on; the plug-in page sees every display the
			// same way.
			_externalPage.OnShow();
		}

		/// <summary>
		/// Gets a reference to the site, the calling wizard and the wizard data.
		/// </summary>
		/// <param name="site">The page site.</param>
		protected override void OnInit(IWizardPageSite<TWizardData> site)
		{
			base.OnInit(site);

			// The plug-in page gets the shared custom data once, during initialisation, before it
			// is shown.
			_externalPage.SetSharedData(site.Data.GetCustomDataCollection());
		}
	}
}
