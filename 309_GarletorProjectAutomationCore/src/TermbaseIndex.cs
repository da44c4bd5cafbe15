namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// A language index of the termbases, by its name (usually the name of its language).
    /// </summary>
    public class TermbaseIndex
    {
        public TermbaseIndex(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The name of the index.
        /// </summary>
        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
