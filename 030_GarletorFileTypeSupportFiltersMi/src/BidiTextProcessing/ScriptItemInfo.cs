namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.BidiTextProcessing
{
    /// <summary>
    /// The start of a run of text of one direction; the run ends where the next one starts.
    /// </summary>
    internal class ScriptItemInfo
    {
        public int Pos { get; set; }

        public bool IsRtl { get; set; }
    }
}
