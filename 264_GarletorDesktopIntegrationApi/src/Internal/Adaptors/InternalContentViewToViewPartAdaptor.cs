/*
 * Lets a content view controller be hosted as a view part. The controller's content control is
 * wrapped lazily on the first GetControl call and reused afterwards. Activation and deactivation
 * are passed to the controller after the base handling.
 */
using System;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.Platform;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
	internal class InternalContentViewToViewPartAdaptor :AbstractViewPart
	{
		private readonly Lazy<InternalUIControlAdapter> _control;

		public InternalContentViewToViewPartAdaptor(AbstractViewController viewController)
		{
			Controller = viewController;
			_control = new Lazy<InternalUIControlAdapter>(() => new InternalUIControlAdapter(((IViewController)Controller).GetContentControl()));
		}

		#region Overrides of AbstractViewPart

		public override IInternalUIControl GetControl()
		{
			return _control.Value;
		}

		public override void OnActivate()
		{
			base.OnActivate();

			Controller.OnActivationChanged(true);
		}

		public override bool OnDeactivate()
		{
			// Short-circuit: if the base refuses deactivation the controller is not told;
			// otherwise the controller's answer decides.
			return base.OnDeactivate() && Controller.OnActivationChanged(false);
		}
		#endregion

		private AbstractViewController Controller { get; set; }
	}
}
