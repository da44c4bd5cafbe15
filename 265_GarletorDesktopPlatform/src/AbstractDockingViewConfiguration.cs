namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Base class for an <see cref="IDockingViewConfiguration"/>.
    /// </summary>
    public abstract class AbstractDockingViewConfiguration : IDockingViewConfiguration
    {
        #region Public methods
        /// <summary>
        /// Updates the view part layout for the specified <see cref="IDockingView"/>.
        /// </summary>
        /// <param name="view">The view to update.</param>
        public void UpdateLayout(IDockingView view)
        {
            // The view's default layout info is fetched for each part and passed to
            // GetInitialLayout, which may return it, adjust it or ignore it.
            foreach (var viewPart in view.DockedViewParts)
            {
                // A layout the active configuration already holds wins; the initial and fallback
                // layouts only apply to parts that have none yet.
                var layout = view.GetActiveConfigurationLayoutExtension(viewPart);
                if (layout == null)
                {
                    layout = GetInitialLayout(viewPart, view.GetDefaultLayoutInfo(viewPart));
                    if (layout == null)
                    {
                        // Fallback when the subclass supplies no initial layout: hidden, pinned,
                        // tabbed at the bottom with a height of 200.
                        layout = new DockingViewPartLayoutInfo
                        {
                            Visible = false,
                            Pinned = true,
                            PreferredGroupStyle = DockingGroupStyle.Tab,
                            PreferredLocation = DockedLocation.Bottom,
                            PreferredHeight = 200
                        };
                    }
                }

                // Runs for every docked part, so each one gets a layout even if it was only just
                // created here.
                view.SetLayoutInfo(viewPart, layout);
            }
        }
        #endregion
        #region Protected methods
        /// <summary>
        /// Returns the initial layout for the view part reference. It is only used when the view has
        /// no active configuration layout for the view part yet.
        /// </summary>
        /// <param name="viewPartReference">The view part reference for which to get the layout.</param>
        /// <param name="defaultLayoutInfo">The default layout info as returned by the view for this view part.</param>
        /// <returns>A <see cref="DockingViewPartLayoutInfo"/> or <c>null</c>. If <c>null</c> is returned, the view part
        /// is laid out hidden and pinned as a tab at the bottom with a height of 200.</returns>
        protected abstract DockingViewPartLayoutInfo GetInitialLayout(IViewPartReference viewPartReference, DockingViewPartLayoutInfo defaultLayoutInfo);
        #endregion
    }
}
