using System.Runtime.Serialization;

namespace Garletor.ProjectApi.Server.Model
{
    /// <summary>
    /// Every member has the default Order, so the serializer writes them in alphabetical order, not
    /// declaration order.
    /// </summary>
    [DataContract(Name = "ConfirmationStatistics", IsReference = true)]
    public class ConfirmationStatistics
    {
        [DataMember]
        public CountData Unspecified
        { get; set; }

        [DataMember]
        public CountData Draft
        { get; set; }

        [DataMember]
        public CountData Translated
        { get; set; }

        [DataMember]
        public CountData RejectedTranslation
        { get; set; }

        [DataMember]
        public CountData ApprovedTranslation
        { get; set; }

        [DataMember]
        public CountData RejectedSignOff
        { get; set; }

        [DataMember]
        public CountData ApprovedSignOff
        { get; set; }
        
    }
}
