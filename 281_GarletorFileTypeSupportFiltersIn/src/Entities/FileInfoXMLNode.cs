/*
 * Maps metadata element names, such as "dc:title" or "DICOM:StudyID", to field definitions that
 * carry a display label, a tab, a short code, a localised label and, for some fields, a
 * "garletor:" name. One method builds the Description-tab set on its own. The other method joins
 * that set with the entries for the IPTC, video, audio, SWF, category and DICOM tabs. Both methods
 * build new dictionaries on every call, so nothing is cached or shared between callers.
 */
namespace Garletor.FileTypeSupport.Filters.Inx.Entities
{
    using System.Collections.Generic;
    using System.Linq;

    using Objects.Common;
    using Directories;
    using Resources;

    /// <summary>
    /// Maps the metadata element names found in the file to field definitions. Each field has a
    /// display label, the tab it belongs to, a short code, a localised label and, for a few fields,
    /// a "garletor:" name. The short codes are not unique: "AUT", "CIT", "STD", "LC", "SCN" and
    /// "INS" each appear on more than one entry. So lookups must go by the element name, never by
    /// the code.
    /// </summary>
    public static class FileInfoXMLNode
    {
        /// <summary>
        /// Dublin Core description nodes
        /// </summary>
        internal static Dictionary<string, FileInfoNodeBase> GetDescriptionNodes()
        {
            // Builds a new dictionary on every call, so a caller can add or remove entries without
            // changing what later calls return. The eight keys use the default string comparer,
            // which is ordinal and case-sensitive, so an element name must match exactly, prefix
            // included: "dc:Title" would find nothing. Entries are typed as FileInfoNodeBase, so
            // FileInfoLINode and FileInfoNode values sit side by side. Only dc:title, dc:subject
            // and dc:rights pass a "garletor:" name; the other five pass null.
            Dictionary<string, FileInfoNodeBase> descriptionNodes = new Dictionary<string, FileInfoNodeBase>
                              {
                                { "dc:title", new FileInfoLINode("Document Title", FileInfoTabs.Description, "DT", StringResources.FileInfo_DocumentTitle, "garletor:title") },
                                { "dc:creator", new FileInfoLINode("Author", FileInfoTabs.Description, "AUT", StringResources.FileInfo_Author, null) },
                                { "photoshop:AuthorsPosition", new FileInfoNode("Author Title", FileInfoTabs.Description, "AUT", StringResources.FileInfo_AuthorTitle, null) },
                                { "dc:description", new FileInfoLINode("Description", FileInfoTabs.Description, "DSC", StringResources.FileInfo_Description, null) },
                                { "photoshop:CaptionWriter", new FileInfoNode("Description Writer", FileInfoTabs.Description, "DW", StringResources.FileInfo_DescriptionWriter, null) },
                                { "dc:subject", new FileInfoLINode("Keywords", FileInfoTabs.Description, "KWD", StringResources.FileInfo_Keywords, "garletor:keywords") },
                                { "dc:rights", new FileInfoLINode("Copyright Notice", FileInfoTabs.Description, "CN", StringResources.FileInfo_CopyrightNotice, "garletor:copyright") },
                                { "xmpRights:WebStatement", new FileInfoNode("Copyright Info URL", FileInfoTabs.Description, "CIU", StringResources.FileInfo_CopyrightInfoURL, null) }
                              };
            // Returns the dictionary built above. GetAllNodes calls this method, so every entry
            // here also appears in the combined set.
            return descriptionNodes;
        }

