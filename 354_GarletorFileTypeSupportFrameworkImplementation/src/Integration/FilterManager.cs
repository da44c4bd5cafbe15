namespace Garletor.FileTypeSupport.Framework.Integration
{
    /// <summary>
    /// The file type manager as the program's views make it for a file of their own: one without file types, which
    /// they add.
    /// </summary>
    public class FilterManager : PocoFilterManager
    {
        public FilterManager()
            : base(false)
        {
        }
    }
}
