/*
 * Marks a tag as either inline within text or structural.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common
{
    public enum TagProperty
    {
        Inline,
        Structure
    }
}
