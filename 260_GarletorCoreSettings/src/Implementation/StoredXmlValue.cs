namespace Garletor.Core.Settings.Implementation
{
    /// <summary>
    /// A setting value as it was read from a serialized bundle, before anyone asked for it as a type.
    /// </summary>
    internal sealed class StoredXmlValue
    {
        public StoredXmlValue(string text, string xml)
        {
            Text = text;
            Xml = xml;
        }

        public string Text { get; }

        /// <summary>
        /// The value as XML (an element), or null when it is text.
        /// </summary>
        public string Xml { get; }

        public bool IsXml => Xml != null;
    }
}
