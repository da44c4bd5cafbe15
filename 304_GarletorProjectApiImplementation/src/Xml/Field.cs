namespace Garletor.ProjectApi.Implementation.Xml
{
    /// <summary>
    /// A field of a termbase, at its level, and whether it is chosen to show with the termbase's hits.
    /// </summary>
    public class Field
    {
        public string Name { get; set; }

        public bool IsSelected { get; set; }

        public SelectedFieldLevel Level { get; set; }
    }
}
