/*
 * A text frame laid along a path. It differs from TextFrame only in its cached
 * garletor:text-on-path context, which has code TOP and a fixed display name and description.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Complex.StoryParents
{
 public class TextOnPath : TextFrame
    {
        private IContextInfo contextInfo;

        public TextOnPath()
        {
        }

        public TextOnPath(string startTag)
            : base(startTag)
        {
        }

        public override IContextInfo GetContextInfo(IPropertiesFactory propertiesFactory)
        {
            if (contextInfo == null)
            {
                contextInfo = propertiesFactory.CreateContextInfo("garletor:text-on-path");
                contextInfo.DisplayCode = "TOP";
                contextInfo.DisplayName = "Text on Path";
                contextInfo.Description = "A Text on a Path";
            }
            return contextInfo;
        }
    }
}
