/*
 * Three ways to treat a UTF byte order mark: keep, add, or remove.
 */
namespace Garletor.FileTypeSupport.Filters.Json.Settings
{
    public enum UtfBomHandling
    {
        DontAddIfNotPresent, AddIfNotPresent, RemoveIfPresent
    }
}
