/*
 * An immutable name/value pair that XmlTagBuilder.EmptyTag writes as one attribute.
 */
namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Utils
{
    public class Attribute
    {
        public string Name { get; }
        public string Value { get; }

        public Attribute(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
