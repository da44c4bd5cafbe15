/*
 * Holds one quality category for XML storage: identity and name as attributes, text fields as
 * child elements, and its subcategories as a nested SubCategories list of SubCategoryItem
 * elements.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Profiles.Core
{
    public class CategoryItem : IExtensibleDataObject
    {
        [XmlAttribute("Id")]
        public Guid Id { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlElement("Abbreviation")]
        public string Abbreviation { get; set; }

        [XmlElement("CommentHint")]
        public string CommentHint { get; set; }

        [XmlElement("CommentRequired")]
        public bool CommentRequired { get; set; }

        [XmlElement("Description")]
        public string Description { get; set; }

        [XmlArrayAttribute("SubCategories")]
        [XmlArrayItem("SubCategoryItem", typeof(SubCategoryItem))]
        public List<SubCategoryItem> SubCategories { get; set; }

        /// <summary>
        /// Sets every string to empty and creates the list, so a category built here, or read from
        /// XML that lacks those elements, has no null members; every new item starts with the same
        /// Id value until one is set.
        /// </summary>
        public CategoryItem()
        {
            this.Abbreviation = string.Empty;
            this.CommentHint = string.Empty;
            this.CommentRequired = false;
            this.Description = string.Empty;
            this.Id = new Guid();
            this.Name = string.Empty;
            this.SubCategories = new List<SubCategoryItem>();
        }

        #region IExtensibleDataObject Members

        public ExtensionDataObject ExtensionData { get; set; }

        #endregion
    }
}
