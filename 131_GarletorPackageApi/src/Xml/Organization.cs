/*
 * Top of the package object tree: an organization's projects and configurations as lists, plus one
 * NonTranslatableAssets object, all created empty at construction.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.PackageApi.Xml
{
    public class Organization : PackageObject
    {
        /// <summary>
        /// With IsNullable on the array items, XmlSerializer keeps null entries in the list and
        /// writes them as nil items inside the wrapper element instead of dropping them.
        /// </summary>
        [XmlArrayItem(IsNullable = true)]
        public List<Project> Projects
        {
            get { return _projects; }
            set { _projects = value; }
        }

        [XmlArrayItem(IsNullable = true)]
        public List<Configuration> Configurations
        {
            get { return _configurations; }
            set { _configurations = value; }
        }

        [XmlElement(ElementName = "NonTranslatableAssets")]
        public NonTranslatableAssets NonTranslatableAssets
        {
            get { return _nonTranslatableAssets; }
            set { _nonTranslatableAssets = value; }
        }

        #region private fields

        private List<Project> _projects = new List<Project>();
        private List<Configuration> _configurations = new List<Configuration>();
        private NonTranslatableAssets _nonTranslatableAssets = new NonTranslatableAssets();

        #endregion
    }
}
