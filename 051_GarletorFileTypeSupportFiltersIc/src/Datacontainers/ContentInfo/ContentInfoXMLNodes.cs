// ******************************************************************************
// This class represents the XML nodes of the XMP information.
// ******************************************************************************
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Icml.Resources;

namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers.ContentInfo
{
    /// <summary>
    /// A XMP node for the CS5 version (or further) with all relevant
    /// nodes
    /// </summary>
    internal static class ContentInfoXmlNodes
    {
        /// <summary>
        /// The RDF syntax namespace URI as a const string. Because it is a const, the value is
        /// compiled into every assembly that reads it, so changing it means rebuilding those
        /// callers as well.
        /// </summary>
        public const string RdfElementNamespace = "http://www.w3.org/1999/02/22-rdf-syntax-ns#";



        /// <summary>
        /// First tab in the XMP tab viewer with only a few title
        /// nodes
        /// </summary>
        internal static Dictionary<string, ContentInfoNodeBase> GetDescriptionNodes(Auxiliary.IcmlVersion version)
        {
            // Each call builds a new dictionary and new node objects, so a caller can add, remove
            // or change entries without affecting any other caller. The keys are prefixed XMP
            // names such as "dc:title". Lookups are exact, case-sensitive string matches, so a
            // name with any other prefix will not be found. The five dc entries become complex
            // nodes and the other three become single nodes. The short code in the third argument
            // is not unique: "AUT" appears for both dc:creator and photoshop:AuthorsPosition. Only
            // the key identifies an entry.
            return new Dictionary<string, ContentInfoNodeBase>()
            {
                {"dc:title", new ContentInfoComplexNode("Document Title", ContentInfoTabs.Description, "DT", "garletor:title", StringResources.ContentInfo_DocumentTitle)},
                {"dc:creator", new ContentInfoComplexNode("Author", ContentInfoTabs.Description, "AUT", StringResources.ContentInfo_Author)},
                {"dc:description", new ContentInfoComplexNode("Description", ContentInfoTabs.Description, "DSC", StringResources.ContentInfo_Description)},
                {"dc:subject", new ContentInfoComplexNode("Keywords", ContentInfoTabs.Description, "KWD", "garletor:keywords", StringResources.ContentInfo_Keywords)},
                {"dc:rights", new ContentInfoComplexNode("Copyright Notice", ContentInfoTabs.Description, "CN", "garletor:copyright", StringResources.ContentInfo_CopyrightNotice)},
                {"photoshop:AuthorsPosition", new ContentInfoSingleNode("Author Title", ContentInfoTabs.Description, "AUT", StringResources.ContentInfo_AuthorTitle)},
                {"photoshop:CaptionWriter", new ContentInfoSingleNode("Description Writer", ContentInfoTabs.Description, "DW", StringResources.ContentInfo_DescriptionWriter)},
                {"xmpRights:WebStatement", new ContentInfoSingleNode("Copyright Info URL", ContentInfoTabs.Description, "CIU", StringResources.ContentInfo_CopyrightInfoURL)},
            };
        }

        /// <summary>
        /// Gets all nodes as a big dictionary. This is used for auto formatting
        /// when a image is processed.
        /// </summary>
        internal static Dictionary<string, ContentInfoNodeBase> GetAllNodes(Auxiliary.IcmlVersion icmlVersion)
        {
            // Adds all nodes, used for auto formatting
            // Add all from Description
            var locationCreatedNodes = new Dictionary<string, ContentInfoSingleNode>()
            {
                {"Iptc4xmpExt:Sublocation", new ContentInfoSingleNode("Sublocation", "SLC", StringResources.ContentInfo_Sublocation)},
                {"Iptc4xmpExt:City", new ContentInfoSingleNode("City", "CIT", StringResources.ContentInfo_City)},
                {"Iptc4xmpExt:ProvinceState", new ContentInfoSingleNode("State/Province", "S/P", StringResources.ContentInfo_State_Province)},
                {"Iptc4xmpExt:CountryName", new ContentInfoSingleNode("Country Name", "CTR", StringResources.ContentInfo_CountryName)},
                {"Iptc4xmpExt:CountryCode", new ContentInfoSingleNode("Country ISO-Code", "ISO", StringResources.ContentInfo_CountryISO_Code)},
                {"Iptc4xmpExt:WorldRegion", new ContentInfoSingleNode("World Region", "RGN", StringResources.ContentInfo_WorldRegion)},
            };

            // The contents are the same as locationCreatedNodes, but this is a separate dictionary
            // with its own node objects. The Location Created and Location Shown table nodes below
            // therefore never share a child, and a change to one table's children leaves the other
            // unchanged. Like the other child dictionaries, these constructors take no
            // ContentInfoTabs argument. The child nodes carry only a name, a short code and a
            // resource string, and are reached through their parent table node.
            var locationShownNodes = new Dictionary<string, ContentInfoSingleNode>()
            {
                {"Iptc4xmpExt:Sublocation", new ContentInfoSingleNode("Sublocation", "SLC", StringResources.ContentInfo_Sublocation)},
                {"Iptc4xmpExt:City", new ContentInfoSingleNode("City", "CIT", StringResources.ContentInfo_City)},
                {"Iptc4xmpExt:ProvinceState", new ContentInfoSingleNode("State/Province", "S/P", StringResources.ContentInfo_State_Province)},
                {"Iptc4xmpExt:CountryName", new ContentInfoSingleNode("Country Name", "CTR", StringResources.ContentInfo_CountryName)},
                {"Iptc4xmpExt:CountryCode", new ContentInfoSingleNode("Country ISO-Code", "ISO", StringResources.ContentInfo_CountryISO_Code)},
                {"Iptc4xmpExt:WorldRegion", new ContentInfoSingleNode("World Region", "RGN", StringResources.ContentInfo_WorldRegion)},        
            };

            // The declared value type is ContentInfoSingleNode, yet AOTitle and AOCreator are
            // ContentInfoComplexNode instances. For this initializer to compile,
            // ContentInfoComplexNode must be assignable to ContentInfoSingleNode. The five
            // children end up under the Iptc4xmpExt:ArtworkOrObject table node. "CN" is also used
            // as the short code for dc:rights in the description set.
            var artworkObjectNodes = new Dictionary<string, ContentInfoSingleNode>()
            {
                {"Iptc4xmpExt:AOSource", new ContentInfoSingleNode("Source", "SRC", StringResources.ContentInfo_Source)},
                {"Iptc4xmpExt:AOSourceInvNo", new ContentInfoSingleNode("Source inventory number", "SIN", StringResources.ContentInfo_SourceInventoryNumber)},
                {"Iptc4xmpExt:AOCopyrightNotice", new ContentInfoSingleNode("Copyright notice", "CN", StringResources.ContentInfo_CopyrightNotice)},
                {"Iptc4xmpExt:AOTitle", new ContentInfoComplexNode("Title", "TTL", StringResources.ContentInfo_Title)},
                {"Iptc4xmpExt:AOCreator", new ContentInfoComplexNode("Creator", "CRT", StringResources.ContentInfo_Creator)},
            };

            // Two children for the Iptc4xmpExt:RegistryId table node. Keys only need to be unique
            // within this dictionary. Adding a repeated key to this initializer would throw
            // ArgumentException when GetAllNodes runs, not at compile time.
            var registryIdNodes = new Dictionary<string, ContentInfoSingleNode>()
            {
                {"Iptc4xmpExt:RegOrgId", new ContentInfoSingleNode("Registry Organisation Identifier", "ROI", StringResources.ContentInfo_RegistryOrganisationIdentifier)},
                {"Iptc4xmpExt:RegItemId", new ContentInfoSingleNode("Registry Image Identifier", "RII", StringResources.ContentInfo_RegistryImageIdentifier)},
            };

            var imageCreatorNodes = new Dictionary<string, ContentInfoSingleNode>()
            {
                {"plus:ImageCreatorName", new ContentInfoSingleNode("Name", "NAM", StringResources.ContentInfo_Name)},
                {"plus:ImageCreatorID", new ContentInfoSingleNode("Identifier", "ID", StringResources.ContentInfo_Identifier)},
            };

            var copyrightOwnerNodes = new Dictionary<string, ContentInfoSingleNode>()
            {
                {"plus:CopyrightOwnerName", new ContentInfoSingleNode("Name", "NAM", StringResources.ContentInfo_Name)},
                {"plus:CopyrightOwnerID", new ContentInfoSingleNode("Identifier", "ID", StringResources.ContentInfo_Identifier)},
            };

            // Six children for the plus:Licensor table node, the largest of the nested tables. The
            // two phone entries are separate keys with distinct codes ("PH1", "PH2"), not one
            // multi-valued node.
            var licensoerNodes = new Dictionary<string, ContentInfoSingleNode>()
            {
                {"plus:LicensorName", new ContentInfoSingleNode("Name", "NAM", StringResources.ContentInfo_Name)},
                {"plus:LicensorID", new ContentInfoSingleNode("Identifier", "ID", StringResources.ContentInfo_Identifier)},
                {"plus:LicensorTelephone1", new ContentInfoSingleNode("Phone number 1", "PH1", StringResources.ContentInfo_PhoneNumber1)},
                {"plus:LicensorTelephone2", new ContentInfoSingleNode("Phone number 2", "PH2", StringResources.ContentInfo_PhoneNumber2)},
                {"plus:LicensorEmail", new ContentInfoSingleNode("Email address", "E-M", StringResources.ContentInfo_EmailAddress)},
                {"plus:LicensorURL", new ContentInfoSingleNode("Web address", "WEB", StringResources.ContentInfo_WebAddress)},
            };

            var dictionary = GetDescriptionNodes(icmlVersion).
                Concat(new Dictionary<string, ContentInfoNodeBase>
                {
                    {"photoshop:City", new ContentInfoSingleNode("City", ContentInfoTabs.Origin, "CIT", StringResources.ContentInfo_City)},
                    {"photoshop:State", new ContentInfoSingleNode("State/Province", ContentInfoTabs.Origin, "S/P", StringResources.ContentInfo_State_Province)},
                    {"photoshop:Country", new ContentInfoSingleNode("Country", ContentInfoTabs.Origin, "CTR", StringResources.ContentInfo_Country)},
                    {"photoshop:Headline", new ContentInfoSingleNode("Headline", ContentInfoTabs.Origin, "HDL", StringResources.ContentInfo_Headline)},
                    {"photoshop:TransmissionReference", new ContentInfoSingleNode("Transmission Reference", ContentInfoTabs.Origin, "TR", StringResources.ContentInfo_TransmissionReference)},
                    {"photoshop:Instructions", new ContentInfoSingleNode("Instructions", ContentInfoTabs.Origin, "INS", StringResources.ContentInfo_Instructions)},
                    {"photoshop:Credit", new ContentInfoSingleNode("Credit", ContentInfoTabs.Origin, "CRD", StringResources.ContentInfo_Credit)},
                    {"photoshop:Source", new ContentInfoSingleNode("Source", ContentInfoTabs.Origin, "SRC", StringResources.ContentInfo_Source)},

                    {"photoshop:Category", new ContentInfoSingleNode("Category", ContentInfoTabs.Categories, "CTG", StringResources.ContentInfo_Category)},
                    {"photoshop:SupplementalCategories", new ContentInfoComplexNode("Supplemental Categories", ContentInfoTabs.Categories, "SC", StringResources.ContentInfo_SupplementalCategories)},

                    //IPTC Copyright
                    {"xmpRights:UsageTerms", new ContentInfoComplexNode("Rights Usage Terms", ContentInfoTabs.IPTC, "RUT",StringResources.ContentInfo_RightsUsageTerms)},

                    //IPTC Image
                    {"Iptc4xmpCore:IntellectualGenre", new ContentInfoSingleNode("Intellectual Genre", ContentInfoTabs.IPTC, "IG", StringResources.ContentInfo_IntellectualGenre)},
                    {"Iptc4xmpCore:Location", new ContentInfoSingleNode("Sublocation", ContentInfoTabs.IPTC, "SLC", StringResources.ContentInfo_Sublocation)},
                    {"Iptc4xmpCore:CountryCode", new ContentInfoSingleNode("ISO Country Code", ContentInfoTabs.IPTC, "ISO", StringResources.ContentInfo_ISOCountryCode)},

                    //IPTC Creator Contact Info
                    {"Iptc4xmpCore:CiAdrExtadr", new ContentInfoSingleNode("Address", ContentInfoTabs.IPTC, "ADR", "garletor:address", StringResources.ContentInfo_Address)},
                    {"Iptc4xmpCore:CiAdrCity", new ContentInfoSingleNode("City", ContentInfoTabs.IPTC, "CIT", StringResources.ContentInfo_City)},
                    {"Iptc4xmpCore:CiAdrRegion", new ContentInfoSingleNode("State/Province", ContentInfoTabs.IPTC, "S/P", StringResources.ContentInfo_State_Province)},
                    {"Iptc4xmpCore:CiAdrPcode", new ContentInfoSingleNode("Postal Code", ContentInfoTabs.IPTC, "PC", StringResources.ContentInfo_PostalCode)},
                    {"Iptc4xmpCore:CiAdrCtry", new ContentInfoSingleNode("Country", ContentInfoTabs.IPTC, "CTR", StringResources.ContentInfo_Country)},
                    {"Iptc4xmpCore:CiTelWork", new ContentInfoSingleNode("Phone(s)", ContentInfoTabs.IPTC, "PHN", StringResources.ContentInfo_Phones)},
                    {"Iptc4xmpCore:CiEmailWork", new ContentInfoSingleNode("E-Mail(s)", ContentInfoTabs.IPTC, "E-M", StringResources.ContentInfo_E_Mails)},
                    {"Iptc4xmpCore:CiUrlWork", new ContentInfoSingleNode("Website(s)", ContentInfoTabs.IPTC, "WEB", StringResources.ContentInfo_Websites)},

                    //IPTC Content
                    {"Iptc4xmpCore:Scene", new ContentInfoComplexNode("IPTC Scene Code", ContentInfoTabs.IPTC, "SCN", StringResources.ContentInfo_IPTCSceneCode)},
                    {"Iptc4xmpCore:SubjectCode", new ContentInfoComplexNode("IPTC Subject Code", ContentInfoTabs.IPTC, "SBJ", StringResources.ContentInfo_IPTCSubjectCode)},

                    //IPTC Image Extension
                    {"Iptc4xmpExt:AddlModelInfo", new ContentInfoSingleNode("Additional Model Info", ContentInfoTabs.IPTCExtension, "AMI", StringResources.ContentInfo_AdditionalModelInfo)},
                    {"Iptc4xmpExt:LocationCreated", new ContentInfoTableNode(ContentInfoTabs.IPTCExtension, "Location Created", "LC", StringResources.ContentInfo_LocationCreated, locationCreatedNodes)},
                    {"Iptc4xmpExt:PersonInImage", new ContentInfoComplexNode("Person Shown", ContentInfoTabs.IPTCExtension, "PS", StringResources.ContentInfo_PersonShown)},
                    {"Iptc4xmpExt:LocationShown", new ContentInfoTableNode(ContentInfoTabs.IPTCExtension, "Location Shown", "LS", StringResources.ContentInfo_LocationShown, locationShownNodes)},
                    {"Iptc4xmpExt:OrganisationInImageName", new ContentInfoComplexNode("Featured Organisation Name", ContentInfoTabs.IPTCExtension, "FON", StringResources.ContentInfo_FeaturedOrganisationName)},
                    {"Iptc4xmpExt:OrganisationInImageCode", new ContentInfoComplexNode("Featured Organisation Code", ContentInfoTabs.IPTCExtension, "FOC", StringResources.ContentInfo_FeaturedOrganisationCode)},
                    {"Iptc4xmpExt:Event", new ContentInfoComplexNode("Event", ContentInfoTabs.IPTCExtension, "EVT", StringResources.ContentInfo_Event)},
                    {"Iptc4xmpExt:ArtworkOrObject", new ContentInfoTableNode(ContentInfoTabs.IPTCExtension, "Artwork Or Object", "ART", StringResources.ContentInfo_ArtworkOrObject, artworkObjectNodes)},
                    {"Iptc4xmpExt:RegistryId", new ContentInfoTableNode(ContentInfoTabs.IPTCExtension, "Registry Entry", "RE", StringResources.ContentInfo_RegistryEntry, registryIdNodes)},

                    {"plus:ImageSupplierImageID", new ContentInfoSingleNode("Supplier's Image ID", ContentInfoTabs.IPTCExtension, "SII", StringResources.ContentInfo_SuppliersImageID)},
                    {"plus:ImageSupplierName", new ContentInfoSingleNode("Image Supplier Name", ContentInfoTabs.IPTCExtension, "ISN", StringResources.ContentInfo_ImageSupplierName)},
                    {"plus:ImageSupplierID", new ContentInfoSingleNode("Image Supplier ID", ContentInfoTabs.IPTCExtension, "ISI", StringResources.ContentInfo_ImageSupplierID)},
                    {"plus:ModelReleaseID", new ContentInfoComplexNode("Model Release Identifier", ContentInfoTabs.IPTCExtension, "MRI", StringResources.ContentInfo_ModelReleaseIdentifier)},
                    {"plus:ImageCreator", new ContentInfoTableNode(ContentInfoTabs.IPTCExtension, "Image Creator", "IC", StringResources.ContentInfo_ImageCreator, imageCreatorNodes)},
                    {"plus:CopyrightOwner", new ContentInfoTableNode(ContentInfoTabs.IPTCExtension, "Copyright Owner", "CO", StringResources.ContentInfo_CopyrightOwner, copyrightOwnerNodes)},
                    {"plus:Licensor", new ContentInfoTableNode(ContentInfoTabs.IPTCExtension, "Licensor", "LIC", StringResources.ContentInfo_Licensor, licensoerNodes)},
                    {"plus:PropertyReleaseID", new ContentInfoComplexNode("Property Release Identifier", ContentInfoTabs.IPTCExtension, "PRI", StringResources.ContentInfo_PropertyReleaseIdentifier)},

                    //Video Metadata
                    {"xmpDM:tapeName", new ContentInfoSingleNode("Tape Name", ContentInfoTabs.VideoData, "TAP", StringResources.ContentInfo_TapeName)},
                    {"xmpDM:scene", new ContentInfoSingleNode("Scene", ContentInfoTabs.VideoData, "SCN", StringResources.ContentInfo_Scene)},
                    {"xmpDM:shotName", new ContentInfoSingleNode("Shot/Take", ContentInfoTabs.VideoData, "S/T", StringResources.ContentInfo_Shot_Take)},
                    {"xmpDM:logComment", new ContentInfoSingleNode("Log Comment", ContentInfoTabs.VideoData, "LC", StringResources.ContentInfo_LogComment)},
                    {"xmpDM:altTapeName", new ContentInfoSingleNode("Alternate Tape Name", ContentInfoTabs.VideoData, "ATN", StringResources.AlternateTapeName)},

                    //Audio Metadata
                    {"xmpDM:artist", new ContentInfoSingleNode("Artist", ContentInfoTabs.AudioData, "ART", StringResources.ContentInfo_Artist)},
                    {"xmpDM:album", new ContentInfoSingleNode("Album", ContentInfoTabs.AudioData, "ALB", StringResources.ContentInfo_Album)},
                    {"xmpDM:genre", new ContentInfoSingleNode("Genre", ContentInfoTabs.AudioData, "GNR", StringResources.ContentInfo_Genre)},
                    {"xmpDM:composer", new ContentInfoSingleNode("Composer", ContentInfoTabs.AudioData, "CMP", StringResources.ContentInfo_Composer)},
                    {"xmpDM:engineer", new ContentInfoSingleNode("Engineer", ContentInfoTabs.AudioData, "ENG", StringResources.ContentInfo_Engineer)},
                    {"xmpDM:instrument", new ContentInfoSingleNode("Instrument", ContentInfoTabs.AudioData, "INS", StringResources.ContentInfo_Instrument)},

                    //Mobile SWF
                    {"swf:type", (icmlVersion == Auxiliary.IcmlVersion.CS4 ? new ContentInfoSingleNode("Content Type", ContentInfoTabs.MobileSWF, "CT", StringResources.ContentType) as ContentInfoNodeBase : new ContentInfoComplexNode("Content Type", ContentInfoTabs.MobileSWF, "CT", StringResources.ContentType))
                    },

                    //DICOM
                    {"DICOM:PatientName", new ContentInfoSingleNode("Patient Name", ContentInfoTabs.DICOM, "PN", StringResources.ContentInfo_PatientName)},
                    {"DICOM:PatientID", new ContentInfoSingleNode("Patient ID", ContentInfoTabs.DICOM, "PAT", StringResources.ContentInfo_PatientID)},
                    {"DICOM:StudyID", new ContentInfoSingleNode("Study ID", ContentInfoTabs.DICOM, "STD", StringResources.ContentInfo_StudyID)},
                    {"DICOM:StudyPhysician", new ContentInfoSingleNode("Referring Physician", ContentInfoTabs.DICOM, "RP", StringResources.ContentInfo_ReferringPhysician)},
                    {"DICOM:StudyDescription", new ContentInfoSingleNode("Study Description", ContentInfoTabs.DICOM, "STD", StringResources.ContentInfo_StudyDescription)},
                    {"DICOM:SeriesNumber", new ContentInfoSingleNode("Series Number", ContentInfoTabs.DICOM, "SN", StringResources.ContentInfo_SeriesNumber)},
                    {"DICOM:SeriesModality", new ContentInfoSingleNode("Modality", ContentInfoTabs.DICOM, "MOD", StringResources.ContentInfo_Modality)},
                    {"DICOM:SeriesDescription", new ContentInfoSingleNode("Series Description", ContentInfoTabs.DICOM, "SD", StringResources.ContentInfo_SeriesDescription)},
                    {"DICOM:EquipmentInstitution", new ContentInfoSingleNode("Equipment Institution", ContentInfoTabs.DICOM, "EI", StringResources.ContentInfo_EquipmentInstitution)},
                    {"DICOM:EquipmentManufacturer", new ContentInfoSingleNode("Equipment Manufacturer", ContentInfoTabs.DICOM, "EM", StringResources.ContentInfo_EquipmentManufacturer)},
                });

            // Materializes the concatenated pairs into a new Dictionary with the default string
            // comparer, so keys are ordinal and case-sensitive: "xmpDM:scene" and
            // "Iptc4xmpCore:Scene" stay separate entries. If a key exists in both sources, this
            // call throws ArgumentException, for example if "xmpRights:WebStatement" were added to
            // the second literal. As written, the result has 71 top-level entries: 8 from the
            // description set plus 63 from the second literal. The 29 child nodes of the seven
            // table nodes are not keys here and can only be reached through their parent table
            // entry. Each call returns a fresh set of about a hundred node objects, so callers may
            // modify the result freely.
            return dictionary.ToDictionary(e => e.Key, e => e.Value);
        }
    }
}
