using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Garletor.Core.Package.Settings;

namespace Garletor.ProjectApi.Settings
{
    [DataContract]
    public class CustomAttribute
    {

	  public CustomAttribute()
	  {
	      Values = new List<string>();
	  }  
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public CustomAttributeTypeEnum Type { get; set; }

        [DataMember]
        public int DisplayOrder { get; set; }

        /// <summary>
        /// CDATA-wrapped list of original values
        /// </summary>
        public List<string> Values { get; set; } // serializer doesn't like CData so we serialize a list of CData wrapped strings throuh the below property

        /// <summary>
        /// Serialized under the name "Values" in place of the plain list. Each string is wrapped on
        /// write and unwrapped on read. DataContractSerializer does not run constructors, so after
        /// reading, Values comes only from this setter.
        /// </summary>
        [DataMember(Name = "Values", EmitDefaultValue = false)]
        private List<CDataWrapper> CDataValues
        {
            get { return Values.Select(p => ((CDataWrapper)p)).ToList(); }
            set { Values = value.Select(p => p.Value).ToList(); }
        }
    }
}
