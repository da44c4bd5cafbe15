namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Complex.StoryParents
{
    /// <summary>
    /// A story parent for a button state, relying entirely on the base position and layer handling.
    /// </summary>
    public class ButtonState : StoryParent
    {
        public ButtonState()
        {
        }

        public ButtonState(string startTag)
            : base(startTag)
        {
        }
    }
}
