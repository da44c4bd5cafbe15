/*
 * Kinds of document; NotSupported comes first, so it is the default value of this enum.
 */
namespace Garletor.FileTypeSupport.Filters.Odf.Common
{
  public enum OdfType
  {
    NotSupported,
    Odt,
    Odp,
    Ods
  }
}
