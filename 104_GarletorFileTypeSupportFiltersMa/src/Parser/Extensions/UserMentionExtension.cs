/*
 * Parses "@name" mentions into UserMentionInline nodes, and renders them back in the normalizer as
 * the exact captured text. The parser runs on '@' only when the character before it is whitespace
 * or '\0'. It fails when '@' is followed by whitespace or the end of the text. Otherwise it
 * captures the '@' and every non-whitespace character after it. Both setup phases add their parser
 * or renderer only when one of that type is not already registered.
 */
using System.Text;
using Markdig;
using Markdig.Helpers;
using Markdig.Parsers;
using Markdig.Renderers;
using Markdig.Renderers.Normalize;
using Markdig.Syntax.Inlines;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser.Extensions
{
    internal class UserMentionExtension : IMarkdownExtension
    {
        public void Setup(MarkdownPipelineBuilder pipeline)
        {
            var inlineParsers = pipeline.InlineParsers;
            if (!inlineParsers.Contains<UserMentionInlineParser>())
            {
                inlineParsers.Add(new UserMentionInlineParser());
            }
        }

        public void Setup(MarkdownPipeline pipeline, IMarkdownRenderer renderer)
        {
            var htmlRenderer = renderer.ObjectRenderers;
            if (htmlRenderer != null && !htmlRenderer.Contains<UserMentionRenderer>())
            {
                htmlRenderer.Add(new UserMentionRenderer());
            }
        }
    }

    internal class UserMentionInline : LeafInline
    {
        /// <summary>
        /// Holds the full mention including the leading '@'.
        /// </summary>
        public string UserMentioned { get; set; }
    }

    public class UserMentionInlineParser : InlineParser
    {
        public UserMentionInlineParser()
        {
            OpeningCharacters = new[] { '@' };
        }

        public override bool Match(InlineProcessor processor, ref StringSlice slice)
        {
            var previousChar = slice.PeekCharExtra(-1);
            var isAfterEmpty = previousChar.IsWhiteSpaceOrZero();
            if (!isAfterEmpty)
            {
                return false;
            }
            
            var matchString = new StringBuilder();
            matchString.Append(slice.CurrentChar);
            slice.NextChar();
            // The body returns on its first pass, so this acts as an if: a lone "@" or "@ " is not
            // a mention.
            for (var c = slice.CurrentChar; c.IsWhiteSpaceOrZero(); c = slice.NextChar())
            {
                return false;
            }
            // Any non-whitespace counts, so "@alice, hi" captures "@alice,". The slice ends up
            // past the mention, which lets inline parsing continue from there.
            for (var c = slice.CurrentChar; !c.IsWhiteSpaceOrZero(); c = slice.NextChar())
            {
                matchString.Append(c);
            }

            processor.Inline = new UserMentionInline
            {
                UserMentioned = matchString.ToString()
            };
            return true;
        }
    }

    internal class UserMentionRenderer : NormalizeObjectRenderer<UserMentionInline>
    {
        protected override void Write(NormalizeRenderer renderer, UserMentionInline obj)
        {
            // The captured text is written verbatim, so normalizing reproduces the mention
            // unchanged.
            renderer.Write(obj.UserMentioned);
        }
    }
}
