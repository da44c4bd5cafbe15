using System;
using Garletor.MultiTerm.Desktop.Platform.Implementation;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Wizard;

namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
	/// <summary>
	/// Represents a wizard page that displays a summary.
	/// </summary>
	/// <typeparam name="TWizardData">The type of wizard data handled by this page.</typeparam>
	public class SummaryWizardPage<TWizardData> : AbstractInternalWizardPage<TWizardData>, ISummaryWizardPage<TWizardData>
		where TWizardData : IWizardData
	{
		private ISummaryWizardPageControl _control;

		/// <summary>
		/// Initializes an instance of the <see cref="SummaryWizardPage&lt;TWizardData&gt;" /> class.
		/// </summary>
		public SummaryWizardPage()
		{
		}

		/// <summary>
		/// Creates the <see cref="ISummaryWizardPageControl"/>.
		/// </summary>
		protected override void OnInit( IWizardPageSite<TWizardData> site )
		{
			base.OnInit( site );
			// The control exists only after OnInit, so GetControl and LoadSummary depend on OnInit
			// having run first.
			_control = CreateSummaryWizardPageControl();
		}

		/// <summary>
		/// When overridden in a derived class, creates a <see cref="ISummaryWizardPageControl"/>.
		/// </summary>
		/// <returns>A new instance of the <see cref="ISummaryWizardPageControl"/> implementation.</returns>
		protected virtual ISummaryWizardPageControl CreateSummaryWizardPageControl()
		{
			return InternalUIFactory.Instance.CreateSummaryWizardPageControl();
		}

		/// <summary>
		/// Gets the <see cref="ISummaryWizardPageControl"/>.
		/// </summary>
		public override Interfaces.IWizardControl GetControl()
		{
			return _control.Control;
		}

		/// <summary>
		/// Loads the summary unless the page is shown by navigating back.
		/// </summary>
		public override void OnShow( bool first, bool back )
		{
			// The summary is rebuilt only on forward navigation. Going back keeps the text from
			// the last forward visit.
			if ( !back )
			{
				LoadSummary();
			}
		}

		public override bool OnNext()
		{
			// This page never blocks moving forward.
			return true;
		}

		/// <summary>
		/// Loads the summary.
		/// </summary>
		protected void LoadSummary()
		{
			// The wizard data writes its part between the start and end calls, and the text is
			// read only after the end call.
			var writer = new WizardSummaryWriter();
			writer.WriteStartSummary();
			Site.Data.WriteSummary( writer );
			writer.WriteEndSummary();

			_control.LoadSummary( writer.SummaryText );
		}

		#region IDisposable Members

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public override void Dispose()
		{
			if ( _control != null )
			{
				_control.Dispose();
			}
		}

		#endregion
	}

}
