namespace Garletor.Desktop.Platform.Wizard
{
    /// <summary>
    /// The header of a wizard that lists its pages and lets the user go to one.
    /// </summary>
    public interface IProgressHeader
    {
        void MoveToSelectedPage(IProgressHeaderItem item);

        /// <summary>
        /// Fits the page items to the width the header has.
        /// </summary>
        void CalculateProgressHeaderItemsSize(double actualWidth);
    }
}
