using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Garletor.Core.Package.Settings;

namespace Garletor.ProjectAutomation.Settings.CustomAttributes
{
    /// <summary>
    /// Type of the custom attribute in the dialog box.
    /// </summary>
    public enum CustomAttributeTypeEnum
    {
        /// <summary>
        /// Integer
        /// </summary>
        Int,
        /// <summary>
        /// String (text)
        /// </summary>
        String,
        /// <summary>
        /// Yes/No
        /// </summary>
        Bool,
        /// <summary>
        /// Date
        /// </summary>
        Date,
        /// <summary>
        /// File
        /// </summary>
        Attachment,
        /// <summary>
        /// Html rich text editor
        /// </summary>
        Html,
        /// <summary>
        /// URL
        /// </summary>
        Url,
        /// <summary>
        /// A list of values from which to select a single value.
        /// </summary>
        List
    }

    /// <summary>
    /// Defines the behavior of a single custom metadata control in the dialog box.
    /// </summary>
    [DataContract]
    public class CustomAttribute
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CustomAttribute()
        {
            // Values starts as an empty list so the CDataValues getter can project it during
            // serialization without a null check. Assigning null to Values makes that getter
            // throw.
            Values = new List<string>();
        }

        /// <summary>
        /// Identifier for the custom metadata. 
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Label for custom metadata. 
        /// This property is the value that will show up in multilingual dialog box.
        /// </summary>
        [DataMember]
        public string DisplayName { get; set; }
        /// <summary>
        /// Defines the type of the control.
        /// </summary>
        [DataMember]
        public CustomAttributeTypeEnum Type { get; set; }
        /// <summary>
        /// Order for controls in the dialog box. All custom metadata defined in the
        /// dialog box will be sorted by this order before appearing in the dialog box.
        /// </summary>
        [DataMember]
        public int DisplayOrder { get; set; }
        /// <summary>
        /// Gets or sets the collection of values used by this item.
        /// Defaults to an empty collection.
        /// </summary>
        public List<string> Values { get; set; }
        /// <summary>
        /// Property used by DataContract serialization for serializing Values.
        /// </summary>
        [DataMember(Name = "Values", EmitDefaultValue = false)]
        private List<CDataWrapper> CDataValues
        {
            // Each string is wrapped in a CDataWrapper on the way out, and only the wrappers are
            // written under the member name "Values". Values itself carries no DataMember, so it
            // is never serialized twice.
            get { return Values.Select(p => (CDataWrapper)p).ToList(); }
            // During deserialization this setter replaces Values with a new list of the wrapped
            // strings. Because EmitDefaultValue is false, a null list is not written at all, and
            // Values then keeps the empty list from the constructor.
            set { Values = value.Select(p => p.Value).ToList(); }
        }
    }

    /// <summary>
    /// Generic list of CustomAttribute
    /// </summary>
    [CollectionDataContract]
    public sealed class CustomAttributeList : List<CustomAttribute>
    {
    }
}
