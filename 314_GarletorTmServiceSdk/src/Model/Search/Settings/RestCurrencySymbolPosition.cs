namespace Garletor.TmService.Sdk.Model.Search.Settings
{
    /// <summary>
    /// Defines the possible positions of the currency symbol.
    /// </summary>
    public enum RestCurrencySymbolPosition
    {
        /// <summary>
        /// Places the currency symbol before the amount of money.
        /// </summary>
        BeforeAmount = 1,

        /// <summary>
        /// Places the currency symbol after the amount of money.
        /// </summary>
        AfterAmount
    }
}
