using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Controls;

namespace Garletor.TranslationStudio.Api.TranslationMemoryManager
{
    /// <summary>
    /// Provides a way to enable/disable actions depending on the selected management object
    /// </summary>
    /// <typeparam name="TManagementObject">Type of the management object</typeparam>
    public abstract class AbstractSelectedManagementObjectAction<TManagementObject> :
        AbstractViewAction
        where TManagementObject : class, IManagementObject
    {
        /// <summary>
        /// Enables the action only while the translation memory explorer has a selected object of
        /// type TManagementObject.
        /// </summary>
        protected readonly IStudioWindow _studioWindow;

        protected AbstractSelectedManagementObjectAction(IStudioWindow studioWindow)
            : base(studioWindow)
        {
            _studioWindow = studioWindow;
        }

        /// <summary>
        /// Called when the view on which the action works is initialized.
        /// </summary>
        /// <param name="view">The view that is initialized.</param>
        protected override void OnInitView(IView view)
        {
            // The service is resolved only when the view initializes, so Service stays null before
            // that and the action stays disabled.
            Service = _studioWindow.ServiceContext.GetService<ITranslationMemoryManagementService>();
            Service.TranslationMemoryManagerView.TranslationMemoryExplorer.SelectedNodeChanged += TranslationMemoryExplorer_SelectedNodeChanged;

            UpdateAction();
        }

        protected ITranslationMemoryManagementService Service { get; private set; }

        private void UpdateAction()
        {
            // Enabled and Available always move together.
            Enabled = Available = Service != null && SelectedManagementObject != null;
        }

        public TManagementObject SelectedManagementObject
        {
            get
            {
                // The as cast yields null for a selected object of another type, which disables
                // the action.
                return Service?.TranslationMemoryManagerView?.TranslationMemoryExplorer?.SelectedManagementObject as TManagementObject;
            }
        }

        private void TranslationMemoryExplorer_SelectedNodeChanged(object sender, EventArgs e)
        {
            UpdateAction();
        }
    }
}
