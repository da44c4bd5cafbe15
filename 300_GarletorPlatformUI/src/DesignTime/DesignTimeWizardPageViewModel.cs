/*
 * Design-time wizard page whose settable properties feed the designer view. IsValid is fixed at
 * true and Submit returns true, while Cleanup, OnBack, OnCancel, OnShow and SubmitAsync throw
 * NotImplementedException, so only code that reads properties or calls Submit can use it.
 * StateChanged is never raised.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows.Media;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.Platform.UI.DesignTime
{
	/// <inheritdoc />
	/// <summary>
	/// For design time support
	/// </summary>
	[ExcludeFromCodeCoverage]
	internal class DesignTimeWizardPageViewModel : IWizardPageVM
	{
		#region IWizardPageVM Members

		public string PageTitle { get; set; }

		public string PageDescription { get; set; }

		public bool IsAvailable { get; set; }

		public bool IsRequired { get; set; }

		public bool IsValid => true;

		public bool CanFinish { get; set; }

		public ImageSource Icon { get; set; }

		public string HelpId { get; set; }

		public event EventHandler StateChanged;

		public void Cleanup()
		{
			throw new NotImplementedException();
		}

		public bool OnBack()
		{
			throw new NotImplementedException();
		}

		public bool OnCancel()
		{
			throw new NotImplementedException();
		}

		public void OnShow(bool navigatesForward)
		{
			throw new NotImplementedException();
		}

		public bool Submit()
		{
			// Succeeds at once without doing anything.
			return true;
		}

		public Task<bool> SubmitAsync()
		{
			throw new NotImplementedException();
		}

		#endregion
	}
}
