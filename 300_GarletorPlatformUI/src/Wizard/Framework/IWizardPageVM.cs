using System;
using System.Threading.Tasks;
using System.Windows.Media;

namespace Garletor.Platform.UI.Wizard.Framework
{
	/// <summary>
	/// Contract every wizard page view model follows; StateChanged should be raised when validity
	/// or availability change so navigation refreshes.
	/// </summary>
	public interface IWizardPageVM
	{
		event EventHandler StateChanged;

		/// <summary>
		/// Navigation title
		/// </summary>
		string PageTitle { get; set; }

		string PageDescription { get; set; }
		/// <summary>
		/// If false will skip pages
		/// </summary>
		bool IsAvailable { get; set; }
		bool IsRequired { get; set; }
		/// <summary>
		/// True, if items are valid
		/// </summary>
		bool IsValid { get; }

		/// <summary>
		/// Flag the end of wizard
		/// </summary>
		bool CanFinish { get; set; }

		ImageSource Icon { get; set; }

		string HelpId { get; }

		/// <summary>
		/// To allow for updating data on the page
		/// </summary>
		void OnShow(bool navigatesForward);

		/// <summary>
		/// Async counterpart of Submit; true allows moving on.
		/// </summary>
		Task<bool> SubmitAsync();

		bool Submit();

		/// <summary>
		/// Return false to cancel operation
		/// </summary>
		bool OnBack();

		/// <summary>
		/// Return false to keep the wizard open.
		/// </summary>
		bool OnCancel();

		void Cleanup();
	}
}
