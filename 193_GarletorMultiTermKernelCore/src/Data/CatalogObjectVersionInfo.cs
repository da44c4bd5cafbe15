/*
 * One row of the usability table: the lowest database versions at which GetUsability reports a
 * type editable or usable.
 */
namespace Garletor.MultiTerm.Kernel.Core.Data
{
    public class CatalogObjectVersionInfo
    {
        public DatabaseVersion UsableVersion { get; set; }
        public DatabaseVersion EditableVersion { get; set; }
        public CatalogObjectType ObjectType { get; set; }
    }
}
