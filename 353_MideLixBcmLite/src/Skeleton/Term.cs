namespace MideLix.BcmLite.Skeleton
{
    /// <summary>
    /// A term of terminology data.
    /// </summary>
    public class Term
    {
        public Term(string id)
        {
            Id = id;
        }

        public string Id { get; set; }

        public string Text { get; set; }
    }
}
