/*
 * Five import options; with no explicit values they number 0 to 4 in declared order.
 */
namespace Garletor.Core.Package.Settings.SettingTypes
{
    public enum TmImportOption
    {
        AlwaysAddNewTranslation,
        OverwriteExistingTranslation,
        LeaveUnchangedTranslation,
        KeepMostRecentTranslation,
        MergeTranslation
    }
}
