/*
 * Pairs a fixed id with its text from StringResources, looked up once when the item is built and
 * then exposed read-only.
 */
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI
{
    internal class LocalizableComboItem
    {
        string _id;
        string _localized;

        public LocalizableComboItem(string id)
        {
            _id = id;
            // ResourceManager.GetString returns null for a key it lacks, so Localized can be null.
            _localized = StringResources.ResourceManager.GetString(id);
        }

        public string Id
        {
            get
            {
                return _id;
            }
        }

        public string Localized
        {
            get
            {
                return _localized;
            }
        }
    }
}
