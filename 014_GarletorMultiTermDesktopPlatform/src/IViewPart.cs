using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Defines the standard interface for a view part extension, that is, for an extension that derives 
    /// from <see cref="IViewPart"/>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The view part extension author must derive from an existing implementation of the interface <see cref="IViewPart"/>, such 
    /// as <see cref="Garletor.MultiTerm.Desktop.Platform.AbstractDockingViewPart"/>.
    /// </para>
    /// </remarks>
    public interface IViewPart
    {
        #region View part

        /// <summary>
        /// Gets the view part view site.
        /// </summary>
        IViewPartSite ViewPartSite { get; }

        /// <summary>
        /// Initializes the view part.
        /// </summary>
        /// <param name="site">The view part site.</param>
        /// <param name="settings">The view part settings group.</param>
        /// <remarks>
        /// <para> 
        /// This method calls any implemenation of <see cref="IViewPartWithCommandBars.FillCommandBars"/>, 
        /// which must create and fill the command bars the view part requires.  The view part can then be assigned toolbars from the
        /// command bars, which will then be displayed when a view part tab is displayed by studio. The commands in the toolbars will then become
        /// enabled or disabled by the user selecting a view part tab.
        /// </para>
        /// <para>
        /// After the command bars are created and a toolbar is assigned to the view part, calling the <see cref="Garletor.MultiTerm.Desktop.Platform.IView"/>.<see cref="Garletor.MultiTerm.Desktop.Platform.IViewWithParts.ShowViewPart"/>
        /// method instructs studio to initialize the <see cref="IViewPart"/> by calling this method in the studio view factory. 
        /// </para>
        /// </remarks>
        void Init(IViewPartSite site, ISettingsGroup settings);

        /// <summary>
        /// Must be implemented in derived classes to return the control that the 
        /// studio will use to display and hide according to whether or not the view part is the active and visible view part.
        /// </summary>
        /// <returns>The view part control.</returns>
        Control GetControl();

        /// <summary>
        /// Called when the studio has shown the view part.
        /// </summary>
        void OnShow();

        /// <summary>
        /// Called when the studio is about to hide the view part.
        /// </summary>
        /// <returns>
        ///     <para><b>True</b>, if the view part can be hidden.</para>
        ///     <para><b>False</b>, if the view part cannot be hidden.</para>
        /// </returns>
        bool OnHide();

        /// <summary>
        /// Called when the studio removes the view part.
        /// </summary>
        /// <returns>
        ///     <para><b>True</b>, if the view part can be removed.</para>
        ///     <para><b>False</b>, if the view part cannot be removed.</para>
        /// </returns>
        bool OnRemove();

        /// <summary>
        /// Called when the studio activates the view part.
        /// </summary>
        void OnActivate();

        /// <summary>
        /// Called when the studio is about to deactivate the view part.
        /// </summary>
        /// <returns>
        ///     <para><b>True</b>, if the view part can be deactivated.</para>
        ///     <para><b>False</b>, if the view part cannot be deactivated.</para>
        /// </returns>
        bool OnDeactivate();

        /// <summary>
        /// Called when the view part should be refreshed.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Determines whether the view part is refreshed when activated.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Returns <b>true</b> if the plugin author implements this method and the view is not shown in the view, 
        /// because it is not currently the active view part. 
        /// </para>
        /// <para>
        /// To force the refresh of the view if and when the view is next activated in the view, derived classes must 
        /// use the <see cref="RefreshRequired"/> property.
        /// </para>
        /// <para>
        /// Returns <b>false</b> otherwise.
        /// </para>
        /// </remarks>
        bool LazyRefresh { get; }

        /// <summary>
        /// Derived classes can use this property to mark the view part for lazy refresh the next time that the view part is activated.
        /// </summary>
        bool RefreshRequired { get; set; }

        /// <summary>
        /// Must be implemented in derived classes to save any view part 
        /// settings to the specified settings group.
        /// </summary>
        /// <param name="settings">The view part settings group.</param>
        void SaveState(ISettingsGroup settings);

        /// <summary>
        /// Must be implemented in derived classes to perform the release or 
        /// cleanup tasks as studio shuts down.
        /// </summary>
        void Dispose();

        #endregion
    }
}
