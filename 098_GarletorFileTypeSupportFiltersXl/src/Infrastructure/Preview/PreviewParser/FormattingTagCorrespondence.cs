namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.PreviewParser
{
    /// <summary>
    /// The markup an inline marker of a unit stands for in the preview skeleton: the id of the
    /// marker's metadata mark and the mark's content.
    /// </summary>
    internal class FormattingTagCorrespondence
    {
        public FormattingTagCorrespondence(string id, string content)
        {
            Id = id;
            Content = content;
        }

        public string Id { get; }

        public string Content { get; }
    }
}
