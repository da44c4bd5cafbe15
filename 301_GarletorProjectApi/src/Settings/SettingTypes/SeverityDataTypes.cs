/*
 * Data contracts for assessment severities and their list, written as AssessmentSeverities with
 * one Severity element per entry. Each severity has an Id and a Name, plus type, score and
 * position fields that are left out of the output when they hold their default values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings.SettingTypes
{
    [DataContract(Namespace = "http://www.garletor.com/projectapi", Name = "Severity")]
    public sealed class AssessmentSeverityConfigurationItem : IExtensibleDataObject
    {
        #region IExtensibleDataObject Members
        public ExtensionDataObject ExtensionData { get; set; }
        #endregion

        [DataMember(Name = "Id")]
        public Guid Id { get; set; }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        /// <summary>
        /// A null type is not written.
        /// </summary>
        [DataMember(Name = "Type", EmitDefaultValue = false)]
        public string Type { get; set; }

        /// <summary>
        /// A score of 0 is not written, and an absent Score reads back as 0, so a zero score and a
        /// missing one look the same.
        /// </summary>
        [DataMember(Name = "Score", EmitDefaultValue = false)]
        public int Score { get; set; }

        /// <summary>
        /// Written under the element name Order although the property is OrderInList; like Score, a
        /// value of 0 is left out.
        /// </summary>
        [DataMember(Name = "Order", EmitDefaultValue = false)]
        public int OrderInList { get; set; }
    }

    [CollectionDataContract(Namespace = "http://www.garletor.com/projectapi", Name = "AssessmentSeverities", ItemName = "Severity")]
    public class AssessmentSeverityConfigurationList : List<AssessmentSeverityConfigurationItem>
    {
    }
}
