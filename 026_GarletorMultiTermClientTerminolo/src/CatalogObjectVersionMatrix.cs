/*
 * Decides how far a catalog object can be used, based on the database version it was saved with. A
 * static table, built once, gives each object type two version thresholds, and GetUsability
 * compares a version against them. The definition classes call it the first time their usability
 * is read.
 */
using System.Collections.Generic;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider
{
    internal static class CatalogObjectVersionMatrix
    {
        /// <summary>
        /// Only Filter, StyleSheet, InputModel, Export and Import get entries, so GetUsability with
        /// any other type throws KeyNotFoundException from the dictionary indexer.
        /// </summary>
        private static readonly Dictionary<ObjectType, DatabaseVersionRange> VersionMatrix;

        static CatalogObjectVersionMatrix()
        {
            VersionMatrix = new Dictionary<ObjectType, DatabaseVersionRange>();
            VersionMatrix[ObjectType.Filter] = new DatabaseVersionRange
                                               {
                                                   Editable = DatabaseVersion.Database71,
                                                   Usable = DatabaseVersion.Database80
                                               };
                                    
            VersionMatrix[ObjectType.StyleSheet] = new DatabaseVersionRange
                                                   {
                                                       Editable = DatabaseVersion.Database71,
                                                       Usable = DatabaseVersion.Database80
                                                   };

            VersionMatrix[ObjectType.InputModel] = new DatabaseVersionRange
                                                   {
                                                       Editable = DatabaseVersion.Database71,
                                                       Usable = DatabaseVersion.Database80
                                                   };

            // Export and Import use one version for both thresholds, so the Editable branch is
            // never reached for them: they are Usable at or above Database62 and ReadOnly below
            // it.
            VersionMatrix[ObjectType.Export] = new DatabaseVersionRange
                                                   {
                                                       Editable = DatabaseVersion.Database62,
                                                       Usable = DatabaseVersion.Database62
                                                   };

            VersionMatrix[ObjectType.Import] = new DatabaseVersionRange
                                                   {
                                                       Editable = DatabaseVersion.Database62,
                                                       Usable = DatabaseVersion.Database62
                                                   };
        }

        public static ObjectUsability GetUsability(ObjectType objectType, DatabaseVersion objectVersion)
        {
            // A version that compares above Database91 is ReadOnly for every type, before the
            // table is looked at.
            if (objectVersion > DatabaseVersion.Database91)
            {
                return ObjectUsability.ReadOnly;
            }
            DatabaseVersionRange versionRange = VersionMatrix[objectType];

            // The Usable threshold is tested first. For example, a Filter saved at Database71
            // fails the Database80 Usable test but passes the Database71 Editable test, so it is
            // Editable.
            if (versionRange.Usable <= objectVersion)
            {
                return ObjectUsability.Usable;
            }
            else if (versionRange.Editable <= objectVersion)
            {
                return ObjectUsability.Editable;
            }

            return ObjectUsability.ReadOnly;
        }

        private struct DatabaseVersionRange
        {
            public DatabaseVersion Editable;
            public DatabaseVersion Usable;
        }

    }
}
