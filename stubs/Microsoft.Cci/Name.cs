// Stand-in for the CCI name objects: a name and its text.
namespace Microsoft.Cci
{
    internal sealed class Name : IName
    {
        public Name(string value)
        {
            Value = value ?? string.Empty;
        }

        public string Value { get; private set; }

        public override string ToString()
        {
            return Value;
        }
    }
}
