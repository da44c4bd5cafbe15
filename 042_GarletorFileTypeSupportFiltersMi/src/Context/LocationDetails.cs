namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// Where a piece of content starts and ends, as positions of the entities read.
    /// </summary>
    internal struct LocationDetails
    {
        public int StartsAt { get; set; }

        public int EndsAt { get; set; }
    }
}
