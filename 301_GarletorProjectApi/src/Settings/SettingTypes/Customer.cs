/*
 * Data contract for a customer made of a Guid, a name and an email; it has no ExtensionData, so
 * any undeclared elements are dropped on a round trip.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.ProjectApi.Settings.SettingTypes
{
    [DataContract(Namespace = "http://www.garletor.com/projectapi", Name = "Customer")]
    public class Customer
    {
        [DataMember(Name = "Guid")]
        public Guid Guid { get; set; }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "Email")]
        public string Email { get; set; }
    }
}
