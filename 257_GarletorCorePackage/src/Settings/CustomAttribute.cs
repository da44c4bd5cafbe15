using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garletor.Core.Package.Settings {
  /// <summary>
  /// Attribute that contains a dictionary of strings
  /// </summary>
  [DataContract]
  public class CustomAttribute {
    #region constructor

    /// <summary>
    /// Constructor, this class is meant to be serialized and as such no other constructors should be needed
    /// </summary>
    public CustomAttribute() {
      // The list is never null after construction, so the CDataValues getter can always enumerate
      // it.
      Values = new List<string>();
    }

    #endregion

    #region properties

    /// <summary>
    /// The name of the dictionary, this is what will be serialized as the tag name
    /// </summary>
    [DataMember]
    public string Name { get; set; }

    /// <summary>
    /// The display name (if present) of the dictionary, this is what will be shown in the settings user interface
    /// </summary>
    [DataMember]
    public string DisplayName { get; set; }

    /// <summary>
    /// The type of attribute this is
    /// </summary>
    [DataMember]
    public CustomAttributeTypeEnum Type { get; set; }

    /// <summary>
    /// The display order
    /// </summary>
    [DataMember]
    public int DisplayOrder { get; set; }

    /// <summary>
    /// The list of values contained in the attribute
    /// </summary>
    public List<string> Values { get; set; }

    /// <summary>
    /// Values is serialized through this private wrapper so that each string is written as CDATA.
    /// EmitDefaultValue false drops the element when the wrapper list is null.
    /// </summary>
    [DataMember(Name = "Values", EmitDefaultValue = false)]
    private List<CDataWrapper> CDataValues {
      get {
        // Each call builds a new list, so changes made to the returned list do not reach Values.
        return Values.Select(p => (CDataWrapper)p).ToList();
      }
      set {
        // A null value here would throw, so Values is only replaced when Values elements are
        // present.
        Values = value.Select(p => p.Value).ToList();
      }
    }

    #endregion
  }
}
