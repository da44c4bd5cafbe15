/*
 * Data contract for an assessment sub-category, written as SubCategory; it inherits every base
 * category field and adds a ParentId Guid.
 */
using System;
using System.Runtime.Serialization;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings.SettingTypes
{
    [DataContract(Namespace = "http://www.garletor.com/projectapi", Name = "SubCategory")]
    public sealed class AssessmentSubCategoryConfigurationItem : AssessmentBaseCategoryConfigurationItem, IExtensibleDataObject
    {
        [DataMember(Name = "ParentId")]
        public Guid ParentId { get; set; }

        #region IExtensibleDataObject Members
        /// <summary>
        /// Holds elements this contract does not declare, so they are written back unchanged after
        /// a read.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
        #endregion
    }
}
