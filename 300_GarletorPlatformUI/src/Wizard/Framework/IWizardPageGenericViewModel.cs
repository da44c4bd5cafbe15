/*
 * Page view model that receives shared wizard data and is contravariant in its data type.
 */
namespace Garletor.Platform.UI.Wizard.Framework
{
    public interface IWizardPageGenericViewModel<in TWizardData> : IWizardPageVM
    {
        void SetSharedData(TWizardData data);
    }
}
