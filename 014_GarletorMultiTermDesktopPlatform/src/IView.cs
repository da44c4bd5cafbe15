using System.Windows.Forms;
using Garletor.Core.Settings;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Defines the standard interface for a view extension, that is, for an extension that derives 
    /// from <see cref="IView"/>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The view plugin author must derive from an existing implementation of the interface <see cref="IView"/>, such 
    /// as <see cref="Garletor.MultiTerm.Desktop.Platform.AbstractView"/> or <see cref="Garletor.MultiTerm.Desktop.Platform.AbstractDockingView"/>.
    /// </para>
    /// </remarks>
    public interface IView
    {
        /// <summary>
        /// Gets the view site.
        /// </summary>
        IViewSite ViewSite { get; }

        /// <summary>
        /// Initializes the view.
        /// </summary>
        /// <param name="site">The view site.</param>
        /// <param name="settings">The view settings group.</param>
        /// <remarks>
        /// <para> 
        /// This method calls any implementation of <see cref="IViewWithCommandBars.FillCommandBars"/>, 
        /// which must create and fill the command bars the view requires.  The view can then be assigned toolbars from the
        /// command bars, which will then be displayed in the tabs displayed by studio, one tab for each
        /// view assigned to the area in which the tabs appear. The commands in the toobars will then become enabled 
        /// or disabled by the user selecting a view tab.
        /// </para>
        /// <para>
        /// After the command bars are created and a toolbar is assigned to the view, calling the <see cref="Garletor.MultiTerm.Desktop.Platform.ShowView"/> 
        /// method instructs studio to initialize the <see cref="IView"/> by calling this method in the studio view factory. 
        /// </para>
        /// </remarks>
        void Init(IViewSite site, ISettingsGroup settings);

        /// <summary>
        /// Must be implemented in derived classes to return the control that area content 
        /// studio will display and hide, according to whether or not the view is the active and visible   
        /// view in its area.
        /// </summary>
        /// <returns>The view control.</returns>
        Control GetContentControl();

        /// <summary>
        /// Must be implemented in derived classes to return the control that area content 
        /// studio will display and hide, according to whether or not the view, 
        /// view part or group is the active, visible and expanded.
        /// </summary>
        /// <returns>The combined view and view part control.</returns>
        Control GetExplorerBarControl();

        /// <summary>
        /// Called when studio activates the area the view was first assigned to.
        /// </summary>
        void OnActivate();

        /// <summary>
        /// Called when studio deactivates the area the view was first assigned to.
        /// </summary>
        /// <returns>
        ///     <para><b>True</b>, if area has been deactivated.</para>
        ///     <para><b>False</b>, if area can not be deactivated.</para>
        /// </returns>
        bool OnDeactivate();

        /// <summary>
        /// Called when the view or view part should be refreshed.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Must be implemented in derived classes to save the view's settings, 
        /// to the settings group, as studio shuts down or restarts.
        /// </summary>
        /// <param name="settings">The settings group.</param>
        void SaveState(ISettingsGroup settings);

        /// <summary>
        /// Must be implemented in derived classes to perform the release or 
        /// cleanup tasks as studio shuts down or restarts.
        /// </summary>
        void Dispose();
    }
}
