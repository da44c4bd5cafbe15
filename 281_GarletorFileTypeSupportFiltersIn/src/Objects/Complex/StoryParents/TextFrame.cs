/*
 * Represents a text frame linked to its story by strp and to a previous frame by ptxf. On output
 * it registers itself with the story manager. It outputs its story only when it is the first frame
 * of a chain.
 */
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Parser;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Complex.StoryParents
{
  public class TextFrame: StoryParent
  {
      protected string storyId;
      protected string prevTextFrame;

      public string StoryId 
      {
          get { return storyId; }
      }

      public TextFrame()
        {
        }

        public TextFrame(string startTag)
            : base(startTag)
        {
            storyId = StringHelper.AttributeValue(startTag, "strp", true);
            prevTextFrame = StringHelper.AttributeValue(startTag, "ptxf", true);

        }

        public override void Output(IInxParser parser)
        {
            // Registration happens before the base output runs.
            parser.StoryMananger.AddInlineStoryParent(this);
            base.Output(parser);
        }

        public override void OutputStories(IInxParser parser)
        {
            // A frame whose ptxf is set to anything other than "n" continues a chain. Its story is
            // output once, from the chain's first frame.
            if (string.IsNullOrEmpty(prevTextFrame)|| prevTextFrame=="n")
            {
                parser.StoryMananger.OutputStory(storyId, this);   
            }
            base.OutputStories(parser);
        }
    }
}
