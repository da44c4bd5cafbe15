/*
 * Markup holding plain text, which a visitor receives through VisitText and Clone copies through
 * CloneItem.
 */
using Newtonsoft.Json;

namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// Plain text.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class TextMarkup : MarkupData
    {
        public TextMarkup()
        {
        }

        public TextMarkup(string text)
        {
            Text = text;
        }

        public override string Type => "text";

        [JsonProperty("text")]
        public string Text { get; set; }

        public override void AcceptVisitor(BcmVisitor visitor) => visitor.VisitText(this);

        public new TextMarkup Clone() => (TextMarkup)CloneItem();

        /// <summary>
        /// Null text gives an empty string, so joining the text of markup never yields null.
        /// </summary>
        public override string ToString() => Text ?? string.Empty;
    }
}
