using System.Drawing;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.Desktop.Platform.Wizard
{
	/// <summary>
	/// Specialized wizard page reference for Custom wizard pages
	/// </summary>
	/// <typeparam name="TWizardData">The Wizard type</typeparam>
	/// <typeparam name="TWizardPage">The Wizard Page type</typeparam>
	/// <remarks>
	/// Obsoleted, will be removed in a future version. Use the AbstractWizardPageReference class.
	/// </remarks>
	public class CustomWizardPageReference<TWizardData, TWizardPage> : WizardPageReference<TWizardData, TWizardPage> 
		where TWizardData : IWizardData
		where TWizardPage : IWizardPage<TWizardData>, new()
	{
		private readonly TWizardPage _page;

		/// <summary>
		/// Create new instance of <see cref="CustomWizardPageReference{TWizardData,TWizardPage}"/>
		/// </summary>
		/// <param name="page">Wizard page instance</param>
		/// <param name="id">Page ID</param>
		/// <param name="name">Page name</param>
		/// <param name="description">Page description</param>
		/// <param name="icon">Page icon</param>
		public CustomWizardPageReference(TWizardPage page, string id, string name, string description, Icon icon)
			: base(id, name, description, icon, string.Empty)
		{
			// The supplied instance is returned as is on every access, so one page object is
			// shared by all users of this reference.
			_page = page;
		}

		/// <summary>
		/// Instance of wizard page
		/// </summary>
		/// <value>The page.</value>
		public override IWizardPage<TWizardData> WizardPage
		{
			// Returns the instance given to the constructor rather than creating a new
			// TWizardPage.
			get { return _page; }
		}
	}
}
