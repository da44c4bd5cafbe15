/*
 * Chooses whether a UTF-8 byte order mark is preserved, added or removed.
 */
namespace Garletor.FileTypeSupport.Native.RegEx
{
    public enum WriteUtf8BomType
    {
        Preserve,
        AddIfMissing,
        RemoveIfPresent
    }
}
