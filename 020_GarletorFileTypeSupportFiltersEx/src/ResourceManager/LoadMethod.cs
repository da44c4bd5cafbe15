/*
 * Two-value load choice; FromCallingCode is 0 and is therefore the default.
 */
namespace Garletor.FileTypeSupport.Filters.Excel.ResourceManager
{
    public enum LoadMethod
    {
        FromCallingCode,
        FromCurrentCode
    }
}
