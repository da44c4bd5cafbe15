using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMe.UI
{
	/// <summary>
	/// The TellMe box: one box for the studio, shown as the popup of its action on the ribbon's right side.
	/// </summary>
	public class TellMeUIModule : IModule
	{
		public void Initialize(IContainer container)
		{
			container.Register<TellMeControl, TellMeControl>(Lifestyle.Singleton);
			container.Register<ITellMeControl>(() => container.GetInstance<TellMeControl>(), Lifestyle.Singleton);
			container.AppendCollection<IActionMetaData, TellMeCommandBarActionMetaData>();
		}

		public void MinimumAPIFunctionality(IContainer container)
		{
		}

		public void StartServices(IContainer container)
		{
		}
	}
}
