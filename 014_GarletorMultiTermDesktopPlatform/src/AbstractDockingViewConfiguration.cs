using System.Windows.Forms;


namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Abstract implementation of IDockingViewConfiguration
    /// </summary>
    public abstract class AbstractDockingViewConfiguration : IDockingViewConfiguration
    {
        /// <summary>
        /// Update the layout of each ViewPart in a view
        /// </summary>
        /// <param name="view">IDockingView to update</param>
        public void UpdateLayout(IDockingView view)
        {
            // Each docked part gets exactly one SetLayoutInfo call, either from the stored layout
            // or from the initial one.
            foreach (IViewPartReference viewPartReference in view.DockedViewParts)
            {
                // A stored layout from the active configuration wins over the initial layout and
                // the default layout.
                DockingViewPartLayoutInfo layoutInfo = view.GetActiveConfigurationLayoutExtension(viewPartReference);
                if (layoutInfo != null)
                {
                    // Setting the reference acts as a way for us to set partial updates on a layout info, as we
                    // don't set the full layout info, we set it on the reference directly.
                    view.SetLayoutInfo(viewPartReference, layoutInfo);
                    continue;
                }

                // The view's default layout is passed in, so a subclass can return it unchanged or
                // change it.
                layoutInfo = GetInitialLayout(viewPartReference, view.GetDefaultLayoutInfo(viewPartReference));
                if (layoutInfo == null)
                {
                    // Ideally the user will override GetInitialLayout and return an appropriate layout info, but we should
                    // always provide valid behaviour, so we will set a layout info with reasonable defaults that will ensure
                    // it is hidden.
                    layoutInfo = new DockingViewPartLayoutInfo();
                    // Without this, a null from GetInitialLayout leaves the part with no layout;
                    // this fallback keeps it hidden, pinned, tabbed, at the bottom and 200 high.
                    layoutInfo.Visible = false;
                    layoutInfo.Pinned = true;
                    layoutInfo.PreferredGroupStyle = DockingGroupStyle.Tab;
                    layoutInfo.PreferredLocation = DockedLocation.Bottom;
                    layoutInfo.PreferredHeight = 200;
                }

                view.SetLayoutInfo(viewPartReference, layoutInfo);
            }
        }
        /// <summary>
        /// Gets the initial layout for a ViewPart.
        /// </summary>
        /// <param name="viewPartReference">The viewpart to set the layout for</param>
        /// <param name="defaultLayoutInfo">The layout info of the viewpart to use as a default.</param>
        /// <returns>The layout info of the view part</returns>
        protected abstract DockingViewPartLayoutInfo GetInitialLayout(IViewPartReference viewPartReference, DockingViewPartLayoutInfo defaultLayoutInfo);
    }
}
