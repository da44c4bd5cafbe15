using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.Utilities.TWindow.ViewModels
{
    /// <summary>
    ///     Internal convenience class for some queries
    /// </summary>
    public class AtomicContainer
    {
        /// <summary>
        ///     Number of open parenthesis before '-' sign.
        /// </summary>
        public int PreNotParenthesesCount { get; set; }

        /// <summary>
        /// True when a '-' sign precedes the expression. Parentheses before the sign go in
        /// PreNotParenthesesCount, those after it in PreExpressionParethesesCount.
        /// </summary>
        public bool IsNegated { get; set; }

        /// <summary>
        ///     Number of open parenthesis, but after '-' sign and before expression.
        /// </summary>
        public int PreExpressionParethesesCount { get; set; }

        /// <summary>
        ///     Logical expression (AND, OR).
        /// </summary>
        public AtomicExpression Expression { get; set; }

        /// <summary>
        ///     Number of closed parenthess after expression.
        /// </summary>
        public int PostExpressionParenthesesCount { get; set; }

        /// <summary>
        ///     operator(logical), that goes after expression.
        /// </summary>
        public Operator Operator { get; set; }
    }
}
