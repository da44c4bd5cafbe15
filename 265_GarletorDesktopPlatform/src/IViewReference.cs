using System.Drawing;
using System.Windows.Forms;
using IViewFactory=Garletor.Desktop.IntegrationApi.Extensions.IViewFactory;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Exposes public <see cref="IView"/> meta data.
    /// </summary>
    /// <remarks>
    /// This allows us to query the view properties without invoking <see cref="IViewFactory.CreateView"/>.
    /// </remarks>
    public interface IViewReference
    {
        #region Events

        /// <summary>
        /// Occurs when the enabled state has changed.
        /// </summary>
        event ViewReferenceEventHandler EnabledChanged;
        

        /// <summary>
        /// Occurs when the available state has changed.
        /// </summary>
        event ViewReferenceEventHandler AvailableChanged;
        

        #endregion

        #region Properties

        /// <summary>
        /// Gets the view identifier.
        /// </summary>
        string Id
        {
            get;
        }

        /// <summary>
        /// Gets the view name.
        /// </summary>
        string Name
        {
            get;
        }

        /// <summary>
        /// Gets the view description.
        /// </summary>
        string Description
        {
            get;
        }
        

        /// <summary>
        /// Gets the display icon for this view.
        /// </summary>
        Icon Icon
        {
            get;
        }

        /// <summary>
        /// Gets the help topic associated with this view.
        /// </summary>
        string HelpTopic
        {
            get;
        }

        /// <summary>
        /// Gets the default keyboard shortcut for this view.
        /// </summary>
        Keys Shortcut
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether this view is enabled.
        /// </summary>
        bool Enabled
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether this view is available.
        /// </summary>
        bool Available
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether this view has been initialized.
        /// </summary>
        /// <remarks>Initialisation of views is deferred until such time we need them.
        /// This property will return true once the view has been constructed.</remarks>
        bool IsInitialized
        {
            get;
        }

        /// <summary>
        /// Gets the desktop view object.
        /// </summary>
        /// <remarks>This will cause the initialisation of the view even if the view properties e.g. Enabled or Available are not true.</remarks>
	    IView View
	    {
	        get;
	    }

        #endregion
    }
}
