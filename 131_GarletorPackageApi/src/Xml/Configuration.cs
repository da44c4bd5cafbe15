/*
 * Holds a configuration's language pairs and content types as two lists that start empty, so a new
 * instance can be filled with Add without assigning them first.
 */
using System.Collections.Generic;

namespace Garletor.PackageApi.Xml
{       
    public class Configuration : PackageObject
    {
        public List<LanguagePair> LanguagePairs
        {
            get { return _languagePairs; }
            set { _languagePairs = value; }
        }

        public List<ContentType> ContentTypes
        {
            get { return _contentTypes; }
            set { _contentTypes = value; }
        }

        #region private fileds

        private List<LanguagePair> _languagePairs = new List<LanguagePair>();  
        private List<ContentType> _contentTypes = new List<ContentType>();
        #endregion
    }
}
