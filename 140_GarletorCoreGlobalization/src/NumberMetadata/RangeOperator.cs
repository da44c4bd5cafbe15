namespace Garletor.Core.Globalization.NumberMetadata
{
    /// <summary>
    /// Values start at 1, so the default zero matches no operator.
    /// </summary>
    public enum RangeOperator
    {
        /// <summary>
        /// Divide left operand by right one (left)/(right).
        /// </summary>
        opDiv = 1,

        /// <summary>
        /// Leave the remainder after left operand is divided by right one (left) % (right).
        /// </summary>
        opMod = 2
 	}
}
