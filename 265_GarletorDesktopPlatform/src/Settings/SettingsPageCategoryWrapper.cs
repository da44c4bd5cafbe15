using Garletor.Core.PluginFramework.Util;

namespace Garletor.Desktop.Platform.Settings
{
    /// <summary>
    /// Adapts a category reference for topological sorting by its insert-before and insert-after
    /// ids.
    /// </summary>
    internal class SettingsPageCategoryWrapper : ITopologicalSortable
    {
        #region Private variables

        private ISettingsPageCategoryReference _settingPageCategoryReference;
        private string _insertBefore;
        private string _insertAfter;

        #endregion

        #region Constructors

        public SettingsPageCategoryWrapper(ISettingsPageCategoryReference settingPageCategoryReference, string insertBefore, string insertAfter)
        {
            _settingPageCategoryReference = settingPageCategoryReference;
            _insertBefore = insertBefore;
            _insertAfter = insertAfter;
        }

        #endregion
        
        #region Properties

        public ISettingsPageCategoryReference SettingsPageCategoryReference
        {
            get { return _settingPageCategoryReference; }
        }

        #endregion

        #region ITopologicalSortable Members

        /// <summary>
        /// Sorting uses Id, not UniqueId, so two references with the same Id cannot be ordered
        /// apart.
        /// </summary>
        public string Id
        {
            get { return _settingPageCategoryReference.Id; }
        }

        public string InsertBefore
        {
            get { return _insertBefore; }
        }

        public string InsertAfter
        {
            get { return _insertAfter; }
        }

        /// <summary>
        /// Every wrapper has the same priority, so only the before and after constraints decide the
        /// order.
        /// </summary>
        public int Priority
        {
            get { return 0;  }
        }

        #endregion
    }
}
