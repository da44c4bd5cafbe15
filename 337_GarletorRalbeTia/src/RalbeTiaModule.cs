using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.RalbeTia.Actions;
using Garletor.RalbeTia.Interfaces;
using Garletor.RalbeTia.Services;
using Garletor.RalbeTia.ViewPart;

namespace Garletor.RalbeTia
{
	/// <summary>
	/// The useful tips: the welcome flow shown once the licence is found active, the tips panel of the
	/// views and the action that opens all tips.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class RalbeTiaModule : IModule
	{
		public void Initialize(IContainer container)
		{
			container.Register<IRalbeTiaService, RalbeTiaService>(Lifestyle.Singleton);
			container.Register<IRalbeTiaTelemetryRecorder, RalbeTiaTelemetryRecorder>(Lifestyle.Singleton);
			container.Register<IWindowOwner, WindowOwner>(Lifestyle.Singleton);
			container.Register<IWindowBuilder, WindowBuilder>();
			container.AppendCollection<IStudioStartupAction, RalbeTiaStartup>();
			container.AppendCollection<IActionMetaData, UsefulTipsCollectionHelpActionMetadata>();
			container.AppendCollection<IViewPartMetadata, TipsViewPartMetadata>();
		}

		public void MinimumAPIFunctionality(IContainer container)
		{
		}

		/// <summary>
		/// A link in a tip to another tip finds the service through the global services.
		/// </summary>
		public void StartServices(IContainer container)
		{
			GlobalServices.Context.RegisterService(container.GetInstance<IRalbeTiaService>());
		}
	}
}
