using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.Settings;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
	/// <summary>
	/// <para type="definition">Represents a wizard page that contains a single settings page.</para>
	/// <para>This wizard page will handle all the common interaction of saving and cancelation of settings.</para>
	/// </summary>
	/// <typeparam name="TWizardData">The type of data the wizard uses.</typeparam>
	[SuppressMessage( "Microsoft.Design", "CA1063:ImplementIDisposableCorrectly" )]
	public class SingleSettingsWizardPage<TWizardData> : AbstractInternalWizardPage<TWizardData>
		where TWizardData : IWizardData
	{
		#region Private fields

		/// <summary>
		/// Both DataSource and SettingsPage must be set before the first GetControl call; the
		/// setters reject null.
		/// </summary>
		private object _dataSource;
		private ISettingsPage _settingsPage;
		private SingleSettingsPageHostControl _control;

		#endregion

		#region Public methods

		/// <summary>
		/// Initializes an instance of the <see cref="SingleSettingsWizardPage&lt;TWizardData&gt;" /> class.
		/// </summary>
		public SingleSettingsWizardPage()
		{
		}

		#endregion

		#region SingleSettingsWizardPage Members

		/// <summary>
		/// Gets/Sets the data source for the wizard. 
		/// This <see cref="Object"/> contains the data which represents the options and provides methods for persisting these options.
		/// The value must not be <c>null</c>.
		/// </summary>
		public object DataSource
		{
			get
			{
				return _dataSource;
			}

			set
			{
				Validation.NotNull( value, "SettingsBundle" );
				_dataSource = value;
			}
		}

		/// <summary>
		/// Gets/Sets the settings page. The value must not be <c>null</c>.
		/// </summary>
		public ISettingsPage SettingsPage
		{
			get
			{
				return _settingsPage;
			}

			set
			{
				Validation.NotNull( value, "SettingsPage" );
				_settingsPage = value;
			}
		}

		#endregion

		#region IWizardPage Members

		/// <summary>
		/// Gets the <see cref="Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces.IWizardControl"/>. If the <see cref="SettingsPage"/> or the <see cref="DataSource" /> are null an exception is raised.
		/// </summary>
		public override IWizardControl GetControl()
		{
			// The control is built once and cached. Setting DataSource or SettingsPage after this
			// does not reach the existing control until ResetSettingsControl clears it.
			if ( _control == null )
			{
				if ( _dataSource == null )
				{
					throw new InvalidOperationException( "You should assign a data source to the SettingsBundle property before the wizard page is shown." );
				}

				if ( _settingsPage == null )
				{
					throw new InvalidOperationException( "You should assign a settings page to the SettingsPage property before the wizard page is shown." );
				}

				_control = new SingleSettingsPageHostControl();
				// The handlers are attached before SettingsPage and DataSource are assigned, in
				// case those assignments raise the initialization events.
				_control.InitializingSettingsPage += _settingsControl_InitializingSettingsPage;
				_control.InitializingSettingsPageCategory += _settingsControl_InitializingSettingsPageCategory;
				_control.SettingsPage = _settingsPage;
				_control.DataSource = _dataSource;
				_control.Dock = DockStyle.Fill;
				_control.Padding = new Padding( 0 );
			}

			return _control;
		}

		private void _settingsControl_InitializingSettingsPageCategory( object sender, SettingsPageCategoryEventArgs e )
		{
			// Only categories and pages that implement ISettingsWizardPageAware for this data type
			// get a reference back to this page; all others are left alone.
			if ( e.SettingsPageCategoryReference.SettingsPageCategory is ISettingsWizardPageAware<TWizardData> settingsPageCategory )
			{
				settingsPageCategory.WizardPage = this;
			}
		}

		private void _settingsControl_InitializingSettingsPage( object sender, SettingsPageEventArgs e )
		{
			if ( e.SettingsPageReference.SettingsPage is ISettingsWizardPageAware<TWizardData> settingsPage )
			{
				settingsPage.WizardPage = this;
			}
		}

		/// <summary>
		/// Derived classes might override this method to do something when the wizard page is shown.
		/// The default implementation does nothing.
		/// </summary>
		/// <param name="first"><c>true</c> if this is the first time that the wizard page is show, <c>false</c> otherwise.</param>
		/// <param name="back"><c>true</c> if the user clicked on the previous button, <c>false</c> otherwise.</param>
		public override void OnShow( bool first, bool back )
		{
		}

		/// <summary>
		/// Saves the settings.
		/// </summary>
		public override bool OnNext()
		{
			// This requires GetControl to have run, because _control is only created there.
			return _control.Save();
		}

		/// <summary>
		/// Saves the settings.
		/// </summary>
		/// <returns><c>true</c> if the settings were saved. </returns>
		public override bool OnFinish()
		{
			return _control.Save();
		}

		/// <summary>
		/// Cancels all the modifications made to the settings bundle.
		/// </summary>
		/// <returns><c>true</c>.</returns>
		public override bool OnCancel()
		{
			// This returns true whatever Cancel does, so this page never keeps the wizard from
			// cancelling.
			_control.Cancel();
			return true;
		}

		/// <summary>
		/// Shows the settings page help.
		/// </summary>
		public override void OnHelp()
		{
			// The base help runs before the settings page's own help.
			base.OnHelp();
			_control.Help();
		}

		/// <summary>
		/// <para type="description">When overridden in a derived class, resets the instance of <see cref="SingleSettingsPageHostControl" />.</para>
		/// <para type="note">Because the settings control depends on a main window (in case the control is not embedded in the wizard),
		/// the implementation should reset the settings control in the <see cref="AbstractWizardPage{TWizardData}.OnInit" /> method.</para>
		/// </summary>
		protected virtual void ResetSettingsControl()
		{
			// Clearing the field makes the next GetControl build a new control and attach the
			// handlers again.
			if ( _control != null )
			{
				_control.Dispose();
				_control = null;
			}
		}

		#endregion

		/// <summary>IDisposable Members</summary>
		public override void Dispose()
		{
			// Only a control that GetControl actually created is disposed.
			if ( _control != null )
			{
				_control.Dispose();
			}
		}
	}
}
