/*
 * Groups the package's non-translatable assets: reference, report and resource file lists plus one
 * TMs and one Termbases container. Every member starts non-null and empty, so callers and
 * deserialization can add entries without creating the containers first.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    public class NonTranslatableAssets
    {
        /// <summary>
        /// XmlElement on a list makes XmlSerializer write each LocalFile as its own ReferenceFiles
        /// element directly under the parent, with no wrapper element, and read it back the same
        /// way.
        /// </summary>
        [XmlElement(ElementName = "ReferenceFiles")]
        public List<LocalFile> ReferenceFiles
        {
            get { return _referenceFiles; }
            set { _referenceFiles = value; }
        }

        [XmlElement(ElementName = "ReportFiles")]
        public List<LocalFile> ReportFiles
        {
            get { return _reportFiles; }
            set { _reportFiles = value; }
        }

        [XmlElement(ElementName = "ResourceFiles")]
        public List<ResourceFile> ResourceFiles
        {
            get { return _resourceFiles; }
            set { _resourceFiles = value; }
        }

        [XmlElement(ElementName = "TMs")]
        public TMs TMs
        {
            get { return _TMs; }
            set { _TMs = value; }
        }

        [XmlElement(ElementName = "Termbases")]
        public Termbases Termbases
        {
            get { return _Termbases; }
            set { _Termbases = value; }
        }

        #region private fields

        private List<LocalFile> _referenceFiles = new List<LocalFile>();
        private List<LocalFile> _reportFiles = new List<LocalFile>();
        private List<ResourceFile> _resourceFiles = new List<ResourceFile>();
        private TMs _TMs = new TMs();
        private Termbases _Termbases = new Termbases();

        #endregion
    }
}
