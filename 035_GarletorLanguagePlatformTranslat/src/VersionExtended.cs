namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>
    ///     Parses semantic version strings of the form MAJOR.MINOR[.PATCH][-PRERELEASE][+BUILD]
    ///     into a <see cref="Version"/>.
    ///     <para />
    ///     Pre-release and build suffixes are accepted but not kept; a missing patch number is stored as 0.
    /// </summary>
    public class VersionExtended
    {
        /// <summary>
        ///     Parses the specified string to a semantic version.
        /// </summary>
        /// <param name="schemaVersionString">The string.</param>
        /// <param name="versionSource">A string with information about where the version came from</param>
        /// <returns>The semantic version.</returns>
        public static Version Parse(string schemaVersionString, string versionSource)
        {
            Version version;
            if (!TryParse(schemaVersionString, out version))
            {
                throw new ArgumentException("Invalid version '" + schemaVersionString + "'.", versionSource);
            }
            return version;
        }

        /// <summary>
        ///     Tries to parse the specified string to a semantic version.
        /// </summary>
        /// <param name="semanticVersion">The version string.</param>
        /// <param name="version">The semantic version.</param>
        /// <returns><c>true</c> if the version string was successfully parsed</returns>
        public static bool TryParse(string semanticVersion, out Version version)
        {
            version = null;

            // A new Regex with a 2 second timeout is built on every call. A slower match throws
            // RegexMatchTimeoutException instead of returning false.
            var regex = new Regex(
                @"^(?<major>[0]|[1-9]+[0-9]*)((\.(?<minor>[0]|[1-9]+[0-9]*))(\.(?<patch>[0]|[1-9]+[0-9]*))?)?(\-(?<pre>[0-9A-Za-z\-\.]+))?(\+(?<build>[0-9A-Za-z\-\.]+))?$",

                RegexOptions.ExplicitCapture | RegexOptions.CultureInvariant,
                TimeSpan.FromSeconds(2)
            );
            // A null string makes Match throw rather than return false.
            var match = regex.Match(semanticVersion);

            if (!match.Success) return false;

            var majorString = match.Groups["major"];
            var minorString = match.Groups["minor"];
            var patchString = match.Groups["patch"];

            // Major is required.
            if (!majorString.Success)
                return false;

            // A major number too large for int passes the regex but makes int.Parse throw
            // OverflowException.
            var major = int.Parse(majorString.Value, CultureInfo.InvariantCulture);

            // Minor is required.
            if (!minorString.Success)
                return false;

            var minor = int.Parse(minorString.Value, CultureInfo.InvariantCulture);

            // Store patch as 0 if that group value is blank.
            var patch = 0;
            if (patchString.Success)
            {
                patch = int.Parse(patchString.Value, CultureInfo.InvariantCulture);
            }

            version = new Version(major, minor, patch);
            return true;
        }
    }
}
