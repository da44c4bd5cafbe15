namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// A page or view that has its own topic in the program's help (one of <see cref="HelpID_Desktop"/>'s ids).
    /// </summary>
    public interface IHelpTopic
    {
        string HelpTopic { get; }
    }
}
