/*
 * Represents an index entry. It is skipped for paragraph context, kept with text in segmentation,
 * may be moved from its parent, and is shown as an ie tag. A reference belongs to it when the
 * reference's Self appears in its underscore-separated STof list. On the writer side it emits
 * nothing.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Complex
{
    public class IndexTopic: ComplexObject
    {
        private IContextInfo contextInfo;

        public IndexTopic(string id)
        {
          Id = id;
        }

        public override bool SkipParagraphContext
        {
            get
            {
                return true;
            }
        }

        public override SegmentationHint SegmentationHint
        {
            get
            {
                return SegmentationHint.IncludeWithText;
            }
        }

        public override bool CanMovedFromParent
        {
            get 
            {
                return true;
            }
        }

        public override string TagContent
        {
            get
            {
                return "<ie>";
            }
        }

        public override string DisplayText
        {
            get
            {
                return "ie";
            }
        }

        public override bool IsReferencedBy(Reference reference)
        {
            // Without STof no reference matches.
            if (STof== null)
            {
                return false;
            }
            // Split gives exact pieces, so STof "ab_cd" matches a reference whose Self is "cd" but
            // not one whose Self is "c".
            return STof.Split('_').Contains(reference.Self);
        }        

        public override IContextInfo GetContextInfo(IPropertiesFactory propertiesFactory)
        {
            // An entry nested in a parent gives no context of its own; only a top-level entry adds
            // one, which is then cached.
            if (Parent!= null)
            {
                return null;
            }

            if (contextInfo== null)
            {
                contextInfo = propertiesFactory.CreateContextInfo("x-tm-index-entry");
                contextInfo.Description = "Index entry";
                contextInfo.Purpose = ContextPurpose.Location;
            }

            return contextInfo;
        }

        public override void Output(IInxWriter parser)
        {
            // Writing produces nothing for the entry or anything inside it.
            return;
        }
    }
}
