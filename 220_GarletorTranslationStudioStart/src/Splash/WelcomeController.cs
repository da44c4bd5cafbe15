/*
 * Supplies the welcome panel for the start view. The constructor builds one WelcomeControl from
 * the two-letter code of the current UI language, and GetControl returns that same instance on
 * every call.
 */
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.TranslationStudio.Start.Splash
{
    [ViewPart(
		Id = "SimpleStartView_WelcomeViewPart",
		Name = "SimpleStartView_Name",
		TargetViewId = "SimpleStartView")]
	[DockingViewPartLayout(DockedArea = DockedArea.Bottom, PreferredLocation = DockedLocation.Left)]
	class WelcomeController : AbstractViewPart
	{
		private readonly WelcomeControl _welcomeControl;

        public WelcomeController(IResourceService resourceService)
		{
            var uilanguage = resourceService.UILanguage.TwoLetterISOLanguageName;
			_welcomeControl = new WelcomeControl(uilanguage);
		}

		public override IInternalUIControl GetControl()
		{
			return _welcomeControl;
		}
	}
}
