/*
 * Stores package paths and a detection flag as string metadata on the conversion properties, and
 * reads them back. Each setter has a matching getter that builds the same key: a fixed prefix plus
 * a relationship id or a sheet path. The getters therefore only find what the setters wrote under
 * the identical id or path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common
{
    internal static class PersistentPropertiesExtensions
    {
        #region NonTranslatableCellDetection

        /// <summary>
        /// The flag is written as bool.TrueString ("True"). Nothing here resets it.
        /// </summary>
        public static void RecordNonTranslatableSharedStringCellsFound(this IPersistentFileConversionProperties properties)
        {
            properties.SetMetaData(CellConstants.NonTranslatableSharedStringCellsFoundMetaKey, bool.TrueString);
        }

        public static bool NonTranslatableSharedStringCellsFound(this IPersistentFileConversionProperties properties)
        {
            var value = properties.GetMetaData(CellConstants.NonTranslatableSharedStringCellsFoundMetaKey);
            // Any stored value other than exactly "True" reads as false.
            return value == bool.TrueString;
        }
        #endregion

        public static void SetRelativeSheetPath(this IPersistentFileConversionProperties properties, string relationId, string relativePath)
        {
            // For example, relationId "rId3" gives the key "SheetRelativePath_rId3".
            var metaKey = String.Format("{0}_{1}", "SheetRelativePath", relationId);
            properties.SetMetaData(metaKey, relativePath);
        }

        public static IEnumerable<SheetReference> GetRelativeSheetPaths(this IPersistentFileConversionProperties properties)
        {
            var metaKeyPrefix = string.Format("{0}_", "SheetRelativePath");
            // Keys are matched with an ordinal prefix test. The Substring below strips the prefix
            // back off, turning "SheetRelativePath_rId3" into "rId3". As an iterator, this reads
            // the metadata only when the result is enumerated, in the order MetaData yields it.
            var metaData = properties.MetaData.Where(kvp => kvp.Key.StartsWith(metaKeyPrefix, StringComparison.Ordinal));

            foreach (var kvp in metaData)
            {
                var relationshipId = kvp.Key.Substring(metaKeyPrefix.Length);
                var relativePath = kvp.Value;

                yield return new SheetReference
                {
                    RelationshipId = relationshipId,
                    RelativePath = relativePath
                };
            }
        }

        public static void SetRelativeCommentPath(this IPersistentFileConversionProperties properties, string sheetRelativePath, string commentRelativePath)
        {
            // The key is the prefix joined to the sheet's own relative path, so each sheet path
            // has its own comment entry.
            var metaKey = "CommentFileName_" + sheetRelativePath;
            properties.SetMetaData(metaKey, commentRelativePath);
        }

        public static string GetRelativeCommentPath(this IPersistentFileConversionProperties properties, string sheetRelativePath)
        {
            var metaKey = "CommentFileName_" + sheetRelativePath;
            return properties.GetMetaData(metaKey);
        }

        public static void SetRelativeThreadedCommentPath(this IPersistentFileConversionProperties properties, string sheetRelativePath, string commentRelativePath)
        {
            // This prefix differs from the plain comment one, so a sheet can have both a comment
            // path and a threaded comment path without their keys colliding.
            var metaKey = "ThreadedCommentFileName_" + sheetRelativePath;
            properties.SetMetaData(metaKey, commentRelativePath);
        }

        public static string GetRelativeThreadedCommentPath(this IPersistentFileConversionProperties properties, string sheetRelativePath)
        {
            var metaKey = "ThreadedCommentFileName_" + sheetRelativePath;
            return properties.GetMetaData(metaKey);
        }

        public static void SetRelativeWorkbookPath(this IPersistentFileConversionProperties properties, string relativePath)
        {
            // A single fixed key, so the properties hold one workbook path.
            properties.SetMetaData("WorkbookRelativePath", relativePath);
        }

        public static string GetRelativeWorkbookPath(this IPersistentFileConversionProperties properties)
        {
            return properties.GetMetaData("WorkbookRelativePath");
        }
    }
}
