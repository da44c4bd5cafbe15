using System.Runtime.Serialization;

namespace Garletor.ProjectApi.Server.Model
{
    /// <summary>
    /// Counts are plain int, so each is limited to about 2.1 billion and has no null state: a
    /// missing element reads back as 0.
    /// </summary>
    [DataContract(Name = "CountData", IsReference = true)]
    public class CountData
    {
        [DataMember]
        public int Characters { get; set; }

        [DataMember]
        public int Placeables { get; set; }

        [DataMember]
        public int Segments { get; set; }

        [DataMember]
        public int Tags { get; set; }

        [DataMember]
        public int Words { get; set; }

    }
}
