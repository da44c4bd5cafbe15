/*
 * Data contracts for assessment categories: a shared base holding identity, naming and comment
 * fields, a category that nests a list of sub-categories, and a collection type that writes each
 * entry as a Category element. The derived category keeps undeclared elements in ExtensionData,
 * while the base type has no such store of its own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings.SettingTypes
{
    [DataContract(Namespace = "http://www.garletor.com/projectapi")]
    public class AssessmentBaseCategoryConfigurationItem
    {
        [DataMember(Name = "Id")]
        public Guid Id { get; set; }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "Abbreviation")]
        public string Abbreviation { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        [DataMember(Name = "CommentHint")]
        public string CommentHint { get; set; }

        /// <summary>
        /// With EmitDefaultValue off, a false value is not written, and a missing element reads
        /// back as false, so the two cannot be told apart.
        /// </summary>
        [DataMember(Name = "CommentRequired", EmitDefaultValue = false)]
        public bool CommentRequired { get; set; }
    }

    [DataContract(Namespace = "http://www.garletor.com/projectapi", Name = "Category")]
    public sealed class AssessmentCategoryConfigurationItem : AssessmentBaseCategoryConfigurationItem, IExtensibleDataObject
    {

        /// <summary>
        /// The data contract serializer runs no constructor, so this stays null when the element is
        /// absent; callers should not assume an empty list.
        /// </summary>
        [DataMember(Name = "SubCategories")]
        public IList<AssessmentSubCategoryConfigurationItem> SubCategories { get; set; }

        #region IExtensibleDataObject Members
        public ExtensionDataObject ExtensionData { get; set; }
        #endregion
    }

    [CollectionDataContract(Namespace = "http://www.garletor.com/projectapi", Name = "AssessmentCategories", ItemName = "Category")]
    public class AssessmentCategoryConfigurationList : List<AssessmentCategoryConfigurationItem>
    {
    }
}
