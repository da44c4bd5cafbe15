/*
 * Serializes as a DocumentTypes element with one DocumentType element per item; otherwise a plain
 * list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.Core.Package.Settings.SettingTypes
{
    [CollectionDataContract(Namespace = "http://www.garletor.com/projectapi", Name = "DocumentTypes", ItemName = "DocumentType")]
    public class DocumentTypeConfigurationList : List<DocumentTypeConfigurationItem>
    {
    }
}
