namespace Garletor.FileTypeSupport.Filters.Odf.Datacontainers
{
    /// <summary>
    /// One tag (or text run) as the tag parser reads it: its kind in the tag directory, its element
    /// name and its raw text.
    /// </summary>
    internal class TagInfo
    {
        public TagInfo()
        {
            TagID = Tags.None;
            Name = string.Empty;
            Text = string.Empty;
        }

        public Tags TagID { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public TagInfo Clone()
        {
            return (TagInfo)MemberwiseClone();
        }
    }
}
