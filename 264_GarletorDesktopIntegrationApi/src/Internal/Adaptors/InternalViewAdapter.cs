/*
 * Wraps a public view controller as a plain, non-docking platform view. Descriptive properties
 * come from the view context. Content and explorer-bar controls are created lazily through the
 * controller and wrapped once. Activation, refresh and disposal are passed to the controller. On
 * init the controller receives a public view built from this adapter rather than the context given
 * to the constructor.
 */
using System;
using System.Windows.Forms;
using Garletor.Core.PluginFramework.Util;
using Garletor.Core.Settings;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
    internal sealed class InternalViewAdapter : AbstractView, IView, ITopologicalSortable, IDisposable
	{
		private readonly Lazy<IInternalUIControl> _lazyContentControl;
		private readonly Lazy<IInternalUIControl> _lazyExplorerControl;
		private readonly IViewContext _viewContext;
		private AbstractViewController PublicViewController { get; set; }

		#region Overrides of AbstractView		
		public string Id => _viewContext.Id;
		public string Name => _viewContext.Name;
		public string Description => _viewContext.Description;
		public System.Drawing.Icon Icon => _viewContext.Icon;
		/// <summary>
		/// HelpTopic is read from the ViewAttribute on the controller's runtime type, not from the
		/// view context.
		/// </summary>
		public string HelpTopic => ((Extensions.ViewAttribute)Attribute.GetCustomAttribute(PublicViewController.GetType(), typeof(Extensions.ViewAttribute))).HelpTopic;
		public Keys Shortcut => _viewContext.Shortcut;
		public bool Available => _viewContext.Available;
		public bool Enabled => _viewContext.Enabled;
		/// <summary>
		/// Both insert properties cast the context to PublicViewContextAdapter and throw
		/// InvalidCastException for any other context type.
		/// </summary>
		public string InsertAfter => ((PublicViewContextAdapter)_viewContext).InsertAfter;
		public string InsertBefore => ((PublicViewContextAdapter)_viewContext).InsertBefore;
		/// <summary>
		/// Every instance reports the same priority, 0, for ITopologicalSortable.
		/// </summary>
		public int Priority => 0;

		public InternalViewAdapter(AbstractViewController publicViewController, IViewContext context)
		{
			PublicViewController=publicViewController;
		    _viewContext = context;
			// Each Lazy builds its wrapper on the first request and returns the same one
			// afterwards, so each controller getter runs at most once per adapter.
			_lazyContentControl = new Lazy<IInternalUIControl>(() => new InternalUIControlAdapter(((IViewController)PublicViewController).GetContentControl()));
			_lazyExplorerControl = new Lazy<IInternalUIControl>(() => new InternalUIControlAdapter(((IViewController)PublicViewController).GetExplorerBarControl()));
		}

		/// <summary>
		/// Base initialization runs first; then the controller is initialized with
		/// ViewExtensions.ToPublic(this), not with _viewContext as in the docking adaptor.
		/// </summary>
		protected override void OnInit(ISettingsGroup settings)
		{
			base.OnInit(settings);

			((IViewController)PublicViewController).Initialize(ViewExtensions.ToPublic(this));
		}

		public IInternalUIControl GetContentControl()
		{
			return _lazyContentControl.Value;
		}

		public IInternalUIControl GetExplorerBarControl()
		{
			return _lazyExplorerControl.Value;
		}

		public void Dispose()
		{
			PublicViewController.Dispose();
		}

		protected override void OnActivate()
		{
			base.OnActivate();

			// The controller hears of activation only after the base handling.
			PublicViewController.OnActivationChanged(true);
		}

        public override void Refresh()
        {
            ((IViewController)PublicViewController).Refresh();
        }

        protected override bool OnDeactivate()
		{
			var baseResult = base.OnDeactivate();
	
			// Base deactivation always runs; the controller is consulted only if the base allows
			// it, and its answer decides.
			return baseResult && PublicViewController.OnActivationChanged(false);
		}

		#endregion

        public void SaveState(ISettingsGroup settings)
        {
        }
	}
}
