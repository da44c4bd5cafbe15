/*
 * Base for status bar items backed by an UltraStatusPanel. Create builds the panel once, keys it
 * by Id and tags it with this item so the panel leads back to it, and lets subclasses set it up in
 * OnPanelCreated. Every Create call then inserts the panel and calls OnPanelAdded. Dispose frees
 * the panel, so a later Create builds a fresh one.
 */
using Infragistics.Win.UltraWinStatusBar;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    internal abstract class IgAbstractStatusBarItem : AbstractCommandBarItem
    {
        #region Fields (1)

        private UltraStatusPanel _panel;

        #endregion Fields

        #region Constructors (1)

        public IgAbstractStatusBarItem(string id)
            : base(id)
        {
        }

        #endregion Constructors

        #region Properties (1)

        internal UltraStatusPanel Panel
        {
            get { return _panel; }
        }

        #endregion Properties

        #region Methods (5)

        protected internal abstract void OnPanelCreated();

        public override void Create(INativeCommandBarItemCollection nativeCommandBarItemCollection, int index)
        {
            if (_panel == null)
            {
                _panel = new UltraStatusPanel();
                _panel.Key = Id;
                _panel.Tag = this;

                // Runs only for a newly built panel, not on each insertion.
                OnPanelCreated();
            }

            InsertIntoNativeCommandBarItemCollection(nativeCommandBarItemCollection, index, _panel);

            OnPanelAdded();
        }

        public override void Dispose()
        {
            if (_panel != null)
            {
                _panel.Dispose();
                _panel = null;
            }
        }

        /// <summary>
        /// Called after every insertion; the base does nothing.
        /// </summary>
        protected internal virtual void OnPanelAdded()
        {
        }

        /// <summary>
        /// AutoSizing maps to Automatic and Spring to Spring; Fixed and any value not listed map to
        /// Adjustable.
        /// </summary>
        protected PanelSizingMode GetPanelSizingMode(CommandBarLabelSizingMode sizingMode)
        {
            switch (sizingMode)
            {
                case CommandBarLabelSizingMode.AutoSizing:
                    return PanelSizingMode.Automatic;

                case CommandBarLabelSizingMode.Fixed:
                    return PanelSizingMode.Adjustable;

                case CommandBarLabelSizingMode.Spring:
                    return PanelSizingMode.Spring;

                default:
                    return PanelSizingMode.Adjustable;
            }
        }

        #endregion Methods
    }
}
