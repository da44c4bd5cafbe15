// ReSharper disable InconsistentNaming

namespace Garletor.AppStoreIntegration.Annotations
{
    /// <summary>
    /// Each of the four members carries an explicit value, 0 through 3, so the numbers are fixed.
    /// </summary>
    public enum AssertionConditionType
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3
    }
}
