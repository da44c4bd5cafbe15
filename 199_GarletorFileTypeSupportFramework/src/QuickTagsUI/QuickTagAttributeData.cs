namespace Garletor.FileTypeSupport.Framework.AdministrationUI.QuickTagsUI
{
    /// <summary>
    /// An attribute of a quick tag's element: its name and value.
    /// </summary>
    public class QuickTagAttributeData
    {
        public QuickTagAttributeData(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }
}
