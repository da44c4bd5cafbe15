/*
 * Decides whether a catalog object of a given type and database version is usable, only editable,
 * or unusable. It does this by comparing the version with two per-type thresholds held in a table
 * that the static constructor fills once.
 */
using Garletor.MultiTerm.Client.TerminologyProvider.Termbase;
using System.Collections.Generic;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Termbase
{
    /// <summary>
    /// Contains the list of databases for a list of <see cref="ObjectType"/>
    /// </summary>
    internal static class CatalogObjectVersionMatrix
    {
        /// <summary>
        /// Compared against the enum's integer value; any version above it is rejected as unknown
        /// before the table is consulted.
        /// </summary>
        private const int HighestKnownDatabaseVersion = 910;

        private static readonly Dictionary<ObjectType, DatabaseVersionRange> VersionMatrix;

        struct DatabaseVersionRange
        {
            public DatabaseVersion Usable;
            public DatabaseVersion Editable;
        }

        static CatalogObjectVersionMatrix()
        {
            VersionMatrix = new Dictionary<ObjectType, DatabaseVersionRange>();

            // Filter, StyleSheet and InputModel are usable from Database80 and editable from
            // Database71. Export and Import use the same value for both thresholds, so they are
            // only ever reported as Usable or Unusable, never Editable.
            VersionMatrix[ObjectType.Filter] = new DatabaseVersionRange { Editable = DatabaseVersion.Database71, Usable = DatabaseVersion.Database80 };
            VersionMatrix[ObjectType.StyleSheet] = new DatabaseVersionRange { Editable = DatabaseVersion.Database71, Usable = DatabaseVersion.Database80 };
            VersionMatrix[ObjectType.InputModel] = new DatabaseVersionRange { Editable = DatabaseVersion.Database71, Usable = DatabaseVersion.Database80 };
            VersionMatrix[ObjectType.Export] = new DatabaseVersionRange { Editable = DatabaseVersion.Database62, Usable = DatabaseVersion.Database62 };
            VersionMatrix[ObjectType.Import] = new DatabaseVersionRange { Editable = DatabaseVersion.Database62, Usable = DatabaseVersion.Database62 };
        }

        /// <summary>
        /// Determines the usability level for a database object given its type and version
        /// </summary>
        /// <param name="objectType">The object type.</param>
        /// <param name="objectVersion">The object version.</param>
        /// <returns>An <see cref="ObjectUsability"/> value indicating the usability level</returns>
        public static ObjectUsability GetUsability( ObjectType objectType, DatabaseVersion objectVersion)
        {
            if( (int)objectVersion > HighestKnownDatabaseVersion)
            {
                return ObjectUsability.Unusable;
            }

            // Throws KeyNotFoundException for any ObjectType outside the five in the table.
            DatabaseVersionRange range = VersionMatrix[ objectType];

            // The Usable check comes first, so a version that passes both thresholds reports
            // Usable. For example, a Filter whose version is at least Database71 but below
            // Database80 yields Editable.
            if( range.Usable <= objectVersion)
            {
                return ObjectUsability.Usable;
            }
            else if( range.Editable <= objectVersion)
            {
                return ObjectUsability.Editable;
            }

            return ObjectUsability.Unusable;
        }
    }
}
