namespace MideLix.BcmLite.Skeleton
{
    /// <summary>
    /// A comment that comment containers refer to.
    /// </summary>
    public class CommentDefinition
    {
        public CommentDefinition(int id)
        {
            Id = id;
        }

        public int Id { get; set; }

        public string Text { get; set; }
    }
}
