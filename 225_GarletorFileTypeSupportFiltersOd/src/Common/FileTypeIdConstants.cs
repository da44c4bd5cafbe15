namespace Garletor.FileTypeSupport.Filters.Odf.Common
{
  /// <summary>
  /// Identifiers for the three OpenDocument kinds this filter handles; each string must stay
  /// identical wherever a file type is registered or matched.
  /// </summary>
  internal static class FileTypeIdConstants
  {
    public const string OdtFileTypeId = "Odt 1.0.0.0";
    public const string OdpFileTypeId = "Odp 1.0.0.0";
    public const string OdsFileTypeId = "Ods 1.0.0.0";
  }
}
