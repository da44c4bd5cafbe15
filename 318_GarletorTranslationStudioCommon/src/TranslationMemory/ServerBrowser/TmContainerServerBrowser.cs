using System.ComponentModel;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
    #region pubic classes

    /// <summary>
    /// Implementation of the ServerBrowser for selecting a TMContainer.
    /// </summary>
    public class TmContainerServerBrowser : TmServerBrowser
    {
        #region Construction
        /// <summary>
        /// Default constructor.
        /// </summary>
        public TmContainerServerBrowser()
            : base()
        {
        }
        #endregion
        
        #region Properties

        /// <summary>
        /// From the server selected TM Container object stored in this browser object.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private TranslationMemoryContainer SelectedTmContainer
        {
            // Returns null when nothing is selected or when the selected object is not a
            // container, so callers must check before reading members.
            get { return GetSelectedServerObject() as TranslationMemoryContainer; }
            set { SetSelectedServerObject(value); }
        }

        /// <summary>
        /// Gets or sets the selected container path e.g(domain\projectname\containername)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedTmContainerPath
        {
            // An empty string, not null, is returned when nothing is selected; the path is built
            // from the parent resource group path and the container name.
            get { return SelectedTmContainer == null ? "" : LanguagePlatformUtilities.GetServerObjectPath(SelectedTmContainer.ParentResourceGroupPath, SelectedTmContainer.Name); }
            // Setting an empty path, or setting any path while no server is set, clears the
            // selection instead of keeping the old one.
            set { SetSelectedContainer(value); }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Select the default container.
        /// </summary>
        public void SelectDefaultContainer()
        {
             // If we have no provider, we don't have any projects to populate.
            if (TranslationProviderServer == null)
            {
                return;
            }

           // Get all the projects and select the first one if possible.
            var containers = TranslationProviderServer.GetContainers();
            // Only the first container returned by the server is picked; with no containers the
            // current selection is left untouched.
            if (containers.Count > 0)
            {
                SelectedTmContainer = containers[0];
            }
        }

        /// <summary>
        /// Create a TM container browser control.
        /// </summary>
        public override IBrowserControl CreateBrowserControl()
        {
            return new TmContainerBrowserControl();
        }

        /// <summary>
        /// Return description of this browser. Used for error messages.
        /// </summary>
        public override string GetBrowserDescription()
        {
            return StringResources.ServerBrowser_SelectTranslationMemoryContainer;
        }

        /// <summary>
        /// Get name of the given server object.
        /// </summary>
        protected override string GetServerObjectName(object serverObject)
        {
            var tmContainer = serverObject as TranslationMemoryContainer;
            // Returns null for anything that is not a container, which leaves the text box with a
            // null text.
            return tmContainer == null ? null : LanguagePlatformUtilities.GetServerObjectPath(tmContainer.ParentResourceGroupPath, tmContainer.Name);
        }

        /// <summary>
        /// Sets the selected container to the container of the given path.
        /// </summary>
        public void SetSelectedContainer(string tmContainerPath)
        {
            TranslationMemoryContainer tmContainer = null;
            if (!string.IsNullOrEmpty(tmContainerPath) && TranslationProviderServer != null)
            {
                // The lookup happens on every call, so the server must be reachable when the path
                // is assigned.
                tmContainer = TranslationProviderServer.GetContainer(tmContainerPath);
            }
            // Always called, even with null, so a path that cannot be resolved clears the
            // selection.
            SetSelectedServerObject(tmContainer);
        }
        #endregion
    }
    #endregion
}
