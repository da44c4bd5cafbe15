namespace Garletor.FileTypeSupport.Filters.Ttx.Comments
{
    /// <summary>
    /// Follows the parser through the file's text the way comment locations count it: a paragraph
    /// for each line, an offset in characters within it, and the context the text was read in.
    /// </summary>
    public class CommentsContext
    {
        public int Paragraph { get; private set; }

        public int Offset { get; private set; }

        public EContext Context { get; private set; }

        public void ProcessComments(string text, EContext context)
        {
            Context = context;
            foreach (var c in text)
            {
                if (c == '\n')
                {
                    Paragraph++;
                    Offset = 0;
                }
                else
                {
                    Offset++;
                }
            }
        }
    }
}
