/*
 * Runs the two-page add/edit server wizard in a modal WPF window and copies its results back to
 * the caller. ShowWizard builds an AddEditServerWizardData from WizardMode and Server. In add
 * mode, remember-credentials starts on. In edit mode, the server is first looked up in
 * IdentityInfoCache.Default, and the method stops with an error if no base address is found. The
 * wizard pages fill in the address and credentials on that shared data object, and only an OK
 * result copies ServerAddress, UserCredentials and RememberCredentials back onto this object's
 * properties.
 */
using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Desktop.Platform.Implementation.Wizard;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF.Wizards;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.WPF.ViewModel;
using Garletor.MultiTerm.Desktop.Platform.WPF.Wizard;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.Implementation.WPF
{
    public class ServerConnectionWizard : IDisposable
    {
        public AddEditServerWizardMode WizardMode { get; set; }

        public Uri Server { get; set; }

        /// <summary>
        /// Set only by ShowWizard after an OK result; otherwise it keeps its previous value, which
        /// starts as null.
        /// </summary>
        public UserCredentials UserCredentials { get; private set; }

        public bool RememberCredentials { get; set; }

        /// <summary>
        /// Read only in edit mode; add mode always shows the remember option.
        /// </summary>
        public bool ShowRememberCredential { get; set; }

        /// <summary>
        /// Returns true only when the dialog closes with OK, and false on cancel or when edit-mode
        /// details are not in the cache.
        /// </summary>
        public bool ShowWizard()
        {
            WPFWizardWindow wizardWindow = GetWPFWizardWindow();

            AddEditServerWizardData wizardData = new AddEditServerWizardData()
            {
                WizardMode = WizardMode
            };

            if (WizardMode == AddEditServerWizardMode.AddServer)
            {
                wizardData.RememberCredentials = true;
                wizardData.ShowRememberCredential = true;
                // A preset address is optional when adding; without it ServerAddress stays null in
                // the wizard data.
                if (Server != null)
                {
                    wizardData.ServerAddress = Server;
                }
                wizardWindow.Icon = GetImageSource(ImageResources.server_add);
            }
            else
            {
                // The cache is keyed by the address exactly as it was given (OriginalString), not
                // by a normalised form.
                var serverKey = Server.OriginalString;
                var serverAddress = IdentityInfoCache.Default.GetBaseAddress(serverKey);
                var userCredentials = IdentityInfoCache.Default.GetUserCredentials(serverKey);

                // Only a missing base address stops the wizard; missing credentials just leave
                // UserCredentials unset in the wizard data.
                if (serverAddress == null)
                {
                    GlobalServices.MessageService.ShowError(StringResources.ServersDialog_Error_FailureToRetrieveServerDetails);
                    return false;
                }
                wizardData.ServerAddress = Server;
                // Edit mode reflects whether credentials are already persisted for this server,
                // instead of defaulting to true as add mode does.
                wizardData.RememberCredentials = IdentityInfoCache.Default.IsUserCredentialPersisted(serverKey);
                wizardData.ShowRememberCredential = ShowRememberCredential;

                if (userCredentials != null)
                {
                    wizardData.UserCredentials = userCredentials;
                }

                wizardWindow.Icon = GetImageSource(ImageResources.server_edit);
            }

            // The same progress header instance goes to both the form view model and the wizard.
            ProgressHeader progressHeader = new ProgressHeader();
            WPFWizardFormViewModel<IAddEditServerWizardData> viewModel = new WPFWizardFormViewModel<IAddEditServerWizardData>(wizardWindow, progressHeader);

            using (AddEditServerWizard wizard = new AddEditServerWizard(wizardData, viewModel, progressHeader))
            {
                if (wizard.ShowDialog(StudioPlatform.Studio.DefaultOwnerWindow) == WizardDialogResult.OK)
                {
                    this.Server = wizardData.ServerAddress;
                    this.UserCredentials = wizardData.UserCredentials;
                    this.RememberCredentials = wizardData.RememberCredentials;
                    return true;
                }
            }
            return false;
        }

        private WPFWizardWindow GetWPFWizardWindow()
        {
            return new WPFWizardWindow()
            {
                Width = 650,
                Height = 700,
                MinWidth = 650,
                MinHeight = 700,
            };
        }

        /// <summary>
        /// Converts a GDI+ bitmap to a WPF image by PNG-encoding it into a memory stream. The
        /// stream must be rewound before EndInit reads it, and Freeze makes the result immutable so
        /// it can be used from other threads.
        /// </summary>
        private ImageSource GetImageSource(System.Drawing.Bitmap bitmap)
        {
            System.Drawing.Image bimg = bitmap;
            BitmapImage bi = new BitmapImage();
            bi.BeginInit();
            MemoryStream memory = new MemoryStream();
            bimg.Save(memory, System.Drawing.Imaging.ImageFormat.Png);
            memory.Seek(0, System.IO.SeekOrigin.Begin);
            bi.StreamSource = memory;
            bi.EndInit();
            bi.Freeze();
            return bi;
        }

        public void Dispose()
        {
           
        }
    }
}
