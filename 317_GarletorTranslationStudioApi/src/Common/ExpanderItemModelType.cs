/*
 * Two display kinds for an expander item: plain text or progress.
 */
namespace Garletor.TranslationStudio.Api.Common
{
    public enum ExpanderItemModelType
     {
         Text,
         Progress
     }
}
