/*
 * Wraps an external view as an internal IView. Init must run first: it stores the command bars and
 * service context, builds the view site, and then lets the external view initialise, so those
 * properties are null until then. Activation, deactivation, disposal and control requests are
 * forwarded to the external view.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.PluginFramework.Util;
using Garletor.Core.Settings;
using MideLix.API.UI.View;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Adapters
{
    internal class PublicSimpleViewAdapter : IView, ITopologicalSortable
    {
        private readonly MideLix.API.UI.View.IView _external;

        public PublicSimpleViewAdapter(MideLix.API.UI.View.IView external)
        {
            _external = external;
        }

        public string Name => _external.Name;

        public string Description => _external.Description;

        /// <summary>
        /// The icon is read from the external view's assembly resources on each access, with the
        /// plug-in icon as fallback.
        /// </summary>
        public Icon Icon => PublicConverter.IconFromStream(_external.GetType().Assembly, _external.Icon);

        /// <summary>
        /// Help topic, shortcut, insert positions and priority are fixed, so these views carry no
        /// help, no shortcut and no ordering hints.
        /// </summary>
        public string HelpTopic => string.Empty;

        public Keys Shortcut => Keys.None;

        public bool Available => _external.Available;

        public bool Enabled => _external.Enabled;

        public ISubCommandBars CommandBars { get; private set; }

        public IServiceContext ServiceContext { get; private set; }

        public IViewSite ViewSite { get; private set; }

        public string Id => _external.Id;

        public string InsertBefore => string.Empty;

        public string InsertAfter => string.Empty;

        public int Priority => 0;

        public void Activate()
        {
            _external.Activate();
        }

        public bool Deactivate()
        {
            return _external.Deactivate();
        }

        public void Dispose()
        {
            _external.Dispose();
        }

        /// <summary>
        /// Each call wraps the external control in a new adapter rather than reusing an earlier
        /// one.
        /// </summary>
        public IInternalUIControl GetContentControl()
        {
            return new PublicUIControlAdapter(_external.GetContentControl());
        }

        public IInternalUIControl GetExplorerBarControl()
        {
            return new PublicUIControlAdapter(_external.GetExplorerBarControl());
        }

        public void Init(ISettingsGroup settings, IServiceContext serviceContext, ISubCommandBars subCommandBars)
        {
            CommandBars = subCommandBars;
            ServiceContext = serviceContext;
            ViewSite = new Implementation.ViewSite(this, subCommandBars, serviceContext);
            _external.OnInit();
        }

        public void Refresh()
        {

        }

        public void SaveState(ISettingsGroup settings)
        {

        }
    }
}
