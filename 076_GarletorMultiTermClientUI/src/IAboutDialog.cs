/*
 * About dialog contract: an image path can be set, then shown.
 */
namespace Garletor.MultiTerm.Client.UI
{
    public interface IAboutDialog
    {
        void ShowDialog();

        void SetImage(string imagePath);
    }
}
