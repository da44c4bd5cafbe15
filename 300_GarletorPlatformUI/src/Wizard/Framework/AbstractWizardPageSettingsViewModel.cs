using System;
using System.Windows.Forms.Integration;

using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.Platform.UI.Wizard.Framework
{
	/// <summary>
	/// A view model for a wizard page that contains settings data.
	/// </summary>
	/// <typeparam name="TWizardData">The wizard data.</typeparam>
	public abstract class AbstractWizardPageSettingsViewModel<TWizardData>
		: AbstractWizardPageViewModel<TWizardData>
	{
		#region Fields

		/// <summary>
		/// The settings dialog factory.
		/// </summary>
		protected readonly ISettingsDialogFactory _settingsDialogFactory;

		/// <summary>
		/// The settings control.
		/// </summary>
		protected ISettingsControl _settingsControl;

		/// <summary>
		/// The UI filter.
		/// </summary>
		private ISettingsUIFilter _filter;

		/// <summary>
		/// The settings.
		/// </summary>
		private ISettingsBundle _settingsBundle;

		/// <summary>
		/// The always show settings hierarchy option.
		/// </summary>
		private bool _alwaysShowSettingsHierarchy = true;

		/// <summary>
		/// The display single root category node option.
		/// </summary>
		private bool _displaySingleRootCategoryNode = true;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="AbstractWizardPageSettingsViewModel{TWizardData}"/> class.
		/// </summary>
		/// <param name="factory">The factory.</param>
		protected AbstractWizardPageSettingsViewModel(ISettingsDialogFactory factory)
		{
			// Kept only for use in EnsureSettingsControl, which calls it when the settings control
			// is first created or recreated.
			_settingsDialogFactory = factory;
		}

		#endregion

		#region Public properties
		/// <summary>
		/// Gets or sets the WPF host.
		/// </summary>
		/// <value>
		/// The WPF host.
		/// </value>
		public WindowsFormsHost WpfHost
		{
			get { return Get(() => WpfHost); }
			set { Set(() => WpfHost, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the settings control always shows
		/// the settings tree, even when only one page is available.
		/// </summary>
		/// <value>
		///   <c>true</c> if the settings control should always show the settings hierarchy; otherwise, <c>false</c>.
		/// </value>
		protected bool AlwaysShowSettingsHierarchy
		{
			get
			{
				return _alwaysShowSettingsHierarchy;
			}
			set
			{
				// The control copies this value only when it is created, so a later change would
				// have no effect. Setting it once a control exists throws instead.
				if (_settingsControl != null)
				{
					throw new InvalidOperationException("You should set the AlwaysShowSettingsHierarchy property before the wizard page is shown.");
				}

				_alwaysShowSettingsHierarchy = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the wizard page should recreate the settings control every time the user navigates to the page.
		/// </summary>
		/// <value>
		///   <c>true</c> if the wizard page should always recreate the settings controls; otherwise, <c>false</c>.
		/// </value>
		protected bool AlwaysRecreateSettingsControl
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the settings tree should display the root category node when displaying a single category.
		/// </summary>
		/// <value>
		///   <c>true</c> if the settings tree should display the root category node; otherwise, <c>false</c>.
		/// </value>
		protected bool DisplaySingleRootCategoryNode
		{
			get
			{
				return _displaySingleRootCategoryNode;
			}
			set
			{
				if (_settingsControl != null)
				{
					throw new InvalidOperationException("You should set the DisplaySingleRootCategoryNode property before the wizard page is shown.");
				}

				_displaySingleRootCategoryNode = value;
			}
		}

		/// <summary>
		/// Gets or sets the filter.
		/// </summary>
		/// <value>
		/// The filter.
		/// </value>
		protected ISettingsUIFilter Filter
		{
			get
			{
				return _filter;
			}
			set
			{
				if (_settingsControl != null)
				{
					throw new InvalidOperationException("You should set the Filter property before the wizard page is shown.");
				}

				_filter = value;
			}
		}

		/// <summary>
		/// Gets or sets the settings bundle.
		/// </summary>
		/// <value>
		/// The settings bundle.
		/// </value>
		protected ISettingsBundle SettingsBundle
		{
			get
			{
				return _settingsBundle;
			}

			set
			{
				if (_settingsControl != null)
				{
					throw new InvalidOperationException("You should set the SettingsBundle property before the wizard page is shown.");
				}

				_settingsBundle = value;
			}
		}

		/// <summary>
		/// Gets or sets the settings page category that will be displayed.
		/// The settings control will display any category, including any of its subcategories and settings pages.
		/// </summary>
		/// <value>
		/// The settings page category.
		/// </value>
		protected ISettingsPageCategoryReference SingleRootSettingsPageCategory
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the settings page category id that will be displayed.
		/// </summary>
		/// <value>
		/// The settings page category id.
		/// </value>
		protected string SingleRootSettingsPageCategoryId
		{
			get;
			set;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Cleans up this instance.
		/// </summary>
		public override void Cleanup()
		{
			base.Cleanup();

			// Only disposes an existing control. Cleanup on a page that was never shown does
			// nothing here.
			_settingsControl?.Dispose();
		}

		/// <summary>
		/// When overridden in a derived class, performs actions associated with cancelling the wizard.
		/// </summary>
		/// <returns></returns>
		public override bool OnCancel()
		{
			// The settings control is cancelled only when the base class allows the cancel.
			var onCancelResult = base.OnCancel();

			if (onCancelResult)
			{
				_settingsControl.Cancel();
			}

			return onCancelResult;
		}

		/// <summary>
		/// Called when the wizard page is shown.
		/// </summary>
		/// <param name="navigatesForward">if set to <c>true</c> the associated wizard page is shown as a result of a forward navigation step.
		/// If set to <c>false</c> the page is shown as a result of a backward navigation step.</param>
		public override void OnShow(bool navigatesForward)
		{
			base.OnShow(navigatesForward);

			// A new control is built only on forward navigation. Going back keeps the current
			// control and the edits the user has not saved yet.
			if (AlwaysRecreateSettingsControl && navigatesForward)
			{
				ResetSettingsControl();
			}

			// Creates the control on the first show. On later shows it does nothing unless the
			// control was reset above.
			EnsureSettingsControl();
		}

		/// <summary>
		/// When overridden in a derived class, performs actions associated with navigating to the next wizard page.
		/// </summary>
		/// <returns></returns>
		public override bool Submit()
		{
			var submitResult = base.Submit();

			if (submitResult)
			{
				// Save is called only after the base checks pass, and its result decides whether
				// navigation goes on.
				submitResult = _settingsControl.Save();
			}

			return submitResult;
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// Ensures the settings control.
		/// </summary>
		protected void EnsureSettingsControl()
		{
			// Runs only while no control exists. ResetSettingsControl is the only way to get a new
			// one.
			if (_settingsControl == null)
			{
				// A bundle is required. Filter and the root category are optional.
				if (_settingsBundle == null)
				{
					throw new InvalidOperationException("You should assign a settings bundle to the SettingsBundle property before the wizard page is shown.");
				}

				// Create the settings control, by taking into account whether there is a single root settings page category
				// to be displayed or all categories.
				if (SingleRootSettingsPageCategory != null)
				{
					_settingsControl = _settingsDialogFactory.CreateSettingsControl(
						_settingsBundle,
						SingleRootSettingsPageCategory,
						_filter,
						OnInitializingSettingsPage,
						OnInitializingSettingsPageCategory);
				}
				else if (SingleRootSettingsPageCategoryId != null)
				{
					_settingsControl = _settingsDialogFactory.CreateSettingsControl(
						_settingsBundle,
						SingleRootSettingsPageCategoryId,
						_filter,
						OnInitializingSettingsPage,
						OnInitializingSettingsPageCategory);
				}
				else
				{
					_settingsControl = _settingsDialogFactory.CreateSettingsControl(
						_settingsBundle,
						_filter,
						OnInitializingSettingsPage,
						OnInitializingSettingsPageCategory);
				}

				// Both options are applied before OnSettingsControlCreated, so an override sees
				// the final values and can still change them on the control.
				_settingsControl.DisplaySingleRootCategoryNode = _displaySingleRootCategoryNode;
				_settingsControl.AlwaysShowSettingsHierarchy = _alwaysShowSettingsHierarchy;

				OnSettingsControlCreated();

				_settingsControl.Control.Dock = System.Windows.Forms.DockStyle.Fill;

				// Reset the padding, to make sure that it becomes zero so the settings are aligned with the parent dialog.
				_settingsControl.Control.Padding = new System.Windows.Forms.Padding(0);

				// Each new control gets a new host. Setting WpfHost through Set raises a change
				// notification, so the view picks up the replacement.
				WpfHost = new WindowsFormsHost { Child = _settingsControl.Control };
			}
		}

		/// <summary>
		/// Handles initialization of a single settings page.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Garletor.Desktop.Platform.Settings.SettingsPageEventArgs"/> instance containing the event data.</param>
		protected virtual void HandleInitializingSettingsPage(object sender, SettingsPageEventArgs e)
		{
		}

		/// <summary>
		/// Handles initialization of a settings page category.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Garletor.Desktop.Platform.Settings.SettingsPageCategoryEventArgs"/> instance containing the event data.</param>
		protected virtual void HandleInitializingSettingsPageCategory(object sender, SettingsPageCategoryEventArgs e)
		{
		}

		/// <summary>
		/// Derived classes can override this function in order to set up the page UI using the settings control.
		/// This function is called after the settings control has been created.
		/// </summary>
		protected virtual void OnSettingsControlCreated()
		{
		}

		/// <summary>
		/// Resets settings control.
		/// </summary>
		protected void ResetSettingsControl()
		{
			// Only the reference is cleared. The next EnsureSettingsControl call then builds a new
			// control and a new host.
			_settingsControl = null;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Called when [initializing settings page].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Garletor.Desktop.Platform.Settings.SettingsPageEventArgs"/> instance containing the event data.</param>
		private void OnInitializingSettingsPage(object sender, SettingsPageEventArgs e)
		{
			// Passed to the factory as a delegate and forwards to the virtual hook, so derived
			// classes never handle factory callbacks directly.
			HandleInitializingSettingsPage(sender, e);
		}

		/// <summary>
		/// Called when [initializing settings page category].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Garletor.Desktop.Platform.Settings.SettingsPageCategoryEventArgs"/> instance containing the event data.</param>
		private void OnInitializingSettingsPageCategory(object sender, SettingsPageCategoryEventArgs e)
		{
			HandleInitializingSettingsPageCategory(sender, e);
		}

		#endregion
	}
}
