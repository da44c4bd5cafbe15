/*
 * Window code-behind that lets the view model close the dialog without knowing the window type. It
 * does this by forwarding ICloseable's DialogResult and Close to the window's own members.
 */
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.Platform.Interfaces.FileSelection;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Interfaces;
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Common;
using Garletor.Desktop.Platform.Services;
using System.Windows;
using System.ComponentModel.DataAnnotations;

namespace Garletor.TranslationStudio.LanguageCloud.CloudProjectLocation
{
    public partial class CloudProjectLocationViewDialog : ICloseable
    {



        public CloudProjectLocationViewDialog()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Explicit implementation; setting DialogResult on a window shown with ShowDialog also
        /// closes it in WPF.
        /// </summary>
        bool? ICloseable.DialogResult
        {
            get { return DialogResult; }
            set { DialogResult = value; }
        }

        void ICloseable.Close()
        {
            Close();
        }
    }
}
