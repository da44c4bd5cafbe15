namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Core
{
    /// <summary>
    /// A language of the terminology program's language table: its code and its English name.
    /// </summary>
    public class GlossaryLanguage
    {
        public GlossaryLanguage(string code, string name)
        {
            Code = code;
            Name = name;
        }

        public string Code { get; }

        public string Name { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
