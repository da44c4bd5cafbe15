namespace Garletor.FileTypeSupport.Filters.Excel.Common
{
    /// <summary>
    /// Current formula token type(operand, function, subexpression, error value, etc) in a formula.
    /// </summary>
    public enum ExcelFormulaTokenType
    {
        /// <summary>
        /// Noop is 0, so a token left at its default value reads as no operation.
        /// </summary>
        Noop = 0,
        Operand = 1,
        /// <summary>
        /// Kept apart from Operand so that operands the filter changes itself are not mixed with
        /// parsed ones.
        /// </summary>
        CustomizedOperand = 2,
        Function = 3,
        Subexpression = 4,
        Argument = 5,
        OperatorPrefix = 6,
        OperatorInfix = 7,
        OperatorPostfix = 8,
        Whitespace = 9,
        Unknown = 10
    }
}
