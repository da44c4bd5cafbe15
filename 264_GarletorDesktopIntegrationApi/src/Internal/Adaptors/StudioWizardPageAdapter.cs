/*
 * Adapts a plugin's IStudioWizardPage to the platform's ICustomWizardPage by forwarding every
 * property read and method call to the wrapped page, with no caching or translation. Each property
 * is read again on every access, so values such as IsAvailable always reflect the plugin page's
 * current state.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Garletor.Desktop.IntegrationApi.Wizard;
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
    internal class StudioWizardPageAdapter : ICustomWizardPage
    {
        private readonly IStudioWizardPage _externalPage;

        public StudioWizardPageAdapter(IStudioWizardPage externalPage)
        {
            _externalPage = externalPage;
        }

        public string Id => _externalPage.Id;

        public string Title => _externalPage.Title;

        public string Description => _externalPage.Description;

        public Icon Icon => _externalPage.Icon;

        public bool IsAvailable => _externalPage.IsAvailable;

        public System.Type ViewType => _externalPage.ViewType;

        public INotifyPropertyChanged ViewModel => _externalPage.ViewModel;

        public IDictionary<string, object> Data => _externalPage.Data;

        public void OnShow()
        {
            _externalPage.OnShow();
        }

        public void SetSharedData(IDictionary<string, object> sharedData)
        {
            _externalPage.SetSharedData(sharedData);
        }

        public void ShowHelp()
        {
            _externalPage.ShowHelp();
        }

        /// <summary>
        /// The result passes through unchanged, so false keeps the wizard on this page.
        /// </summary>
        public bool Submit()
        {
            return _externalPage.Submit();
        }
    }
}
