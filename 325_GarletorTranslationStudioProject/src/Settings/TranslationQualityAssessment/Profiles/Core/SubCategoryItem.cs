/*
 * Describes one subcategory with the same fields as a category plus ParentId, a Guid of the same
 * type as a category's Id; unlike CategoryItem it has no nested list.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles.Core
{
    public class SubCategoryItem : IExtensibleDataObject
    {
        [XmlAttribute("Id")]
        public Guid Id { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Stored as its own attribute and not checked against the Id of the CategoryItem whose
        /// list holds this item.
        /// </summary>
        [XmlAttribute("ParentId")]
        public Guid ParentId { get; set; }

        [XmlElement("Abbreviation")]
        public string Abbreviation { get; set; }

        [XmlElement("CommentHint")]
        public string CommentHint { get; set; }

        [XmlElement("CommentRequired")]
        public bool CommentRequired { get; set; }

        [XmlElement("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Gives every string an empty default so none is null.
        /// </summary>
        public SubCategoryItem()
        {
            this.Abbreviation = string.Empty;
            this.CommentHint = string.Empty;
            this.CommentRequired = false;
            this.Description = string.Empty;
            this.Id = new Guid();
            this.Name = string.Empty;
            this.ParentId = new Guid();
        }

        #region IExtensibleDataObject Members

        public ExtensionDataObject ExtensionData { get; set; }

        #endregion
    }
}
