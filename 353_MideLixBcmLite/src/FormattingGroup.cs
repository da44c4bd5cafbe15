namespace MideLix.BcmLite
{
    /// <summary>
    /// A group of formatting that tag pair definitions refer to by id.
    /// </summary>
    public class FormattingGroup
    {
        public FormattingGroup(int id)
        {
            Id = id;
        }

        public int Id { get; set; }
    }
}
