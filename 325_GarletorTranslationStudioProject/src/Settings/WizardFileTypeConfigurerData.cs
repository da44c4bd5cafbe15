/*
 * Carries the inputs of one file type wizard run to its pages; the IWizardData hooks do nothing
 * and custom data is never stored.
 */
using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Wizard;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public class WizardFileTypeConfigurerData : IWizardData
    {
        public void OnFinish()
        {
        }

        public void OnClose()
        {
        }

        public void OnCancel()
        {
        }

        public void SetCustomData(string key, object value)
        {
        }

        /// <summary>
        /// Returns null for every key, because SetCustomData keeps nothing.
        /// </summary>
        public object GetCustomData(string key)
        {
            return null;
        }

        public void RemoveCustomData(string key)
        {
        }

        /// <summary>
        /// Returns null rather than an empty dictionary, so callers must handle null.
        /// </summary>
        public IDictionary<string, object> GetCustomDataCollection()
        {
            return null;
        }

        public FileTypeProfile FileTypeProfile { get; set; }
        public IFileTypeDefinition FileTypeDefinition { get; set; }
        public List<IFileTypeDefinition> FileTypeDefinitionList { get; set; }
        public IEnumerable<IFileTypeDefinition> MissingStandardFileTypes { get; set; }
        /// <summary>
        /// Configure does not set this, so it stays null unless another caller assigns it.
        /// </summary>
        public ISettingsBundle SettingsBundle { get; set; }
        public bool CreatedFromSettings { get; set; }
    }
}
