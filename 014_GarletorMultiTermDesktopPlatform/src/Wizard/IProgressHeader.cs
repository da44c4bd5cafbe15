namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
    /// <summary>
    /// The header of a wizard that lists its pages and lets the user go to one.
    /// </summary>
    public interface IProgressHeader
    {
        /// <summary>
        /// Fits the page items to the width the header has.
        /// </summary>
        void CalculateProgressHeaderItemsSize(double actualWidth);
    }
}
