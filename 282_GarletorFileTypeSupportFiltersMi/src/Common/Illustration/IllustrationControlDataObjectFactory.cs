/*
 * Returns a new, empty illustration control data object on every call; the method can be
 * overridden.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common.Illustration
{
    internal class IllustrationControlDataObjectFactory
    {
        public virtual IllustrationControlDataObject GetIllustrationControlDataObject()
        {
            return new IllustrationControlDataObject();
        }
    }
}
