/*
 * Turns the XMP metadata block of a package into file-info data containers. MainProcessing visits
 * each rdf:Description under x:xmpmeta/rdf:RDF, and Read sends it to one Read* method according to
 * which namespace prefix is in scope there. Each Read* method creates a FileInfoDesc with a fixed
 * Type, enters its Items list and DescriptionsTable, and turns chosen child elements into
 * FileInfoItem or FileInfoListItem entries. It then leaves with MoveToParent and
 * RefLstContext("Items"), so the next description is added at the same level. The ProcessFileInfo
 * setting is read once and passed down; unless it is MultiSelect.All, DICOM, dynamic media and
 * IPTC descriptions and several rights and origin fields are skipped.
 */
using Garletor.FileTypeSupport.Filters.Idml.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;
using System.Xml;
using System.Xml.XPath;


namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Extractor
{
    internal sealed class ReadFileInfo : XPathProcessor
    {	
        public ReadFileInfo(CDataProcessor dataProcessor) : base(dataProcessor)
        {
        }

        /// <summary>
        /// Registers the prefixes used in the XPath expressions below. Read tests dc and DICOM
        /// through the document's own in-scope declarations instead of this manager.
        /// </summary>
        protected override void InitNamespaceManager(XmlNamespaceManager manager)
        {
            base.InitNamespaceManager(manager);

            manager.AddNamespace("rdf", "http://www.w3.org/1999/02/22-rdf-syntax-ns#");
            manager.AddNamespace("x", "adobe:ns:meta/");
            manager.AddNamespace("Iptc4xmpCore", "http://iptc.org/std/Iptc4xmpCore/1.0/xmlns/");
            manager.AddNamespace("xmpDM", "http://ns.adobe.com/xmp/1.0/DynamicMedia/");
            manager.AddNamespace("photoshop", "http://ns.adobe.com/photoshop/1.0/");
            manager.AddNamespace("xmpRights", "http://ns.adobe.com/xap/1.0/rights/");
        }

        protected override void MainProcessing(XPathNavigator navigator)
        {
            MultiSelect fileInfoSetting = Processor.GetSettings().Common.ProcessFileInfo;
            // The setting travels as the first params argument to Read, which casts it back.
            ForEach(navigator, "x:xmpmeta/rdf:RDF/rdf:Description", Read, fileInfoSetting);
		}

		private void Read(XPathNavigator navigator, params object[] parameters)
		{			
            MultiSelect fileInfoSetting = (MultiSelect)parameters[0];

            // GetNamespace returns an empty string when the prefix is not in scope. The first
            // matching branch wins, so a Description that declares both dc and photoshop is read
            // only as a description. Declarations inherited from ancestors count as well.
            if (navigator.GetNamespace("dc") != string.Empty)
			{
				ReadDescription(navigator);
            }
            else if (navigator.GetNamespace("xmpRights") != string.Empty)
			{
				ReadRights(navigator, fileInfoSetting);
            }
            else if (navigator.GetNamespace("photoshop") != string.Empty)
			{
				ReadOrigin(navigator, fileInfoSetting);
			}
			else
			{
				// Only the All setting reads DICOM, dynamic media and IPTC descriptions.
				if (fileInfoSetting == MultiSelect.All)
				{
					if (navigator.GetNamespace("DICOM") != string.Empty)
					{
						ReadDICOM(navigator);
                    }
                    else if (navigator.GetNamespace("xmpDM") != string.Empty)
					{
						ReadDynamicMedia(navigator);
                    }
                    else if (navigator.GetNamespace("Iptc4xmpCore") != string.Empty)
					{
						ReadIPTC(navigator);
					}
				}
			}
        }

        private void ReadDescription(XPathNavigator navigator)
		{
			Processor.RefLstContext("Items");
			Processor.CreateInstanceWithReturn<Datacontainers.FileInfoDesc>("FileInfoDesc").Type = "description";
			Processor.AddCurrentToContextList();

			Processor.RefLstContext("Items");
			Processor.RefTableContext("DescriptionsTable");

            // Each direct child is handed to ProcessDescriptionChild, which ignores any names it
            // does not list.
            ForEach(navigator, "./child::*", ProcessDescriptionChild);

			Processor.MoveToParent();
			Processor.RefLstContext("Items");
		}

		private void ProcessDescriptionChild(XPathNavigator navigator)
		{
			switch (navigator.Name)
			{
				case "dc:title":
				case "dc:creator":
				case "dc:description":
				case "dc:rights":
					// The two-step path reaches the value one level below a container element such
					// as rdf:Alt inside dc:title.
					AddFileInfoItem(navigator, navigator.Name, "./child::*/child::*");
					break;
				case "dc:subject":
					// Each rdf:li in the bag becomes an untyped item nested inside one list item
					// named dc:subject.
					AddFileInfoListItem(navigator, navigator.Name, "./rdf:Bag/rdf:li");
					break;
			}
		}

		private void AddFileInfoItem(XPathNavigator navigator, string name, string xpath)
		{
			IfExistsProcessNode(navigator, xpath, ActionIfFileInfoItemExists, name);
        }

        /// <summary>
        /// Adds the item to the current list and, when a name is given, to the current table under
        /// that name. It then restores the list context so that sibling items land beside it.
        /// </summary>
        private void ActionIfFileInfoItemExists(XPathNavigator navigator, params object[] parameters)
        {
            string name = (string)parameters[0];

            // An empty node creates no item, and so leaves the context where it is.
            if (navigator.InnerXml != string.Empty)
			{
				var fileInfoItem = Processor.CreateInstanceWithReturn<Datacontainers.FileInfoItem>("FileInfoItem");

				Processor.AddCurrentToContextList();

				// List members arrive with an empty name, so they are kept only in their list
				// item's list and get no Type.
				if (name != string.Empty)
				{
					Processor.AddCurrentToContextTable(name);
					fileInfoItem.Type = name;
				}

				Processor.SetNodeReferences(navigator);
				fileInfoItem.Content = GetNodeValue(navigator, ".");

				Processor.MoveToParent();
				Processor.RefLstContext("Items");
			}
        }

        /// <summary>
        /// Creates nothing when the path selects no nodes. For example, a dc:subject bag with three
        /// rdf:li gives one FileInfoListItem of Type dc:subject that holds three FileInfoItems.
        /// </summary>
        private void AddFileInfoListItem(XPathNavigator navigator, string name, string xpath)
		{
			XPathNodeIterator iterator = Select(navigator, xpath);

            if (iterator.Count > 0)
			{
				var fileInfoListItem = Processor.CreateInstanceWithReturn<Datacontainers.FileInfoListItem>("FileInfoListItem");

				Processor.AddCurrentToContextList();
				Processor.AddCurrentToContextTable(name);

				fileInfoListItem.Type = name;
				Processor.SetNodeReferences(navigator);
				// Switches to the list item's own Items so that the loop below nests its members
				// inside it.
				Processor.RefLstContext("Items");

				while (iterator.MoveNext())
				{
					// The path "." makes each selected rdf:li its own value node.
					AddFileInfoItem(iterator.Current, "", ".");
				}

				Processor.MoveToParent();
				Processor.RefLstContext("Items");
			}
		}

        private void ReadRights(XPathNavigator navigator, MultiSelect fileInfoSettingValue)
		{
			Processor.RefLstContext("Items");
			Processor.CreateInstanceWithReturn<Datacontainers.FileInfoDesc>("FileInfoDesc").Type = "rights";
			Processor.AddCurrentToContextList();

			Processor.RefLstContext("Items");
			Processor.RefTableContext("DescriptionsTable");

			ForEach(navigator, "./child::*", ProcessRightsChild, fileInfoSettingValue);

			Processor.MoveToParent();
			Processor.RefLstContext("Items");
        }

		private void ProcessRightsChild(XPathNavigator navigator, params object[] parameters)
		{
            MultiSelect fileInfoSetting = (MultiSelect)parameters[0];

            switch (navigator.Name)
			{
				// WebStatement is read under any setting, but UsageTerms is read only under All.
				case "xmpRights:WebStatement":
					AddFileInfoItem(navigator, navigator.Name, ".");
					break;
				case "xmpRights:UsageTerms":
                    if (fileInfoSetting == MultiSelect.All) 
                        AddFileInfoListItem(navigator, navigator.Name, "./rdf:Alt/rdf:li");					
					break;
			}
		}

        private void ReadOrigin(XPathNavigator navigator, MultiSelect fileInfoSettingValue)
		{
			Processor.RefLstContext("Items");
			Processor.CreateInstanceWithReturn<Datacontainers.FileInfoDesc>("FileInfoDesc").Type = "origin";
			Processor.AddCurrentToContextList();

			Processor.RefLstContext("Items");
			Processor.RefTableContext("DescriptionsTable");

			ForEach(navigator, "./child::*", ProcessOriginChild, fileInfoSettingValue);

			Processor.MoveToParent();
			Processor.RefLstContext("Items");
		}

		private void ProcessOriginChild(XPathNavigator navigator, params object[] parameters)
		{
			MultiSelect fileInfoSetting = (MultiSelect)parameters[0];

            switch (navigator.Name)
			{
				case "photoshop:Headline":
				case "photoshop:Instructions":
				case "photoshop:Source":
				case "photoshop:Credit":
				case "photoshop:TransmissionReference":
				case "photoshop:Category":
                    // These six fields are read only under All, while AuthorsPosition and
                    // CaptionWriter below are read under any setting.
                    if (fileInfoSetting == MultiSelect.All)
                        AddFileInfoItem(navigator, navigator.Name, ".");					
					break;
				case "photoshop:AuthorsPosition":
				case "photoshop:CaptionWriter":
					AddFileInfoItem(navigator, navigator.Name, ".");
					break;
				case "photoshop:SupplementalCategories":
                    if (fileInfoSetting == MultiSelect.All) 
                        AddFileInfoListItem(navigator, navigator.Name, "./rdf:Bag/rdf:li");					
					break;
			}
		}

		private void ReadDICOM(XPathNavigator navigator)
		{
			Processor.RefLstContext("Items");
			Processor.CreateInstanceWithReturn<Datacontainers.FileInfoDesc>("FileInfoDesc").Type = "dicom";
			Processor.AddCurrentToContextList();

			Processor.RefLstContext("Items");
			Processor.RefTableContext("DescriptionsTable");

			ForEach(navigator, "./child::*", ProcessDicomChild);

			Processor.MoveToParent();
			Processor.RefLstContext("Items");
		}

		private void ProcessDicomChild(XPathNavigator navigator)
		{
			switch (navigator.Name)
			{
				case "DICOM:PatientName":
				case "DICOM:PatientID":
				case "DICOM:StudyID":
				case "DICOM:StudyPhysician":
				case "DICOM:StudyDescription":
				case "DICOM:SeriesNumber":
				case "DICOM:SeriesModality":
				case "DICOM:SeriesDescription":
				case "DICOM:EquipmentInstitution":
				case "DICOM:EquipmentManufacturer":
					AddFileInfoItem(navigator, navigator.Name, ".");
					break;
			}
		}

        private void ReadDynamicMedia(XPathNavigator navigator)
		{
			Processor.RefLstContext("Items");
			Processor.CreateInstanceWithReturn<Datacontainers.FileInfoDesc>("FileInfoDesc").Type = "dynamicmedia";
			Processor.AddCurrentToContextList();

			Processor.RefLstContext("Items");
			Processor.RefTableContext("DescriptionsTable");

			ForEach(navigator, "./child::*", ProcessDynamicMediaChild);

			Processor.MoveToParent();
			Processor.RefLstContext("Items");
		}

		private void ProcessDynamicMediaChild(XPathNavigator navigator)
		{
			switch (navigator.Name)
			{
				case "xmpDM:album":
				case "xmpDM:artist":
				case "xmpDM:shotName":
				case "xmpDM:tapeName":
				case "xmpDM:altTapeName":
				case "xmpDM:logComment":
				case "xmpDM:engineer":
				case "xmpDM:scene":
				case "xmpDM:genre":
				case "xmpDM:composer":
					AddFileInfoItem(navigator, navigator.Name, ".");
					break;
			}
		}

		/// <summary>
		/// Builds an iptc description from up to three sections: iptccontact only when
		/// CreatorContactInfo exists, and iptcimage and iptccontent in every case.
		/// </summary>
		private void ReadIPTC(XPathNavigator navigator)
		{
			Processor.RefLstContext("Items");
			Processor.CreateInstanceWithReturn<Datacontainers.FileInfoDesc>("FileInfoDesc").Type = "iptc";
			Processor.AddCurrentToContextList();
			Processor.RefLstContext("Items");
			Processor.RefTableContext("DescriptionsTable");

			// ProcessIptcContactInfo ends on this description's Items list, ready for the next
			// section.
			IfExistsProcessNode(navigator, "./Iptc4xmpCore:CreatorContactInfo", ProcessIptcContactInfo);

            Processor.CreateInstanceWithReturn<Datacontainers.SubFileInfoDesc>("SubFileInfoDesc").Type = "iptcimage";
			Processor.AddCurrentToContextList();
			Processor.RefLstContext("Items");
			Processor.RefTableContext("DescriptionsTable");

            // City, State and Country use photoshop-prefixed paths and are looked up from the
            // document element, under rdf:RDF/rdf:Description, instead of under the current IPTC
            // description.
            XPathNavigator root = SelectSingleNode(navigator, "/child::*");

            AddFileInfoItem(navigator, "Iptc4xmpCore:IntellectualGenre", "./Iptc4xmpCore:IntellectualGenre");
			AddFileInfoListItem(navigator, "Iptc4xmpCore:Scene", "./Iptc4xmpCore:Scene/rdf:Bag/rdf:li");
			AddFileInfoItem(navigator, "Iptc4xmpCore:Location", "./Iptc4xmpCore:Location");
			AddFileInfoItem(root, "photoshop:City", "./rdf:RDF/rdf:Description/photoshop:City");
			AddFileInfoItem(root, "photoshop:State", "./rdf:RDF/rdf:Description/photoshop:State");
			AddFileInfoItem(root, "photoshop:Country", "./rdf:RDF/rdf:Description/photoshop:Country");
			AddFileInfoItem(navigator, "Iptc4xmpCore:CountryCode", "./Iptc4xmpCore:CountryCode");

			// Leaves iptcimage and selects the iptc description's list and table again before the
			// next section is created.
			Processor.MoveToParent();
			Processor.RefLstContext("Items");
			Processor.RefTableContext("DescriptionsTable");

			Processor.CreateInstanceWithReturn<Datacontainers.SubFileInfoDesc>("SubFileInfoDesc").Type = "iptccontent";
			Processor.AddCurrentToContextList();
			Processor.RefLstContext("Items");
			Processor.RefTableContext("DescriptionsTable");
			AddFileInfoListItem(navigator, "Iptc4xmpCore:SubjectCode", "./Iptc4xmpCore:SubjectCode/rdf:Bag/rdf:li");
			// This call closes iptccontent; the next one closes the iptc description itself.
			Processor.MoveToParent();

			Processor.MoveToParent();
			Processor.RefLstContext("Items");
        }

        /// <summary>
        /// Nests the eight contact fields in an iptccontact section. A field whose node is missing
        /// or empty adds nothing.
        /// </summary>
        private void ProcessIptcContactInfo(XPathNavigator navigator)
		{
			Processor.CreateInstanceWithReturn<Datacontainers.SubFileInfoDesc>("SubFileInfoDesc").Type = "iptccontact";
			Processor.AddCurrentToContextList();
			Processor.RefLstContext("Items");
			Processor.RefTableContext("DescriptionsTable");

			AddFileInfoItem(navigator, "Iptc4xmpCore:CiAdrExtadr", "./Iptc4xmpCore:CiAdrExtadr");
			AddFileInfoItem(navigator, "Iptc4xmpCore:CiAdrCity", "./Iptc4xmpCore:CiAdrCity");
			AddFileInfoItem(navigator, "Iptc4xmpCore:CiAdrRegion", "./Iptc4xmpCore:CiAdrRegion");
			AddFileInfoItem(navigator, "Iptc4xmpCore:CiAdrPcode", "./Iptc4xmpCore:CiAdrPcode");
			AddFileInfoItem(navigator, "Iptc4xmpCore:CiAdrCtry", "./Iptc4xmpCore:CiAdrCtry");
			AddFileInfoItem(navigator, "Iptc4xmpCore:CiTelWork", "./Iptc4xmpCore:CiTelWork");
			AddFileInfoItem(navigator, "Iptc4xmpCore:CiEmailWork", "./Iptc4xmpCore:CiEmailWork");
			AddFileInfoItem(navigator, "Iptc4xmpCore:CiUrlWork", "./Iptc4xmpCore:CiUrlWork");

			Processor.MoveToParent();
			Processor.RefLstContext("Items");
		}
	}
}
