/*
 * Turns raw translation model rows from a data record into TranslationModelDetailRow objects,
 * rejecting blank culture and corpus id columns, and compares semantic version strings of a
 * database schema with the version the code expects. GetSchemaVersionCompatibility parses both
 * strings through TryParseVersion and classifies the pair. HandleIncompatibleVersion then turns an
 * Older or Newer result into a LanguagePlatformException, which it returns rather than throws, so
 * callers must check compatibility first and pass it only incompatible results. The row conversion
 * wraps any read or validation failure in an InvalidOperationException that names the model id.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using System.Text.RegularExpressions;
using Garletor.Core.FineGrainedAlignment.StorageImpl.Model;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.Core.FineGrainedAlignment.StorageImpl
{
    /// <summary>
    /// Helper methods for the FuzzyIndexConnection Common Storage interface.
    /// </summary>
    internal static class InternalCommonRepositoryCode
    {
        /// <summary>
        /// Null, empty and whitespace-only text all count as missing, and the model id and name are
        /// used only in the error message. Any other text goes unchecked to the CultureCode
        /// constructor.
        /// </summary>
        public static CultureCode GetCultureCode(string cultureText, int modelId, string modelName)
        {
            if (string.IsNullOrWhiteSpace(cultureText))
            {
                throw new InvalidOperationException($"Null or empty culture value encountered for model with id '{modelId}' and name '{modelName}'!");
            }

            return new CultureCode(cultureText);
        }

        /// <summary>
        /// Converts the given corpus id to AlignableCorpusId object.
        /// </summary>
        /// <param name="corpusIdText">The corpus id as text.</param>
        /// <param name="modelId">The model id, to be used in error reporting.</param>
        /// <param name="modelName">The model name, to be used in error reporting.</param>
        /// <returns>The corpus id.</returns>
        public static AlignableCorpusId ParseAlignableCorpusId(string corpusIdText, int modelId, string modelName)
        {
            if (string.IsNullOrWhiteSpace(corpusIdText))
            {
                throw new InvalidOperationException($"Null or empty CorpusId value encountered for model with id '{modelId}' and name '{modelName}'!");
            }

            // The text must hold the JSON form that AlignableCorpusId.FromJsonSerialization reads,
            // and blank text is rejected before that call.
            return AlignableCorpusId.FromJsonSerialization(corpusIdText);
        }

        [SuppressMessage("Design", "CA1062", Justification = "Checked all over the place, just doesn't get it here.")]
        [SuppressMessage("Design", "CA1031", Justification = "It's a thread, just ignore errors.")]
        public static TranslationModelDetailRow ConvertModelDetailRecord(IDataRecord dr)
        {
            // Starts at -1 so the error message still has an id when reading column 3 itself
            // fails.
            var id = -1;

            try
            {
                // Column layout is: 0 name, 1 and 2 culture texts, 3 id, 4 corpus id JSON, 5
                // nullable date, 6 nullable integer, 7 integer. The id is read before anything
                // else so every later failure can report it.
                id = dr.GetInt32(3);

                var name = dr.GetString(0);

                // A database null in column 5 becomes null, and one in column 6 becomes -1. Nulls
                // in the other columns make the Get calls throw. SpecifyKind only marks the stored
                // date as UTC without shifting its value.
                return new TranslationModelDetailRow(id,
                    name,
                    GetCultureCode(dr.GetString(1), id, name),
                    GetCultureCode(dr.GetString(2), id, name),
                    dr.IsDBNull(5) ? null : DateTime.SpecifyKind(dr.GetDateTime(5), DateTimeKind.Utc),
                    dr.IsDBNull(6) ? -1 : dr.GetInt32(6),
                    dr.GetInt32(7),
                    ParseAlignableCorpusId(dr.GetString(4), id, name)
                );
            }
            catch (Exception ex)
            {
                // Every failure is wrapped again here, including the InvalidOperationException
                // from GetCultureCode or ParseAlignableCorpusId, so callers see one exception type
                // with the original as the inner exception.
                var errorMessage = $"Unable to read model data for id: {id}!";
                throw new InvalidOperationException(errorMessage, ex);
            }
        }

        /// <summary>
        /// Handles incompatible version scenarios.
        /// </summary>
        public static Exception HandleIncompatibleVersion(SchemaVersionCompatibility compatibility,
            string softwareVersion, string databaseVersion)
        {
            // Compatible has no case of its own, so passing it reaches the default branch and
            // throws ArgumentOutOfRangeException instead of returning an exception.
            switch (compatibility)
            {
                case SchemaVersionCompatibility.Older:
                    // The error code's description is used as a format string, with the database
                    // version as the first argument and the software version as the second.
                    var faultDescription = new FaultDescription(ErrorCode.DatabaseIsOutOfDate, FaultStatus.Error)
                    {
                        Message =
                            string.Format(
                                FaultDescription.GetDescriptionFromErrorCode(ErrorCode.DatabaseIsOutOfDate),
                                databaseVersion, softwareVersion)
                    };
                    return new LanguagePlatformException(faultDescription);
                case SchemaVersionCompatibility.Newer:
                    // Unlike the Older case, this message does not include the versions.
                    return new LanguagePlatformException(ErrorCode.DatabaseIsNewerThanApplication);
                default:
                    throw new ArgumentOutOfRangeException(nameof(compatibility), compatibility, null);
            }
        }

        /// <summary>
        /// Gets the schema compatibility of two versions.
        /// </summary>
        /// <param name="expectedVersion">The expected version of the schema.</param>
        /// <param name="actualVersion">The actual version of the schema.</param>
        /// <returns>The compatibility between two versions.</returns>
        public static SchemaVersionCompatibility GetSchemaVersionCompatibility(string expectedVersion, string actualVersion)
        {
            if (!TryParseVersion(expectedVersion, out var expectedSchemaVersion))
            {
                throw new ArgumentException("Invalid version", nameof(expectedVersion));
            }

            if (!TryParseVersion(actualVersion, out var actualSchemaVersion))
            {
                throw new ArgumentException("Invalid version", nameof(actualVersion));
            }

            // nextMajor has three parts, like both parsed versions, because System.Version ranks a
            // missing part below zero. For expected 2.3.0 it is 3.0.0.
            var nextMajor = new Version(expectedSchemaVersion.Major + 1, 0, 0);

            // With expected 2.3.0, an actual 3.0.0 or 4.1.0 is Newer, 2.2.9 is Older, and anything
            // from 2.3.0 up to below 3.0.0 is Compatible. A newer minor or patch therefore still
            // counts as compatible.
            if (actualSchemaVersion >= nextMajor)
            {
                return SchemaVersionCompatibility.Newer;
            }

            if (actualSchemaVersion < expectedSchemaVersion)
            {
                return SchemaVersionCompatibility.Older;
            }

            return SchemaVersionCompatibility.Compatible;
        }

        #region Version Check

        /// <summary>
        /// Accepts major.minor with an optional patch, pre-release and build suffix, and builds a
        /// three-part Version from the numbers alone. For example, "2.3" gives 2.3.0 and
        /// "3.0.0-beta+7" gives 3.0.0. The regex matches "2", but the missing minor part makes the
        /// method return false.
        /// </summary>
        private static bool TryParseVersion(string semanticVersion, out Version version)
        {
            version = null;

            const string semVerRegex =
                @"^(?<major>[0]|[1-9]+[0-9]*)((\.(?<minor>[0]|[0-9]+))(\.(?<patch>[0]|[1-9]+[0-9]*))?)?(\-(?<pre>[0-9A-Za-z\-\.]+))?(\+(?<build>[0-9A-Za-z\-\.]+))?$";

            // ExplicitCapture keeps only the named groups as captures. The two-second timeout
            // makes Match throw RegexMatchTimeoutException instead of running unbounded, and a
            // null input makes Match throw ArgumentNullException.
            var rx = new Regex(semVerRegex, RegexOptions.ExplicitCapture | RegexOptions.CultureInvariant, TimeSpan.FromSeconds(2));

            var matchesAsSemVer = rx.Match(semanticVersion);
            if (!matchesAsSemVer.Success)
            {
                return false;
            }

            var groups = matchesAsSemVer.Groups;

            var majorString = groups["major"];
            var minorString = groups["minor"];
            var patchString = groups["patch"];
            
            if (!majorString.Success)
            {
                return false;
            }

            // The regex allows only digits in these groups, so Parse fails only on runs too long
            // for an int, which throw OverflowException rather than returning false.
            var major = int.Parse(majorString.Value, System.Globalization.CultureInfo.InvariantCulture);

            if (!minorString.Success)
            {
                return false;
            }

            var minor = int.Parse(minorString.Value, System.Globalization.CultureInfo.InvariantCulture);

            // A missing patch defaults to 0, so "2.3" and "2.3.0" compare equal.
            var patch = 0;

            if (patchString.Success)
            {
                patch = int.Parse(patchString.Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            version = new Version(major, minor, patch);

            return true;
        }

        #endregion
    }
}
