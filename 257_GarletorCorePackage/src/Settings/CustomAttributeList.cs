using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.Core.Package.Settings {
  /// <summary>
  /// Collection data contract for a list of custom attributes
  /// </summary>
  [CollectionDataContractAttribute]
  public sealed class CustomAttributeList : List<CustomAttribute> {
    /// <summary>
    /// Empty constructor for the serializer
    /// </summary>
    public CustomAttributeList() {
    }
  }
}
