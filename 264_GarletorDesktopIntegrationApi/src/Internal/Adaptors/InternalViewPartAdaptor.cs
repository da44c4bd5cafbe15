/*
 * Hosts a public view-part controller as a platform view part. The constructor links the
 * controller back to this adaptor, and the content control is wrapped lazily on first request.
 * Activation and visibility changes are raised as events on the controller, and the cancelable
 * variants let the controller's handlers decide whether deactivation and hiding go ahead.
 */
using System;
using Garletor.Core.Settings;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
	internal class InternalViewPartAdaptor : AbstractViewPart
	{
		private readonly Lazy<IInternalUIControl> _internalUIControl;

		public InternalViewPartAdaptor(AbstractViewPartController controller)
		{
			Controller = controller;
			// The back-reference is set in the constructor, so the controller can reach its
			// hosting part from creation on.
			Controller.ViewPart = this;
			_internalUIControl = new Lazy<IInternalUIControl>(() => new InternalUIControlAdapter(((IViewPartController)Controller).GetContentControl()));
		}

		#region AbstractViewPart
		public override IInternalUIControl GetControl()
		{
			return _internalUIControl.Value;
		}

		/// <summary>
		/// Initialization is passed to the controller alone; base.OnInit is not invoked here.
		/// </summary>
		protected override void OnInit(ISettingsGroup settings)
		{
			((IViewPartController)Controller).Initialize();
		}

		public override void OnActivate()
		{
			base.OnActivate();

			// The event is raised with the controller as sender, after the base activation
			// handling.
			Controller.ActivationChanged.Raise(Controller, new ActivationChangedEventArgs(true));
		}

		public override bool OnDeactivate()
		{
			// Handlers are raised only when the base allows deactivation, and the cancelable
			// raise's result then decides the return value.
			return base.OnDeactivate() && Controller.ActivationChanged.RaiseCancelable(Controller, new ActivationChangedEventArgs(false));
		}

		public override void OnShow()
		{
			base.OnShow();

			Controller.VisibilityChanged.Raise(Controller, new VisibilityChangedEventArgs(true));
		}

		public override bool OnHide()
		{
			// Same rule as deactivation: a base refusal skips the handlers, and otherwise the
			// handlers' outcome decides whether hiding proceeds.
			return base.OnHide() && Controller.VisibilityChanged.RaiseCancelable(Controller, new VisibilityChangedEventArgs(false));
		}
        public override void Refresh()
        {
            ((IViewPartController)Controller).Refresh();
        }
        #endregion
        private AbstractViewPartController Controller { get; set; }
	}
}
