/*
 * Wraps a public view controller as a docking view whose descriptive properties come from the view
 * context and whose lifecycle calls are passed to the controller. The explorer-bar control is
 * created lazily through the controller. The content control is assembled by first registering a
 * view part built from the controller's extension, then returning the base content. Initialization
 * hands the view context to the controller after base initialization, and deactivation needs both
 * the base and the controller to agree.
 */
using Garletor.Core.PluginFramework.Integration;
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Implementation.Integration;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
	internal class InternalDockingViewAdaptor : AbstractDockingView
	{
		private readonly Lazy<InternalUIControlAdapter> _explorerBarControl;
		private readonly IViewContext _viewContext;

		#region Overrides of AbstractDockingView

		public override string Id => _viewContext.Id;

		public override string Name => _viewContext.Name;

		public override string Description => _viewContext.Description;

		public override Icon Icon => _viewContext.Icon;

		/// <summary>
		/// HelpTopic comes from the ViewAttribute on the controller's runtime type rather than from
		/// the view context.
		/// </summary>
		public override string HelpTopic => ((Extensions.ViewAttribute) Attribute.GetCustomAttribute(PublicViewController.GetType(), typeof(Extensions.ViewAttribute))).HelpTopic;

		public override Keys Shortcut => _viewContext.Shortcut;

		public override bool Available => _viewContext.Available;

		public override bool Enabled => _viewContext.Enabled;

		/// <summary>
		/// InsertAfter and InsertBefore exist only on PublicViewContextAdapter, so the context
		/// passed in must be that type or these casts throw InvalidCastException.
		/// </summary>
		public override string InsertAfter => ((PublicViewContextAdapter)_viewContext).InsertAfter;

		public override string InsertBefore => ((PublicViewContextAdapter)_viewContext).InsertBefore;

		public InternalDockingViewAdaptor(AbstractViewController controller, ILoggerFactory loggerFactory, IStudioWindow studioWindow, IViewContext viewContext, IEventAggregator eventAggregator) : base(loggerFactory, studioWindow, eventAggregator)
		{
			PublicViewController = controller;
			_viewContext = viewContext;

			// Every docking view built here uses centered placement.
			CenterMode = DockingViewCenterMode.AlignToCenter;
			_explorerBarControl = new Lazy<InternalUIControlAdapter>(() => new InternalUIControlAdapter(((IViewController)PublicViewController).GetExplorerBarControl()));
		}

		protected override void OnInit(ISettingsGroup settings)
		{
			base.OnInit(settings);

			((IViewController)PublicViewController).Initialize(_viewContext);
		}

		public override IInternalUIControl GetContentControl()
		{
			// Only a controller that supplies a content control gets a view part registered;
			// otherwise just the base content is returned.
			if (((IViewController)PublicViewController).GetContentControl() != null)
			{
				// Without a store entry for this controller no view part is added and the base
				// content is returned unchanged.
				var extensionStoreItem = ExtensionsRepository.Instance.FirstOrDefault(PublicViewController);

				if (extensionStoreItem != null)
				{
					var viewPart = new IntegrationViewPartDescriptor(extensionStoreItem.Extension);
					var part = viewPart.CreateInstance();

					if (part == null)
					{
						throw new Exception("ViewPart CreateInstace failed.");
					}

					var isVisible = false;
					// Capacity is preset to the layout count because every layout is copied into
					// this list.
					var integrationViewPartLayoutInfo = new System.Collections.Generic.List<DockingViewPartLayoutInfo>(viewPart.Layouts.Count);

					for (var index = 0; index < viewPart.Layouts.Count; index++)
					{
						var preferredLayout = viewPart.Layouts[index];
						preferredLayout.TargetConfigurationId = viewPart.Layouts[index].TargetConfigurationId;
						integrationViewPartLayoutInfo.Add(preferredLayout);

						// One bottom-preferring layout is enough: with two layouts of which only
						// the second prefers Bottom, isVisible still ends up true.
						if (preferredLayout.PreferredLocation == DockedLocation.Bottom)
						{
							isVisible = true;
						}
					}

					// ProvidesContent is always set; IsVisible is OR-ed in only when the layout
					// scan found a bottom location.
					var metaDataFlags = ViewPartMetadataFlags.ProvidesContent;
					if (isVisible)
					{
						metaDataFlags|= ViewPartMetadataFlags.IsVisible;
					}

					// A missing icon falls back to the shared plugin image.
					part.Metadata = new IntegrationViewPartMetadata(viewPart.Id, metaDataFlags, integrationViewPartLayoutInfo)
					{
						Title = viewPart.Name,
						Description = viewPart.Description,
						Icon = viewPart.Icon ?? ImageResources.Plugin
					};

					// The part is registered before base.GetContentControl is called, so the base
					// content is fetched after the part is added; each call to this method repeats
					// the registration.
					BaseAddViewPart(part);
				}
			}

			return base.GetContentControl();
		}

		public override IInternalUIControl GetExplorerBarControl()
		{
			return _explorerBarControl.Value;
		}

		public override void Dispose()
		{
			// Disposal is passed to the controller held by this view.
			PublicViewController.Dispose();
		}

		protected override void OnActivate()
		{
			base.OnActivate();

			// The controller hears of activation only after the base activation handling.
			PublicViewController.OnActivationChanged(true);
		}

        public override void Refresh()
        {
            ((IViewController)PublicViewController).Refresh();
        }

        protected override bool OnDeactivate()
		{
			var baseResult = base.OnDeactivate();
	
			// Base deactivation always runs first; the controller is asked only if the base allows
			// it, and its answer decides the result.
			return baseResult && PublicViewController.OnActivationChanged(false);
		}
		#endregion

		private AbstractViewController PublicViewController { get; set; }
	}
}
