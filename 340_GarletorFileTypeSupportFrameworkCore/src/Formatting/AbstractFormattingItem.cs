/*
 * Gives formatting items value equality by name and text form, a shallow clone, and a "name=value"
 * text form.
 */
using System;

namespace Garletor.FileTypeSupport.Framework.Formatting
{
    /// <summary>
    /// Base of the formatting items.
    /// </summary>
    [Serializable]
    public abstract class AbstractFormattingItem : IFormattingItem
    {
        public abstract string FormattingName { get; }

        public abstract string StringValue { get; set; }

        public abstract void AcceptVisitor(IFormattingVisitor visitor);

        public virtual object Clone() => MemberwiseClone();

        /// <summary>
        /// Compares only FormattingName and StringValue, not the class, so items of different types
        /// with the same name and text are equal.
        /// </summary>
        public override bool Equals(object obj) => obj is IFormattingItem other && other.FormattingName == FormattingName && other.StringValue == StringValue;

        public override int GetHashCode() => (FormattingName ?? string.Empty).GetHashCode() ^ (StringValue ?? string.Empty).GetHashCode();

        public override string ToString() => $"{FormattingName}={StringValue}";
    }
}
