/*
 * Code-behind for a WPF user control that implements the wizard control interface; it only loads
 * its XAML layout, and Dispose releases nothing.
 */
using System;
using System.Windows.Controls;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage.View
{
	/// <summary>
	///     CloudTranslationMemoriesView.xaml类
	/// </summary>
	public partial class CloudTranslationMemoriesView : UserControl, IWizardControl, IDisposable
	{

        public CloudTranslationMemoriesView()
        {
            // Loads the XAML markup; without this call the control renders empty.
            InitializeComponent();
        }
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
        }
	}
}
