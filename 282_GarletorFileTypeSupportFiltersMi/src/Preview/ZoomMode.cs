namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
    /// <summary>
    /// Indicates preview zoom operation.
    /// </summary>
	public enum ZoomMode
	{
        /// <summary>
        /// 25% of the original size.
        /// </summary>
		Percent25,

        /// <summary>
        /// 50% of the original size.
        /// </summary>
		Percent50,

        /// <summary>
        /// 75% of the original size.
        /// </summary>
		Percent75,

        /// <summary>
        /// 100% of the original size.
        /// </summary>
		Percent100,
        
        /// <summary>
        /// this option resizes the line of text to the fit the width of the window.
        /// </summary>
		FullWidth,

        /// <summary>
        /// this option resizes the entire page to fit the window.
        /// </summary>
		FullPage
	}
}
