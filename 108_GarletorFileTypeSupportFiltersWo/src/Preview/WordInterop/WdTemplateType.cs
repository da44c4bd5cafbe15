/*
 * Three template kinds numbered 0 to 2, and wdNormalTemplate is the default.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Preview.WordInterop
{
    public enum WdTemplateType
    {
        wdNormalTemplate = 0,
        wdGlobalTemplate = 1,
        wdAttachedTemplate = 2
    }
}
