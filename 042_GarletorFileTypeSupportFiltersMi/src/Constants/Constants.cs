namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    /// <summary>
    /// Qualified names of the paragraph, run, table and content control elements, and the
    /// paragraph metadata key of a comment's reference content.
    /// </summary>
    internal static class Constants
    {
        public const string Element_ReferenceContent = "ReferenceContent";

        public const string w_p = "w:p";
        public const string w_pPr = "w:pPr";
        public const string w_r = "w:r";
        public const string w_rPr = "w:rPr";
        public const string w_tab = "w:tab";
        public const string w_sdt = "w:sdt";
        public const string w_sdtContent = "w:sdtContent";
        public const string w_tbl = "w:tbl";
        public const string w_tblPr = "w:tblPr";
        public const string w_tblCaption = "w:tblCaption";
        public const string w_tblDescription = "w:tblDescription";
        public const string w_tr = "w:tr";
        public const string w_tc = "w:tc";
        public const string w_tcPr = "w:tcPr";
    }
}
