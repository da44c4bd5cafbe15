namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Comment
{
    /// <summary>
    /// A comment written into the comments part: its id there, author, text and date.
    /// </summary>
    internal class CommentData
    {
        public int Id { get; set; }

        public string Author { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// In the form Word writes in w:date.
        /// </summary>
        public string Date { get; set; }
    }
}
