namespace Garletor.FileTypeSupport.Filters.Xml.Core.Settings.XPathSettings.XPathParser
{
    /// <summary>
    /// Enumerates all operator types and their order according to http://www.w3.org/TR/xpath#exprlex
    /// </summary>
    public enum XPathOperator
    {
        /// <summary>
        /// Unknown is zero, so it is the default for an unset operator.
        /// </summary>
        Unknown,
        Or,
        And,
        Eq,
        Ne,
        Lt,
        Le,
        Gt,
        Ge,
        Plus,
        Minus,
        Multiply,
        Divide,
        Modulo,
        /// <summary>
        /// Kept apart from Minus because XPath reads the same token as unary or binary depending on
        /// where it stands.
        /// </summary>
        UnaryMinus,
        Union
    }
}
