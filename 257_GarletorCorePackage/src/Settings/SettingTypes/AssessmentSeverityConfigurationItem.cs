/*
 * Data contract for one assessment severity, written as a Severity element with the members below.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.Core.Package.Settings.SettingTypes
{
    [DataContract(Namespace = "http://www.garletor.com/projectapi", Name = "Severity")]
    public sealed class AssessmentSeverityConfigurationItem : IExtensibleDataObject
    {
        [DataMember(Name = "Id")]
        public Guid Id { get; set; }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "Type", EmitDefaultValue = false)]
        public string Type { get; set; }

        /// <summary>
        /// EmitDefaultValue false drops Score and Order when they are 0, so reading them back
        /// yields 0.
        /// </summary>
        [DataMember(Name = "Score", EmitDefaultValue = false)]
        public int Score { get; set; }

        /// <summary>
        /// The property OrderInList is stored under the element name Order.
        /// </summary>
        [DataMember(Name = "Order", EmitDefaultValue = false)]
        public int OrderInList { get; set; }
        
        /// <summary>
        /// Keeps unrecognized elements read during deserialization so that reserializing writes
        /// them back.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