        /// <summary>
        /// Dublin Core description nodes + IPTC [Metadata for news] nodes
        /// </summary>
        internal static Dictionary<string, FileInfoNodeBase> GetAllNodes()
        {
            // Concat yields the eight description pairs first and then the 46 pairs from the
            // second literal, and ToDictionary copies all 54 into one new dictionary. ToDictionary
            // throws ArgumentException if a key occurs in both sets, so a new element name must
            // not repeat any key from GetDescriptionNodes. A repeated key inside the literal below
            // throws on its own at Add time. Two different element names can stand for one field:
            // "Iptc4xmpCore:CiAdrCity" and "photoshop:City" both carry "City" and "CIT". Of these
            // 46 entries, only "Iptc4xmpCore:CiAdrExtadr" passes a "garletor:" name.
            return GetDescriptionNodes().Concat(new Dictionary<string, FileInfoNodeBase>
                                                    {
                                                        { "Iptc4xmpCore:CiAdrExtadr", new FileInfoNode("Address",FileInfoTabs.IPTC, "ADR", StringResources.FileInfo_Address, "garletor:address") },
                                                        { "Iptc4xmpCore:CiAdrCity", new FileInfoNode("City",FileInfoTabs.IPTC, "CIT", StringResources.FileInfo_City, null) },
                                                        { "Iptc4xmpCore:CiAdrRegion", new FileInfoNode("State/Province",FileInfoTabs.IPTC, "S/P", StringResources.FileInfo_State_Province, null) },
                                                        { "Iptc4xmpCore:CiAdrPcode", new FileInfoNode("Postal Code",FileInfoTabs.IPTC, "PC", StringResources.FileInfo_PostalCode, null) },
                                                        { "Iptc4xmpCore:CiAdrCtry", new FileInfoNode("Country",FileInfoTabs.IPTC, "CTR", StringResources.FileInfo_Country, null) },
                                                        { "Iptc4xmpCore:CiTelWork", new FileInfoNode("Phone(s)",FileInfoTabs.IPTC, "PHN", StringResources.FileInfo_Phones, null) },
                                                        { "Iptc4xmpCore:CiEmailWork", new FileInfoNode("E-Mail(s)",FileInfoTabs.IPTC, "E-M", StringResources.FileInfo_E_Mails, null) },
                                                        { "Iptc4xmpCore:CiUrlWork", new FileInfoNode("Website(s)",FileInfoTabs.IPTC, "WEB", StringResources.FileInfo_Websites, null) },
                                                        { "Iptc4xmpCore:IntellectualGenre", new FileInfoNode("Intellectual Genre",FileInfoTabs.IPTC, "IG", StringResources.FileInfo_IntellectualGenre, null) },
                                                        { "Iptc4xmpCore:Scene", new FileInfoLINode("IPTC Scene",FileInfoTabs.IPTC, "SCN", StringResources.FileInfo_IPTCSceneCode, null) },
                                                        { "Iptc4xmpCore:Location", new FileInfoNode("Location",FileInfoTabs.IPTC, "LC", StringResources.FileInfo_Sublocation, null) },
                                                        { "photoshop:City", new FileInfoNode("City",FileInfoTabs.IPTC, "CIT", StringResources.FileInfo_City, null) },
                                                        { "photoshop:State", new FileInfoNode("State/Province",FileInfoTabs.IPTC, "S/P", StringResources.FileInfo_State_Province, null) },
                                                        { "photoshop:Country", new FileInfoNode("Country/Territory",FileInfoTabs.IPTC, "CTR", StringResources.FileInfo_Country, null) },
                                                        { "Iptc4xmpCore:CountryCode", new FileInfoNode("ISO Country Code",FileInfoTabs.IPTC, "ISO", StringResources.FileInfo_ISOCountryCode, null) },
                                                        { "photoshop:Headline", new FileInfoNode("Headline",FileInfoTabs.IPTC, "HDL", StringResources.FileInfo_Headline, null) },
                                                        { "Iptc4xmpCore:SubjectCode", new FileInfoLINode("IPTC Subject Code",FileInfoTabs.IPTC, "SBJ", StringResources.FileInfo_IPTCSubjectCode, null) },
                                                        { "photoshop:TransmissionReference", new FileInfoNode("Job Identifier",FileInfoTabs.IPTC, "JID", StringResources.FileInfo_JobIdentifier, null) },
                                                        { "photoshop:Instructions", new FileInfoNode("Instructions",FileInfoTabs.IPTC, "INS", StringResources.FileInfo_Instructions, null) },
                                                        { "photoshop:Credit", new FileInfoNode("Provider",FileInfoTabs.IPTC, "PRV", StringResources.FileInfo_Provider, null) },
                                                        { "photoshop:Source", new FileInfoNode("Source",FileInfoTabs.IPTC, "SRC", StringResources.FileInfo_Source, null) },
                                                        { "xmpRights:UsageTerms", new FileInfoLINode("Rights Usage Terms", FileInfoTabs.IPTC, "RUT", StringResources.FileInfo_RightsUsageTerms, null) },
                                                        { "xmpDM:tapeName",new FileInfoNode("Tape Name", FileInfoTabs.VideoData, "TAP", StringResources.FileInfo_TapeName, null)},
                                                        { "xmpDM:scene",new FileInfoNode("Scene", FileInfoTabs.VideoData, "SCN", StringResources.FileInfo_Scene, null)},
                                                        { "xmpDM:shotName",new FileInfoNode("Shot/Take", FileInfoTabs.VideoData, "S/T", StringResources.FileInfo_Shot_Take, null)},
                                                        { "xmpDM:logComment",new FileInfoNode("Log Comment", FileInfoTabs.VideoData, "LC", StringResources.FileInfo_LogComment, null)},
                                                        { "xmpDM:altTapeName",new FileInfoNode("Alternate Tape Name", FileInfoTabs.VideoData, "ATN", StringResources.FileInfo_AlternateTapeName, null)},
                                                        { "xmpDM:artist",new FileInfoNode("Artist", FileInfoTabs.AudioData,"ART", StringResources.FileInfo_Artist, null)},
                                                        { "xmpDM:album",new FileInfoNode("Album", FileInfoTabs.AudioData,"ALB", StringResources.FileInfo_Album, null)},
                                                        { "xmpDM:genre",new FileInfoNode("Genre", FileInfoTabs.AudioData,"GNR", StringResources.FileInfo_Genre, null)},
                                                        { "xmpDM:composer",new FileInfoNode("Composer", FileInfoTabs.AudioData,"CMP", StringResources.FileInfo_Composer, null)},
                                                        { "xmpDM:engineer",new FileInfoNode("Engineer", FileInfoTabs.AudioData,"ENG", StringResources.FileInfo_Engineer, null)},
                                                        { "xmpDM:instrument",new FileInfoNode("Instrument", FileInfoTabs.AudioData,"INS", StringResources.FileInfo_Instrument, null)},
                                                        { "swf:type",new FileInfoNode("Content Type",FileInfoTabs.MobileSWF,"CT", StringResources.ContentInfo_ContentType, null)},
                                                        { "photoshop:Category",new FileInfoNode("Category", FileInfoTabs.Categories,"CTG", StringResources.FileInfo_Category, null)},
                                                        { "photoshop:SupplementalCategories",new FileInfoLINode("Supplemental Categories", FileInfoTabs.Categories,"SC", StringResources.FileInfo_SupplementalCategories, null)},
                                                        { "DICOM:PatientName", new FileInfoNode("Patient Name", FileInfoTabs.DICOM, "PN",StringResources.FileInfo_PatientName, null)},
                                                        { "DICOM:PatientID", new FileInfoNode("Patient ID", FileInfoTabs.DICOM, "PAT", StringResources.FileInfo_PatientID, null)},
                                                        { "DICOM:StudyID", new FileInfoNode("Study ID", FileInfoTabs.DICOM, "STD", StringResources.FileInfo_StudyID, null)},
                                                        { "DICOM:StudyPhysician", new FileInfoNode("Referring Physician", FileInfoTabs.DICOM, "RP", StringResources.FileInfo_ReferringPhysician, null)},
                                                        { "DICOM:StudyDescription", new FileInfoNode("Study Description", FileInfoTabs.DICOM, "STD", StringResources.FileInfo_StudyDescription, null)},
                                                        { "DICOM:SeriesNumber", new FileInfoNode("Series Number", FileInfoTabs.DICOM, "SN",StringResources.FileInfo_SeriesNumber, null)},
                                                        { "DICOM:SeriesModality", new FileInfoNode("Modality", FileInfoTabs.DICOM, "MOD",StringResources.FileInfo_Modality, null)},
                                                        { "DICOM:SeriesDescription", new FileInfoNode("Series Description", FileInfoTabs.DICOM, "SD",StringResources.FileInfo_SeriesDescription, null)},
                                                        { "DICOM:EquipmentInstitution", new FileInfoNode("Equipment Institution", FileInfoTabs.DICOM, "EI",StringResources.FileInfo_EquipmentInstitution, null)},
                                                        { "DICOM:EquipmentManufacturer", new FileInfoNode("Equipment Manufacturer", FileInfoTabs.DICOM, "EM",StringResources.FileInfo_EquipmentManufacturer, null)},
                                                    }).ToDictionary(e => e.Key, e => e.Value);
        }        
    }
}
