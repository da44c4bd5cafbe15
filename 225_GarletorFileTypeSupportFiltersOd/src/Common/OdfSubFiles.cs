/*
 * Names the sub-files of a document: Meta, Styles, Content and SubOdsContent.
 */
namespace Garletor.FileTypeSupport.Filters.Odf.Common
{
  public enum OdfSubFiles
  {
    Meta,
    Styles,
    Content,
    SubOdsContent,
  }
}
