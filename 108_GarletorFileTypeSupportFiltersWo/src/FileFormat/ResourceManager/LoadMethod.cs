/*
 * A default-initialized LoadMethod is FromCallingCode, since that member has value zero.
 */
namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.ResourceManager
{
    public enum LoadMethod
    {
        FromCallingCode,
        FromCurrentCode
    }
}
