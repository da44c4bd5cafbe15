/*
 * Flags and a counter describing where the parser stands relative to fields. The methods only
 * change IsInsideField and the end-tag flag, so the field can be paused and resumed without
 * touching the other properties.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.Field
{
    internal class FieldContextProperties
    {
        public bool IsInsideField { get; set; }

        public bool IsEndTagTypeParsedForRootField { get; set; }

        public bool IsEmptyTagField { get; set; }

        public bool IsFieldInRevisionMarker { get; set; }

        public int NumberOfInnerFields { get; set; }

        public void SetInitialFieldProperties()
        {
            IsInsideField = true;
            // IsEmptyTagField, IsFieldInRevisionMarker and NumberOfInnerFields keep their earlier
            // values when a field starts.
            IsEndTagTypeParsedForRootField = false;
        }

        public void PauseInsideFieldOption()
        {
            IsInsideField = false;
        }

        public void ResumeInsideFieldOption()
        {
            // Either path leaves IsInsideField true, so calling this repeatedly has no further
            // effect.
            if (IsInsideField)
            {
                return;
            }

            IsInsideField = true;
        }
    }
}
