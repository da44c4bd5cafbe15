/*
 * Represents a story in the object tree. It supplies a cached "garletor:story" context and a
 * structure info linked to its parent's structure. When the Self attribute of its header names a
 * special tag, Output first switches to the story context and emits that tag's autotag. In every
 * case, Output then hands off to the base output.
 */
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Complex;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects
{
    class Story : ComplexObject
    {
        private IStructureInfo structureInfo;
        private IContextInfo contextInfo;

        internal Story()
        {
        }
        
        /// <summary>
        /// The default context is built only when none has been set, so a context given through
        /// SetCustomContextInfo is kept.
        /// </summary>
        public override IContextInfo GetContextInfo(IPropertiesFactory propertiesFactory)
        {
            if (contextInfo == null)
            {
                contextInfo = propertiesFactory.CreateContextInfo("garletor:story");
                contextInfo.Description = "A Story";
                contextInfo.DisplayName = "Story";
                contextInfo.DisplayCode = "STR";
            }
            return contextInfo;
        }

        public override void SetCustomContextInfo(IContextInfo context)
        {
            // A custom context set after GetStructureInfo has run does not reach the cached
            // structure info, which keeps the earlier context.
            contextInfo = context;
        }

        public override IStructureInfo GetStructureInfo(IPropertiesFactory propertiesFactory)
        {
            // The structure info is built once, so the parent link is fixed by the Parent value at
            // the first call.
            if (structureInfo == null)
            {
                structureInfo = propertiesFactory.CreateStructureInfo();
                structureInfo.ContextInfo = GetContextInfo(propertiesFactory);
                structureInfo.MustUseDisplayName = true;

                if (Parent != null)
                {
                    structureInfo.ParentStructure = Parent.GetStructureInfo(propertiesFactory);
                }
            }
            return structureInfo;
        }

        public override void Output(IInxParser parser)
        {
            string key = StringHelper.AttributeValue(Header, "Self", true);
            // With no Self key, or no special tag for it, the context is left unchanged and only
            // the base output runs.
            if (key != null)
            {
                SpecialTag tag = parser.SpecialTagManager.GetTag(key);
                if (tag != null)
                {
                    IContextProperties contextProps = parser.PropertiesFactory.CreateContextProperties();
                    IContextInfo context = GetContextInfo(parser.PropertiesFactory);
                    if (context != null)
                    {
                        contextProps.Contexts.Add(context);
                    }

                    parser.Output.ChangeContext(contextProps);
                    tag.OutputAutotag(parser);
                }
            }
            base.Output(parser);
        }
    }
}
