/*
 * Factory that returns a new hit list settings dialog wrapper on each call.
 */
namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
    internal class HitListSettingDialogWrapperProvider: IHitListSettingDialogWrapperProvider
    {
        public IHitListSettingDialogWrapper CreateDialog()
        {
            return new HitListSettingDialogWrapper();
        }
    }
}
