using Infragistics.Win.UltraWinStatusBar;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars;

namespace Garletor.Desktop.Platform.WinForms
{
    /// <summary>
    /// Implements <see cref="AbstractCommandBarItem"/> for Infragistics status bars. You should derive from this class to implement
    /// your own status bar items for Infragistics status bars.
    /// </summary>
    abstract class IgAbstractStatusBarItem : AbstractCommandBarItem
    {
        private UltraStatusPanel _panel;

        /// <summary>
        /// Constructs a status bar item with the given id.
        /// </summary>
        /// <param name="id">The id.</param>
        public IgAbstractStatusBarItem(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Creates a new native Infragistics status bar panel (if it hasn't been previously created) and inserts it into
        /// the given native command bar item collection.
        /// </summary>
        /// <param name="nativeCommandBarItemCollection">The native command bar item collection.</param>
        /// <param name="index">The index.</param>
        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            // The panel is built only once per item; later calls reuse it, so OnPanelCreated runs
            // at most once while the same panel may be inserted again at a new index.
            if (_panel == null)
            {
                _panel = new UltraStatusPanel();
                _panel.Key = Id;
                // Tag points back to this item so code holding only the native panel can find its
                // owner.
                _panel.Tag = this;
                OnPanelCreated();
            }

            InsertIntoNativeCommandBarItemCollection(nativeCommandBarItemCollection, index, _panel);
            // Runs on every Create call, including reinsertions of an existing panel, so overrides
            // must tolerate being called more than once.
            OnPanelAdded();
        }

        /// <summary>
        /// Cleans up the Infragistics status bar panel if it has been created.
        /// </summary>
        public override void Dispose()
        {
            if (_panel != null)
            {
                _panel.Dispose();
                // Clearing the field makes Dispose safe to call twice and lets a later Create
                // build a fresh panel and run OnPanelCreated again.
                _panel = null;
            }
        }

        /// <summary>
        /// Implement in derived classes to initialize the newly created native Infragistics status bar panel.
        /// </summary>
        protected internal abstract void OnPanelCreated();

        /// <summary>
        /// Implement in derived classes to perform additional work after the native Infragistics status bar panel
        /// has been added to the collection.
        /// </summary>
        protected internal virtual void OnPanelAdded() { }

        /// <summary>
        /// Gets the native Infragistics status bar panel.
        /// </summary>
        /// <value>The panel.</value>
        internal UltraStatusPanel Panel
        {
            // Null before the first Create and after Dispose.
            get { return _panel; }
        }

        /// <summary>
        /// Helper method to get Infragistics' mapping of the label resizing modes (<see cref="CommandBarLabelSizingMode"/>)
        /// to its own.
        /// </summary>
        /// <param name="sizingMode">The label sizing mode.</param>
        protected PanelSizingMode GetPanelSizingMode(CommandBarLabelSizingMode sizingMode)
        {
            switch (sizingMode)
            {
                case CommandBarLabelSizingMode.Content:
                    return PanelSizingMode.Automatic;
                case CommandBarLabelSizingMode.None:
                    return PanelSizingMode.Fixed;
                case CommandBarLabelSizingMode.Spring:
                    return PanelSizingMode.Spring;
                // Any value not listed, including ones added to the enum later, falls back to a
                // fixed width like None.
                default:
                    return PanelSizingMode.Fixed;
            }
        }
    }
}
