/*
 * Gives the context code of a file information property, looked up by its prefixed name such as
 * "dc:creator" or "photoshop:City" in one fixed table. A name not in the table, and null, both
 * give null, so a caller can tell a property that has a code from one that has none. The table is
 * private and only read after it is built, so every lookup uses the same entries.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common
{
    /// <summary>
    /// The context code (<see cref="CustomContextCodes"/>) of each property of the file information that has one.
    /// </summary>
    internal static class FileInfoContextCodes
    {
        /// <summary>
        /// The ordinal comparer matches case and prefix exactly: "dc:Creator" or "photoshop:city"
        /// find no code. Names that differ only by prefix give different codes, e.g. "xmpDM:scene"
        /// gives Scene while "Iptc4xmpCore:Scene" gives IptcScene, and "photoshop:City" gives
        /// ImageCity while "Iptc4xmpCore:CiAdrCity" gives City. The initializer adds each pair with
        /// Add, so a key added twice throws when the type is first used.
        /// </summary>
        private static readonly Dictionary<string, string> Codes = new Dictionary<string, string>(StringComparer.Ordinal)
        {
            { "dc:creator", CustomContextCodes.Author },
            { "dc:description", CustomContextCodes.Description },
            { "photoshop:Category", CustomContextCodes.Category },
            { "photoshop:Credit", CustomContextCodes.Credit },
            { "photoshop:Source", CustomContextCodes.Source },
            { "photoshop:Headline", CustomContextCodes.Headline },
            { "photoshop:Instructions", CustomContextCodes.Instruction },
            { "photoshop:TransmissionReference", CustomContextCodes.TransmissionRef },
            { "photoshop:SupplementalCategories", CustomContextCodes.SupplementalCategory },
            { "photoshop:CaptionWriter", CustomContextCodes.CaptionWriter },
            { "photoshop:AuthorsPosition", CustomContextCodes.AuthorsPosition },
            { "photoshop:City", CustomContextCodes.ImageCity },
            { "photoshop:State", CustomContextCodes.IptcState },
            { "photoshop:Country", CustomContextCodes.IptcCountry },
            { "DICOM:SeriesModality", CustomContextCodes.SeriesModality },
            { "DICOM:SeriesDescription", CustomContextCodes.SeriesDescription },
            { "DICOM:SeriesNumber", CustomContextCodes.SeriesNumber },
            { "DICOM:PatientName", CustomContextCodes.PatientName },
            { "DICOM:PatientID", CustomContextCodes.PatientId },
            { "DICOM:StudyDescription", CustomContextCodes.StudyDescription },
            { "DICOM:StudyID", CustomContextCodes.StudyId },
            { "DICOM:StudyPhysician", CustomContextCodes.StudyPhysician },
            { "DICOM:EquipmentInstitution", CustomContextCodes.EquipmentInstitution },
            { "DICOM:EquipmentManufacturer", CustomContextCodes.EquipmentManufacturer },
            { "Iptc4xmpCore:CiAdrCity", CustomContextCodes.City },
            { "Iptc4xmpCore:CiAdrRegion", CustomContextCodes.Region },
            { "Iptc4xmpCore:CiAdrPcode", CustomContextCodes.PinCode },
            { "Iptc4xmpCore:CiAdrCtry", CustomContextCodes.Country },
            { "Iptc4xmpCore:CiTelWork", CustomContextCodes.Phone },
            { "Iptc4xmpCore:CiEmailWork", CustomContextCodes.Email },
            { "Iptc4xmpCore:CiUrlWork", CustomContextCodes.Url },
            { "Iptc4xmpCore:IntellectualGenre", CustomContextCodes.IntellectulGenre },
            { "Iptc4xmpCore:Scene", CustomContextCodes.IptcScene },
            { "Iptc4xmpCore:Location", CustomContextCodes.Location },
            { "Iptc4xmpCore:CountryCode", CustomContextCodes.IptcCountryCode },
            { "Iptc4xmpCore:SubjectCode", CustomContextCodes.SubjectCode },
            { "xmpRights:WebStatement", CustomContextCodes.WebStatement },
            { "xmpRights:UsageTerms", CustomContextCodes.UsageTerms },
            { "xmpDM:tapeName", CustomContextCodes.TapeName },
            { "xmpDM:scene", CustomContextCodes.Scene },
            { "xmpDM:shotName", CustomContextCodes.ShotName },
            { "xmpDM:logComment", CustomContextCodes.LogComment },
            { "xmpDM:altTapeName", CustomContextCodes.AlternateTapeName },
            { "xmpDM:artist", CustomContextCodes.Artist },
            { "xmpDM:album", CustomContextCodes.Album },
            { "xmpDM:genre", CustomContextCodes.Genre },
            { "xmpDM:composer", CustomContextCodes.Composer },
            { "xmpDM:engineer", CustomContextCodes.Engineer }
        };

        /// <summary>
        /// The property's code, or null.
        /// </summary>
        public static string For(string property)
        {
            // The null test comes first because Dictionary.TryGetValue throws on a null key. For
            // example, For(null) gives null, For("dc:creator") gives CustomContextCodes.Author and
            // For("dc:title") gives null.
            string code;
            return property != null && Codes.TryGetValue(property, out code) ? code : null;
        }
    }
}
