/*
 * Holds a flat set of public string constants that give short uppercase codes to text variables,
 * cross-reference formats, hidden conditional text, list formats, many document and media metadata
 * fields, and content settings. Because they are const, each value is copied into every calling
 * assembly at compile time, so changing a code means rebuilding those assemblies. All values here
 * are distinct, so each code leads back to exactly one constant.
 */
namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common
{
    public static class CustomContextCodes
    {
        /// <summary>
        /// The first group pairs a collection code with a code for its single item, for both text
        /// variables and cross-reference formats. It also holds codes for hidden conditional text
        /// and for number and bullet formats.
        /// </summary>
        public const string VariableCollection = "VC";
        public const string TextVariable = "V";
        public const string CrossRefFormatCollection = "XRS";
        public const string CrossRefFormat = "XRF";
        public const string HiddenConditionalText = "HDN";
        public const string NumberFormat = "NF";
        public const string BulletFormat = "BF";


        /// <summary>
        /// Metadata field codes follow, covering author and caption data, patient, study and
        /// equipment fields, contact and location details, tape and shot names, and audio credits.
        /// A new code must not repeat any value already listed in this class, or two constants
        /// would share one meaning.
        /// </summary>
        public const string Author = "AU";
        public const string Description = "DES";
        public const string Category = "CTG";
        public const string Credit = "CRT";
        public const string Source = "SRC";
        public const string Headline = "HDL";
        public const string Instruction = "INS";
        public const string TransmissionRef = "TRF";
        public const string SupplementalCategory = "SCT";
        public const string SeriesModality = "SRM";
        public const string SeriesDescription = "SRD";
        public const string SeriesNumber = "SRN";
        public const string PatientName = "PTN";
        public const string PatientId = "PTI";
        public const string StudyDescription = "STD";
        public const string StudyId = "STI";
        public const string StudyPhysician = "STP";
        public const string EquipmentInstitution = "EQI";
        public const string EquipmentManufacturer = "EQM";
        public const string City = "CTY";
        public const string Region = "RGN";
        public const string PinCode = "PNC";
        public const string Country = "CNT";
        public const string Phone = "PHN";
        public const string Email = "EML";
        public const string Url = "URL";
        public const string IntellectulGenre = "ING";
        public const string IptcScene = "IPS";
        public const string Location = "IPL";
        public const string ImageCity = "IMC";
        public const string IptcState = "IST";
        public const string IptcCountry = "ICY";
        public const string WebStatement = "IWS";
        public const string UsageTerms = "UST";
        public const string CaptionWriter = "ICW";
        public const string AuthorsPosition = "IAP";
        public const string IptcCountryCode = "ICC";
        public const string SubjectCode = "SBC";
        public const string TapeName = "TPN";
        public const string Scene = "SCN";
        public const string ShotName = "SNM";
        public const string LogComment = "LGC";
        public const string AlternateTapeName = "ATN";
        public const string Artist = "ART";
        public const string Album = "ALB";
        public const string Genre = "GNR";
        public const string Composer = "CMP";
        public const string Engineer = "ENG";

        //Content Settings
        public const string IndexTitle = "IDX";
        public const string FootnoteOption = "FOP";
        public const string FootnotePrefix = "FPX";
        public const string FootnoteSuffix = "FSX";
        public const string FootnoteSeparator = "FSP";
        public const string AlternativeText = "ALT";
    }
}
