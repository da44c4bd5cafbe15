/*
 * Decides whether a catalog object type is usable, editable or neither on a database of a given
 * version. A single shared instance builds a fixed table of CatalogObjectVersionInfo rows in its
 * private constructor. GetUsability finds the row for the requested type and compares the version
 * against the row's two thresholds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.MultiTerm.Kernel.Core.Data
{
    public class CatalogObjectVersionMatrix
    {
        /// <summary>
        /// Created eagerly when the type initializes. Only the constructor writes to _versions, so
        /// after construction every lookup just reads the table.
        /// </summary>
        private static CatalogObjectVersionMatrix _instance = new CatalogObjectVersionMatrix();
        private List<CatalogObjectVersionInfo> _versions = new List<CatalogObjectVersionInfo>();

        public static CatalogObjectVersionMatrix Instance
        {
            get { return _instance; }
        }

        private CatalogObjectVersionMatrix()
        {
            _versions.Add(new CatalogObjectVersionInfo() { ObjectType = CatalogObjectType.Filter, EditableVersion = DatabaseVersion.Database71, UsableVersion = DatabaseVersion.Database80 });
            _versions.Add(new CatalogObjectVersionInfo() { ObjectType = CatalogObjectType.StyleSheet, EditableVersion = DatabaseVersion.Database71, UsableVersion = DatabaseVersion.Database80 });
            _versions.Add(new CatalogObjectVersionInfo() { ObjectType = CatalogObjectType.InputModel, EditableVersion = DatabaseVersion.Database71, UsableVersion = DatabaseVersion.Database80 });
            _versions.Add(new CatalogObjectVersionInfo() { ObjectType = CatalogObjectType.Export, EditableVersion = DatabaseVersion.Database62, UsableVersion = DatabaseVersion.Database62 });
            _versions.Add(new CatalogObjectVersionInfo() { ObjectType = CatalogObjectType.Import, EditableVersion = DatabaseVersion.Database62, UsableVersion = DatabaseVersion.Database62 });
            _versions.Add(new CatalogObjectVersionInfo() { ObjectType = CatalogObjectType.DuplicateFilter, EditableVersion = DatabaseVersion.Database85, UsableVersion = DatabaseVersion.Database85 });
        }

        public CatalogObjectUsability GetUsability(CatalogObjectType type, DatabaseVersion version)
        {
            // Versions above CurrentMtDatabaseVersion are rejected before the table is searched,
            // so such a version returns Unusable even for a type that has no row.
            if (version > DatabaseVersion.CurrentMtDatabaseVersion)
            {
                return CatalogObjectUsability.Unusable;
            }

            // None and TermbaseDefinition have no row, so asking about either one reaches the
            // ArgumentException below.
            var info = _versions.FirstOrDefault(i => i.ObjectType == type);
            if (info == null)
            {
                throw new ArgumentException(string.Format("No versioning info available for catalog objects of type {0}.", type), nameof(type));
            }

            // Usable is tested first because in every row UsableVersion is at least
            // EditableVersion. Example: Filter at Database75 (750) fails the usable threshold of
            // 800, meets the editable threshold of 710, and so returns Editable.
            if (info.UsableVersion <= version) return CatalogObjectUsability.Usable;
            if (info.EditableVersion <= version) return CatalogObjectUsability.Editable;
            return CatalogObjectUsability.Unusable;
        }
    }
}
