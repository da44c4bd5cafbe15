using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.Actions
{
    /// <summary>
    /// Opens a package the user picks, through the package opener.
    /// </summary>
    internal class OpenPackageAction : AbstractAction
    {
        private readonly IUIPackageOpener _uIPackageOpener;

        public OpenPackageAction(IUIPackageOpener uIPackageOpener)
        {
            _uIPackageOpener = uIPackageOpener;
        }

        public override void Execute()
        {
            _uIPackageOpener.Execute();
        }
    }
}
