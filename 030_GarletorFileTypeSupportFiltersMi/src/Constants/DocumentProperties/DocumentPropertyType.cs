/*
 * Names the three kinds of document property: core, extended and custom.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants.DocumentProperties
{
    internal enum DocumentPropertyType
    {
        Core,
        Extended,
        Custom
    }
}
