using System.Windows;
using Garletor.Platform.UI.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudSettingsDialog.View
{
	/// <summary>
	/// Interaction logic for CloudMigrationSettingsView.xaml
	/// </summary>
	public partial class CloudMigrationSettingsView: ICloseable
	{
		public CloudMigrationSettingsView()
		{
			InitializeComponent();
		}

		#region ICloseable
		//Implement WPF Interface to be able to close this from the helper class  
		bool? ICloseable.DialogResult
		{
			get
			{
				return DialogResult;
			}
			set
			{
				// Setting a Window's DialogResult also closes it, and throws if the window was not
				// opened with ShowDialog.
				DialogResult = value;
			}
		}

		/// <summary>
		/// Explicit implementation lets code holding only ICloseable close the dialog without
		/// referencing Window.
		/// </summary>
		void ICloseable.Close()
		{
			Close();
		}
		#endregion
	}
}
