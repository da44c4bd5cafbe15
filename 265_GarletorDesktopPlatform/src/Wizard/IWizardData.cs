using Garletor.Desktop.Platform.Wizard.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Wizard
{



    /// <summary>
    /// Interface used to implement wizard data.
    /// </summary>
    public interface IWizardData
    {
        /// <summary>
        /// Called when the Finish button has been pressed and the wizard form is
        /// closing.
        /// </summary>
        void OnFinish();

        /// <summary>
        /// Called when the Close button has been pressed and the wizard form is
        /// closing.
        /// </summary>
        void OnClose();

        /// <summary>
        /// Called when the Cancel button has been pressed and the wizard form is
        /// closing.
        /// </summary>
        void OnCancel();

        /// <summary>
        /// Write the data to the IWizardSummaryWriter.
        /// </summary>
        /// <param name="writer">The summary writer.</param>
        void WriteSummary(IWizardSummaryWriter writer);

        /// <summary>
        /// Set an object that can be retrieved when needed. Use it for unstructured
        /// data.
        /// </summary>
        /// <param name="key">Key used to retrive the object.</param>
        /// <param name="value">The object</param>
        void SetCustomData(string key, object value);

        /// <summary>
        /// Retrieve an object that was set with IWizardData.SetCustomData.
        /// </summary>
        /// <param name="key">Key used to retrieve the object.</param>
        /// <returns>The value or null if the key could not be found.</returns>
        object GetCustomData(string key);

        /// <summary>
        /// Delete the object from the custom data collection.
        /// </summary>
        /// <param name="key">The object's key.</param>
        void RemoveCustomData(string key);

        /// <summary>
        /// All custom data, shared with plug-in wizard pages.
        /// </summary>
        System.Collections.Generic.IDictionary<string, object> GetCustomDataCollection();
    }
}
