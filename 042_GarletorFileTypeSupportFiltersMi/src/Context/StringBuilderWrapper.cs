using System.Text;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// Collects markup text (the inner XML of a content control or embedded object) piece by
    /// piece.
    /// </summary>
    internal class StringBuilderWrapper
    {
        private readonly StringBuilder _stringBuilder = new StringBuilder();

        public virtual StringBuilderWrapper Append(string text)
        {
            _stringBuilder.Append(text);
            return this;
        }

        public virtual StringBuilderWrapper Replace(string oldValue, string newValue)
        {
            _stringBuilder.Replace(oldValue, newValue);
            return this;
        }

        public virtual void Clear()
        {
            _stringBuilder.Clear();
        }

        public override string ToString()
        {
            return _stringBuilder.ToString();
        }
    }
}
