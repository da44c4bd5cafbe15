using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTerm.Core.Resources;

namespace Garletor.MultiTerm.Studio.Common.Utilities
{
    /// <summary>
    /// Generates sequential name
    /// </summary>
    public class UniqueNameGenerator
    {
        /// <summary>
        /// Generated names are cut to this many characters before the uniqueness test, so a cut name
        /// is tested as it is returned.
        /// </summary>
        private const int nameLengthLimit = 50;

        /// <summary>
        /// Gets an unique name
        /// </summary>
        /// <param name="objectNames">Name collection of objects</param>
        /// <param name="nameBase">Name base</param>
        public static string Get(object[] objectNames, string nameBase)
        {
            // The name generator is unbounded, but First never fails because Take(1) always yields
            // a name.
            return Get(objectNames, nameBase, 1).First();
        }

        /// <summary>
        /// Gets an unique name collection
        /// </summary>
        /// <param name="objectNames">Name collection of objects</param>
        /// <param name="nameBase">Name base</param>
        /// <param name="count">Number of names generated</param>
        public static IEnumerable<string> Get(object[] objectNames, string nameBase, int count)
        {
            // Comparison is case-insensitive on each object's ToString, and a null list accepts
            // the base name itself. A null element in the list throws.
            return GenerateNames(nameBase)
                .Select(name => new string(name.Take(nameLengthLimit).ToArray()))
                .Where(candidate => objectNames == null || !objectNames.Any(n => string.Equals(n.ToString(), candidate, System.StringComparison.OrdinalIgnoreCase)))
                .Take(count);
        }

        /// <summary>
        /// Generates a sequential name
        /// </summary>
        /// <param name="nameBase">Name base, for example, default</param>
        /// <param name="beginNameId">Serial number began to increase, for example, 2 for default2</param>
        /// <param name="endNameId">The maximum of the serial number</param>
        private static IEnumerable<string> GenerateNames(string nameBase, int beginNameId = 2, int endNameId = int.MaxValue)
        {
            //return name itself
            yield return nameBase;

            //default (Copy)
            var nameFormat = ResourceLibrary.GetString("Unique_Name_Prefix");
            // The first fallback uses the "Copy" format with the base name only, for example
            // "default (Copy)".
            yield return FitName(nameBase, b => string.Format(nameFormat, b));

            //default2 (Copy 2)
            nameFormat = ResourceLibrary.GetString("Unique_Name_Count_Prefix");
            // Numbering starts at 2 because the plain copy name above stands for the first copy,
            // for example "default (Copy 2)".
            for (int i = beginNameId; i < endNameId; i++)
            {
                // The count format takes the number as {0} and the base name as {1}.
                yield return FitName(nameBase, b => string.Format(nameFormat, i, b));
            }
        }

        /// <summary>
        /// Formats a name, shortening the base so the formatted name fits the length limit
        /// </summary>
        private static string FitName(string nameBase, System.Func<string, string> format)
        {
            var name = format(nameBase);
            var excess = name.Length - nameLengthLimit;
            return excess > 0 && excess < nameBase.Length
                ? format(nameBase.Substring(0, nameBase.Length - excess))
                : name;
        }
    }
}
