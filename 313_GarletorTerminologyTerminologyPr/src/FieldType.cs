namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// Enumerates the type of field that we can encounter a new  UI.
    /// </summary>
    public enum FieldType
    {
       /// <summary>
       /// Unknown.
       /// </summary>
       Unknown = 0,

       /// <summary>
       /// Pick List.
       /// </summary>
       PickList = 1,

       /// <summary>
       /// DateTime.
       /// </summary>
       DateTime = 2,

       /// <summary>
       /// Number.
       /// </summary>
       Number = 3,

       /// <summary>
       /// String.
       /// </summary>
       String = 4,

       /// <summary>
       /// Boolean.
       /// </summary>
       Boolean = 5,

       /// <summary>
       /// MultiMediaFile.
       /// </summary>
       MultiMediaFile = 6,
    }
}
