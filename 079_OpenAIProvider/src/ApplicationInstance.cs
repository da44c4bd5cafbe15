using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Drarovex.Telemetry.Models;
using Newtonsoft.Json;
using OpenAI.Provider.Model;

namespace OpenAI.Provider
{
    [ApplicationInitializer]
    internal class ApplicationInstance : IApplicationInitializer
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto, EntryPoint = "GetFocus")]
        internal static extern IntPtr GetFocus();

        private static readonly Lazy<Drarovex.Telemetry.Interfaces.ITelemetryService> _telemetryService =
            new Lazy<Drarovex.Telemetry.Interfaces.ITelemetryService>(() =>
                new Drarovex.Telemetry.TelemetryHelper(new Drarovex.Telemetry.AssemblyLoader(), new Drarovex.Telemetry.Plugin.ManifestReader())
                    .GetTelemetryService(GetCustomerExperienceSettings()));

        /// <summary>
        /// The plug-in's telemetry, as the translation provider's language directions make it, made once for the AI
        /// assistant's searches.
        /// </summary>
        public static Drarovex.Telemetry.Interfaces.ITelemetryService TelemetryService => _telemetryService.Value;

        public void Execute()
        {
            Log.Setup();
        }

        /// <summary>
        /// Prefers the form whose type name is StudioWindowForm. Otherwise it falls back to the
        /// most recently opened form, and it throws if no forms are open (the index would be -1).
        /// </summary>
        /// <summary>
        /// The user's telemetry settings (the settings folder's customer experience file), written with a new client
        /// id when the file is missing or has none.
        /// </summary>
        public static CustomerExperienceSettings GetCustomerExperienceSettings()
        {
            var customerExperienceFilePath = new PathInfo().CustomerExperienceFilePath;
            var customerExperienceSettings = File.Exists(customerExperienceFilePath)
                ? JsonConvert.DeserializeObject<CustomerExperienceSettings>(File.ReadAllText(customerExperienceFilePath))
                : null;
            if (customerExperienceSettings == null || string.IsNullOrEmpty(customerExperienceSettings.ClientUid))
            {
                customerExperienceSettings = customerExperienceSettings ?? new CustomerExperienceSettings();
                if (string.IsNullOrEmpty(customerExperienceSettings.ClientUid))
                {
                    customerExperienceSettings.ClientUid = Guid.NewGuid().ToString();
                }
                File.WriteAllText(customerExperienceFilePath, JsonConvert.SerializeObject(customerExperienceSettings));
            }

            return customerExperienceSettings;
        }

        public static Form GetActiveForm()
        {
            FormCollection formCollection = Application.OpenForms;
            Form activeForm = formCollection[formCollection.Count - 1];

            foreach (Form form in formCollection)
            {
                if (form.GetType().Name == "StudioWindowForm")
                {
                    activeForm = form;
                    break;
                }
            }

            return activeForm;
        }

        /// <summary>
        /// Returns null when no window has focus, or when the focused handle does not belong to a
        /// WinForms control, such as a WPF or native window.
        /// </summary>
        public static Control GetFocusedControl()
        {
            Control focusedControl = null;
            IntPtr focusedHandle = GetFocus();

            if (focusedHandle != IntPtr.Zero)
                focusedControl = Control.FromHandle(focusedHandle);

            return focusedControl;
        }
    }
}
