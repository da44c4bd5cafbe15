/*
 * A plain data holder for one atomic filter expression: the expression itself, a negation flag,
 * counts of parentheses placed before a negation and around the expression, and the Operator value
 * that joins it to the next entry.
 */
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.Utilities.TWindow.ViewModels
{
    public class AtomicContainer
    {
        #region Properties
        public int PreNotParenthesesCount
        {
            get;
            set;
        }

        public bool IsNegated
        {
            get;
            set;
        }

        public int PreExpressionParethesesCount
        {
            get;
            set;
        }

        public AtomicExpression Expression
        {
            get;
            set;
        }

        public int PostExpressionParenthesesCount
        {
            get;
            set;
        }

        public Operator Operator
        {
            get;
            set;
        }
        #endregion
    }
}
