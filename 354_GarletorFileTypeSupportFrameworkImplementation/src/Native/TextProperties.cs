/*
 * Wraps the string of a text item, copying and comparing by that string alone.
 */
using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// The text of a text item.
    /// </summary>
    [Serializable]
    public class TextProperties : ITextProperties
    {
        public TextProperties()
        {
        }

        public TextProperties(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public object Clone() => new TextProperties(Text);

        public override bool Equals(object obj) => obj is TextProperties other && other.Text == Text;

        /// <summary>
        /// A null text hashes to 0, which matches Equals, since Equals treats two null texts as
        /// equal.
        /// </summary>
        public override int GetHashCode() => Text == null ? 0 : Text.GetHashCode();

        /// <summary>
        /// Returns the text itself, null included.
        /// </summary>
        public override string ToString() => Text;
    }
}
