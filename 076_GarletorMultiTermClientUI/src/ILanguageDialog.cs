/*
 * Language dialog whose bool result accompanies a settable SelectedLcid.
 */
namespace Garletor.MultiTerm.Client.UI
{
    public interface ILanguageDialog
    {
        bool ShowLanguageDialog();

        int SelectedLcid
        {
            get;
            set;
        }
    }
}
