/*
 * Represents a table cell whose content is emitted under a cell context and structure. Both infos
 * are built on the first request and cached. The structure links to the parent's structure, so
 * Parent must be set before the first GetStructureInfo call. On parser output, a special tag
 * registered under the header's Self value is emitted first as an autotag inside the cell context,
 * and the base content follows.
 */
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Complex
{
    public class Cell : ComplexObject
    {
        private IContextInfo contextInfo;
        private IStructureInfo structureInfo;

        public Cell() : base()
        {
        }

        public override IContextInfo GetContextInfo(IPropertiesFactory propertiesFactory)
        {
            if (contextInfo == null)
            {
                contextInfo = propertiesFactory.CreateContextInfo("garletor:cell");
            }
            return contextInfo;
        }

        public override IStructureInfo GetStructureInfo(IPropertiesFactory propertiesFactory)
        {
            if (structureInfo == null)
            {
                structureInfo = propertiesFactory.CreateStructureInfo();
                structureInfo.ContextInfo = GetContextInfo(propertiesFactory);
                structureInfo.MustUseDisplayName = true;
                // A cell without a parent gets no ParentStructure, and because the result is
                // cached, a Parent assigned later is not picked up.
                if (Parent != null)
                {
                    structureInfo.ParentStructure = Parent.GetStructureInfo(propertiesFactory);
                }
            }
            return structureInfo;
        }

        public override void Output(IInxParser parser)
        {
            // A null Self value and a value with no registered special tag both go straight to
            // base.Output with no context change.
            string selfValue = StringHelper.AttributeValue(Header, "Self", true);
            if (selfValue != null)
            {
                SpecialTag specialTag = parser.SpecialTagManager.GetTag(selfValue);

                if (specialTag != null)
                {
                    IContextProperties contextProperties = parser.PropertiesFactory.CreateContextProperties();
                    contextProperties.Contexts.Add(GetContextInfo(parser.PropertiesFactory));
                    parser.Output.ChangeContext(contextProperties);

                    specialTag.OutputAutotag(parser);
                }
            }

            base.Output(parser);
        }
    }
}
