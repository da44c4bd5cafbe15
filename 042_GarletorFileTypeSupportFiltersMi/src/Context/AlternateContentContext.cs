namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// What the mc:Choice of the mc:AlternateContent being read holds, an illustration or a symbol,
    /// so the routes of its fallback know how to treat it.
    /// </summary>
    internal class AlternateContentContext
    {
        public virtual AlternateContentType AlternateContentType { get; set; }
    }
}
