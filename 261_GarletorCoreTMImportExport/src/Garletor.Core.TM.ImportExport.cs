namespace Garletor.Core.TM.ImportExport
{
    ///<summary>
    /// Defines the possible stages of the import processing operation
    ///</summary>
    public enum ImportProcessingStage
    {
        /// <summary>
        /// Start is 0, Header 10 and Content 20, so the stages compare in processing order.
        /// </summary>
        Start,
        
        ///<summary>
        /// Indicates that the header has been processed
        ///</summary>
        Header = 0xa,
        
        ///<summary>
        /// Indicates that the tuv has been processed
        ///</summary>
        Content = 0x14
    }
}
