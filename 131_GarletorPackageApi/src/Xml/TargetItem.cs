/*
 * Extends Item with a WordCountInformation object created with each instance, so a new target item
 * already has one to fill with its counts.
 */
namespace Garletor.PackageApi.Xml
{
    public class TargetItem : Item
    {
        [System.Xml.Serialization.XmlElement(ElementName = "WordCountInformation")]
        public WordCountInformation WordCountInformation
        {
            get { return _wordCountInformation; }
            set { _wordCountInformation = value; }
        }

        #region private fields

        private WordCountInformation _wordCountInformation = new WordCountInformation();

        #endregion
    }
}
