using System.IO;
using System.Linq;
using Garletor.MultiTerm.Kernel.Core;
using Garletor.MultiTerm.Kernel.Core.Data;
using Garletor.MultiTerm.Kernel.Local.Data;

namespace Garletor.MultiTerm.Kernel.Local
{
    public class LocalTermbase : Garletor.MultiTerm.Kernel.Core.AbstractTermbase
    {
        public LocalTermbase(string termbaseFilePath) : base(termbaseFilePath)
        {
        }

        protected override ITermbaseDataAccess GetTermbaseDal()
        {
            // TermbaseName is passed where the data-access constructor expects a file path, so the
            // local store is located by that name.
            return new LocalTermbaseDataAccess(TermbaseName);
        }

        /// <summary>
        /// A local termbase is never published; its friendly name and description are its blobs.
        /// A termbase file carries no id of its own, so UniqueId stays empty.
        /// </summary>
        public override TermbaseDetails GetDetails()
        {
            return new TermbaseDetails
            {
                FriendlyName = GetBlob((int)TermbaseBlobIds.FriendlyName).Contents,
                Description = GetBlob((int)TermbaseBlobIds.Description).Contents,
                PhysicalName = TermbaseName,
                IsPublished = false,
                IsLocal = true
            };
        }

        /// <summary>
        /// The termbase file's creation date; a file records no owner the termbase reports.
        /// </summary>
        public override PhysicalTermbaseInfo GetPhysicalTermbaseInfo()
        {
            return new PhysicalTermbaseInfo { CreationDate = File.GetCreationTime(TermbaseName) };
        }

        public override void UpdateTermbaseNameAndDescription(string friendlyName, string description)
        {
            ((LocalTermbaseDataAccess)GetTermbaseDal()).UpdateNameAndDescription(friendlyName, description);
        }

        public override void UpdateTermbaseDefinition(string termbaseDefinitionXml)
        {
            GetTermbaseDal().SetCatalogObjectXml(CatalogObjectDefaults.TERMBASE_DEFINITION_OBJECT_ID, termbaseDefinitionXml);
        }

        /// <summary>
        /// Everyone who opens a local termbase administers it, so every catalog object is theirs.
        /// </summary>
        public override CatalogObject[] GetAllCatalogObjects()
        {
            return GetTermbaseDal().GetAllCatalogObjects(CatalogObjectDefaults.DEFAULT_USER_ID, true);
        }

        public override CatalogObject[] GetMyCatalogObjectsOfType(CatalogObjectType type)
        {
            return GetAllCatalogObjects().Where(catalogObject => catalogObject.Type == type).ToArray();
        }
    }
}
