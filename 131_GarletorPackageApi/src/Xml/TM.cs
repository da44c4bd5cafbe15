/*
 * Base type for LocalTM and RemoteTM, giving both a language pair list that starts empty alongside
 * the PackageObject members.
 */
using System.Collections.Generic;

namespace Garletor.PackageApi.Xml
{
    public class TM : PackageObject
    {
        public List<LanguagePair> LanguagePairs
        {
            get { return _languagePairs; }
            set { _languagePairs = value; }
        }

        #region private fileds

        private List<LanguagePair> _languagePairs = new List<LanguagePair>();  
        #endregion
    }
}
