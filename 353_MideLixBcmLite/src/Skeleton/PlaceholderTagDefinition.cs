namespace MideLix.BcmLite.Skeleton
{
    /// <summary>
    /// The tag of the placeholder tags that refer to it.
    /// </summary>
    public class PlaceholderTagDefinition
    {
        public PlaceholderTagDefinition(int id)
        {
            Id = id;
        }

        public int Id { get; set; }

        public string TagContent { get; set; }

        public string DisplayText { get; set; }
    }
}
