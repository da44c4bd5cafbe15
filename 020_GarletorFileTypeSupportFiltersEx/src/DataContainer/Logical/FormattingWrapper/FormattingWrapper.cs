namespace Garletor.FileTypeSupport.Filters.Excel.DataContainer.Logical.FormattingWrapper
{
    /// <summary>
    ///  TopParent class for Formatting. This class have all lookup data which are common between the Content Stream
    ///  and formatting. This class is inherited by the super Logical class that 
    /// make it visitable.
    /// </summary>
    public abstract class FormattingWrapper 
    {
        /// <summary>
        /// Initializes a new instance of the FormattingWrapper class
        /// </summary>
        protected FormattingWrapper()
        {
        }
    }
}
