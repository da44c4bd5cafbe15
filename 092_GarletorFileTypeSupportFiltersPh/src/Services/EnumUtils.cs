/*
 * Converts a string to enum T with case-sensitive Enum.Parse, which throws when no member matches.
 */
namespace Garletor.FileTypeSupport.Filters.Photoshop.Services
{
    internal static class EnumUtils
    {
        public static T ParseEnum<T>(string value) where T : struct
        {
            return (T)System.Enum.Parse(typeof(T), value);
        }
    }
}
