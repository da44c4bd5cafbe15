namespace Garletor.FileTypeSupport.Filters.Common.DtdSettingsImporter
{
    /// <summary>The declarations a DTD holds that the importers read.</summary>
    public enum DtdNodeType
    {
        Element,
        AttributeList,
        Entity
    }
}
