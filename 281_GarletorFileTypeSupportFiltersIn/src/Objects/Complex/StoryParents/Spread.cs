/*
 * Represents a spread. It reads its page count from PagC and builds a cached structure info whose
 * context type distinguishes master spreads from ordinary ones.
 */
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Framework.NativeApi;


namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Complex.StoryParents
{
    public class Spread : StoryParent
    {
        private IStructureInfo structureInfo;

        public int PageCount { get; private set; }

        public bool IsMaster { get; set; }

        public Spread(string startTag)
            : base(startTag)
        {
            int outInt;
            // A missing or non-numeric PagC leaves PageCount at 0.
            if (int.TryParse(StringHelper.AttributeValue(startTag, "PagC", true), out outInt))
            {
                PageCount = outInt;
            }
        }

        public override IStructureInfo GetStructureInfo(IPropertiesFactory propertiesFactory)
        {
            if (structureInfo == null)
            {
                // IsMaster is read only on the first call, so it must be set before the structure
                // info is first requested.
                IContextInfo contextInfo = propertiesFactory.CreateContextInfo(IsMaster ? "garletor:master-spread" : "garletor:spread"); 

                structureInfo = propertiesFactory.CreateStructureInfo();
                structureInfo.ContextInfo = contextInfo;
                structureInfo.MustUseDisplayName = true;                
            }

            return structureInfo;
        }

    }
}
