/*
 * Rewrites an XMP file-info XML block, copying markup through and replacing the text of selected
 * metadata elements with TargetContent values from the data containers reached through Processor.
 * MainProcessing places the Processor cursor on the first container in Items and walks the nodes,
 * descending through x:xmpmeta and rdf:RDF to each description block. A block is routed to a
 * handler by the namespace prefixes in scope on it. The handler rewrites the block only when the
 * current container's Type property names that group. The handlers that rewrite advance the cursor
 * with MoveToNext after the block, so description blocks must appear in the same order as the
 * containers in Items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Generator
{
 /// <summary>
 /// XPathProcessor subclass whose cursor state lives entirely in the Processor it shares with the
 /// base class, so every handler below depends on where earlier handlers left that cursor.
 /// </summary>
 internal sealed class WriteFileInfo : XPathProcessor
 {
  #region Constructor

  public WriteFileInfo(CDataProcessor dataProcessor)
   : base(dataProcessor)
  {
  }

  #endregion

  #region property overrides

  /// <summary>
  /// Supplies an empty string as the header for this output.
  /// </summary>
  protected override string XmlHeader
  {
   get
   {
    return string.Empty;
   }
  }

  /// <summary>
  /// Keeps the base registrations and adds the RDF, XMP, IPTC, dynamic-media, Photoshop, rights,
  /// Dublin Core and DICOM prefixes. The Name comparisons below match the literal prefixes written
  /// in the input and do not go through this manager.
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
   manager.AddNamespace("dc", "http://purl.org/dc/elements/1.1/");
   manager.AddNamespace("DICOM", "http://ns.adobe.com/DICOM/");
  }

  #endregion

  #region Processing

  /// <summary>
  /// The current container must be a FileInfo, and MoveIptcImagePropToOrigin is called on it before
  /// the cursor descends into its Items list.
  /// </summary>
  protected override void MainProcessing(XPathNavigator navigator, TextWriter result)
  {
   ((Datacontainers.FileInfo)Processor.Current).MoveIptcImagePropToOrigin();

   // Points the cursor at the Items list and its first entry, which the first rewritten
   // description block will read.
   Processor.RefLstContext("Items");
   Processor.MoveToFirstChild();
   // Evaluated once, before traversal, and passed as the single ForEach parameter.
   // ProcessFileInfo, ProcessMetadata and ProcessMetadataEntries forward their parameters array
   // unchanged, so this value reaches ProcessChilds as parameters[0].
   bool hasNext = Processor.HasNext();
   ForEach(navigator, "./child::node()", ProcessFileInfo, result, hasNext);
  }

  /// <summary>
  /// Only the x:xmpmeta element is descended into; every other child node is passed to
  /// CopyEntireTag.
  /// </summary>
  private void ProcessFileInfo(XPathNavigator navigator, TextWriter result, object[] parameters)
  {
   if(navigator.Name == "x:xmpmeta")
   {
    ProcessMetadata(navigator, result, parameters);
    return;
   }
   CopyEntireTag(navigator, result);
  }

  /// <summary>
  /// Dublin Core elements whose values are replaced from the description table. Any other dc
  /// element in a description block is copied unchanged.
  /// </summary>
  private static readonly HashSet<string> LocalizableDescriptions = new HashSet<string>
                                                                      {
                                                                       "dc:title",
                                                                       "dc:creator",
                                                                       "dc:description",
                                                                       "dc:rights",
                                                                       "dc:subject"
                                                                      };

  /// <summary>
  /// Photoshop elements replaced by their table value when an entry exists.
  /// photoshop:SupplementalCategories is handled separately because its value sits inside an
  /// rdf:Bag.
  /// </summary>
  private static readonly HashSet<string> LocalizableOrigins = new HashSet<string>
                                                                 {
                                                                  "photoshop:Category",
                                                                  "photoshop:Credit",
                                                                  "photoshop:Source",
                                                                  "photoshop:Headline",
                                                                  "photoshop:Instructions",
                                                                  "photoshop:TransmissionReference",
                                                                  "photoshop:City",
                                                                  "photoshop:AuthorsPosition",
                                                                  "photoshop:CaptionWriter",
                                                                  "photoshop:State",
                                                                  "photoshop:Country"
                                                                 };

  /// <summary>
  /// DICOM element names. An element is replaced only when it is both in this set and has a table
  /// entry; otherwise it is copied.
  /// </summary>
  private static readonly HashSet<string> LocalizableDICOMs = new HashSet<string>
                                                                {
                                                                 "DICOM:PatientName",
                                                                 "DICOM:PatientID",
                                                                 "DICOM:StudyID",
                                                                 "DICOM:StudyPhysician",
                                                                 "DICOM:StudyDescription",
                                                                 "DICOM:SeriesNumber",
                                                                 "DICOM:SeriesModality",
                                                                 "DICOM:SeriesDescription",
                                                                 "DICOM:EquipmentInstitution",
                                                                 "DICOM:EquipmentManufacturer"
                                                                };

  /// <summary>
  /// The same rule applies to the xmpDM elements handled by WriteXmpDMElement.
  /// </summary>
  private static readonly HashSet<string> LocalizableXMPs = new HashSet<string>
                                                              {
                                                               "xmpDM:tapeName",
                                                               "xmpDM:scene",
                                                               "xmpDM:shotName",
                                                               "xmpDM:logComment",
                                                               "xmpDM:altTapeName",
                                                               "xmpDM:artist",
                                                               "xmpDM:album",
                                                               "xmpDM:genre",
                                                               "xmpDM:composer",
                                                               "xmpDM:engineer"
                                                              };

  #region metadata tag processing

  /// <summary>
  /// Writes the x:xmpmeta tags itself so that each child can be routed to ProcessMetadataEntries
  /// along with the parameters array that carries hasNext.
  /// </summary>
  private void ProcessMetadata(XPathNavigator navigator, TextWriter result, object[] parameters)
  {
   WriteFullTagStart(navigator, result);
   ForEach(navigator, "./child::node()", ProcessMetadataEntries, result, parameters);
   WriteFullTagEnd(navigator, result);
  }

  /// <summary>
  /// Only rdf:RDF is opened up; its children are the description blocks handed to ProcessChilds.
  /// </summary>
  private void ProcessMetadataEntries(XPathNavigator navigator, TextWriter result, object[] parameters)
  {
   if(navigator.Name == "rdf:RDF")
   {
    WriteFullTagStart(navigator, result);
    ForEach(navigator, "./child::node()", ProcessChilds, result, parameters);
    WriteFullTagEnd(navigator, result);
    return;
   }
   CopyEntireTag(navigator, result);
  }

  /// <summary>
  /// A block with a dc prefix in scope goes to WriteDescription whatever hasNext holds. All other
  /// blocks are dispatched only when hasNext is true and are copied verbatim otherwise.
  /// </summary>
  private void ProcessChilds(XPathNavigator navigator, TextWriter result, object[] parameters)
  {
   bool hasNext = (bool)parameters[0];
   // GetNamespace returns the URI bound to that prefix in scope on this node, or an empty string
   // when none is declared. The test therefore checks for a dc declaration rather than the
   // element's own namespace.
   if(navigator.GetNamespace("dc") != string.Empty)
   {
    WriteDescription(navigator, result);
    return; 
   }

   if(hasNext)
   {
    ProcessChild(navigator, result);
    return;
   }

   CopyEntireTag(navigator, result); 
  }

  /// <summary>
  /// When the current container's Type is "description", the cursor works in that container's
  /// DescriptionsTable while the children are written, then steps to the next container. Any other
  /// Type copies the block and leaves the cursor where it is.
  /// </summary>
  private void WriteDescription(XPathNavigator navigator, TextWriter result)
  {
   if(Processor.GetPropertyValue("Type") == "description")
   {
    WriteFullTagStart(navigator, result);
    Processor.RefTableContext("DescriptionsTable");
    ForEach(navigator, "./child::*", ProcessDescriptionNodes, result);
    Processor.MoveToNext();
    WriteFullTagEnd(navigator, result);
    return;
   }
   CopyEntireTag(navigator, result);
  }

  /// <summary>
  /// An element is rewritten only if it is in LocalizableDescriptions and also has a table entry.
  /// For example, dc:title with an entry is rewritten, while dc:format is always copied.
  /// </summary>
  private void ProcessDescriptionNodes(XPathNavigator navigator, TextWriter result)
  {
   string name = navigator.Name;
   if(LocalizableDescriptions.Contains(name) && Processor.HasEntryInTable(name))
   {
    WriteFullTagStart(navigator, result);
    ForEach(navigator, "./child::*", CopyDescriptionNode, result, name);
    WriteFullTagEnd(navigator, result);
    return;
   }
   CopyEntireTag(navigator, result);
  }

  /// <summary>
  /// For each child of the dc element, such as an rdf:Alt container, the child's own tags are kept
  /// and its contents are replaced by the table's TargetContent for the dc element name.
  /// </summary>
  private void CopyDescriptionNode(XPathNavigator navigator, TextWriter result, object[] parameters)
  {
   string name = (string)parameters[0];
   WriteFullTagStart(navigator, result);
   MoveToChildAndWrite(name, result);
   WriteFullTagEnd(navigator, result);
  }

  /// <summary>
  /// Prefixes are tried in the order photoshop, xmpRights, Iptc4xmpCore, DICOM, xmpDM. A block
  /// declaring several of these prefixes goes to the first match only.
  /// </summary>
  private void ProcessChild(XPathNavigator navigator, TextWriter result)
  {
   if(navigator.GetNamespace("photoshop") != string.Empty)
   {
    WriteOrigin(navigator, result);
    return; 
   }
   
   if(navigator.GetNamespace("xmpRights") != string.Empty)
  {
    UpdateXmpRights(navigator, result);
    return; 
   }


   if(navigator.GetNamespace("Iptc4xmpCore") != string.Empty)
   {
    WriteIptc(navigator, result);
    return; 
   }

   if(navigator.GetNamespace("DICOM") != string.Empty)
   {
    WriteDicom(navigator, result);
    return; 
   }

   if(navigator.GetNamespace("xmpDM") != string.Empty)
   {
    WriteDynamicMedia(navigator, result);
    return; 
   }

   CopyEntireTag(navigator, result);
  }

  private void WriteOrigin(XPathNavigator navigator, TextWriter result)
  {
   if(Processor.GetPropertyValue("Type") == "origin")
   {
    ProcessChlidElements(navigator, WriteOriginElement, result);
    return;
   }
   CopyEntireTag(navigator, result);
  }

  /// <summary>
  /// Elements without a table entry are copied unchanged; elements with one are sorted further by
  /// ProcessOriginChild.
  /// </summary>
  private void WriteOriginElement(XPathNavigator navigator, TextWriter result)
  {
   string name = navigator.Name;
   if(Processor.HasEntryInTable(name))
   {
    ProcessOriginChild(navigator, result, name);
    return;
   }
   CopyEntireTag(navigator, result);
  }

  private void ProcessOriginChild(XPathNavigator navigator, TextWriter result, string originElement)
  {
   if(LocalizableOrigins.Contains(originElement))
   {
    MoveToChildAndWrite(originElement, result);
    return;
   }

   // The value replaces the contents of the rdf:Bag child, while any other child of this element
   // is copied.
   if(originElement == "photoshop:SupplementalCategories")
   {
    SurroundMoveAndWrite(navigator, result, originElement, "rdf:Bag");
    return;
   }

   CopyEntireTag(navigator, result);
  }

  /// <summary>
  /// Rewrites the xmpRights block through ProcessChlidElements only when the container's Type is
  /// "rights".
  /// </summary>
  private void UpdateXmpRights(XPathNavigator navigator, TextWriter result)
  {
   if(Processor.GetPropertyValue("Type") == "rights")
   {
    ProcessChlidElements(navigator, WriteXmpRightsElement, result);
    return;
   }
   CopyEntireTag(navigator, result);
   Processor.MoveToNext();
  }

  private void WriteXmpRightsElement(XPathNavigator navigator, TextWriter result)
  {
   string name = navigator.Name;
   if(Processor.HasEntryInTable(name))
   {
    ProcessXmpRightChild(navigator, result, name);
    return;
   }
   CopyEntireTag(navigator, result);
  }

  /// <summary>
  /// xmpRights:WebStatement has its contents replaced directly. xmpRights:UsageTerms keeps its
  /// rdf:Alt wrapper with the value written inside it. Any other rights element that has an entry
  /// is copied.
  /// </summary>
  private void ProcessXmpRightChild(XPathNavigator navigator, TextWriter result, string originElement)
  {
   switch(originElement)
   {
   case "xmpRights:WebStatement":
    MoveToChildAndWrite(originElement, result);
    break;
   case "xmpRights:UsageTerms":
    SurroundMoveAndWrite(navigator, result, originElement, "rdf:Alt");
    break;
   default:
    CopyEntireTag(navigator, result); 
    break;
   }
  }

  private void WriteIptc(XPathNavigator navigator, TextWriter result)
  {
   if(Processor.GetPropertyValue("Type") == "iptc")
   {
    // The fields are read into the tables of the group's contact, image and content sub-groups,
    // while its elements are looked up in the group's own table, so that table gets their entries.
    var iptc = (FileInfoDesc)Processor.Current;
    iptc.DescriptionsTable = iptc.DescriptionsTable ?? new Hashtable();
    // Items that are not SubFileInfoDesc are skipped, and a missing list or table counts as empty.
    // Because the indexer overwrites, a key present in two sub-groups ends up with the later
    // sub-group's value.
    foreach(FileInfoDesc group in (iptc.Items ?? new ArrayList()).OfType<SubFileInfoDesc>())
     foreach(DictionaryEntry entry in group.DescriptionsTable ?? new Hashtable())
      iptc.DescriptionsTable[entry.Key] = entry.Value;
    ProcessChlidElements(navigator, WriteIptcElement, result);
    return;
   }
   CopyEntireTag(navigator, result);
  }

  /// <summary>
  /// hasEntry is computed once for the name tests below; the CreatorContactInfo branch does not use
  /// it.
  /// </summary>
  private void WriteIptcElement(XPathNavigator navigator, TextWriter result)
  {
   bool hasEntry = Processor.HasEntryInTable(navigator.Name);
   if((navigator.Name == "Iptc4xmpCore:IntellectualGenre" ||
       navigator.Name == "Iptc4xmpCore:Location" ||
       navigator.Name == "Iptc4xmpCore:CountryCode") & hasEntry)
   {
    MoveToChildAndWrite(navigator.Name, result);
    return;
   }

   // Opened whatever its entry state. Each child is written only through
   // MoveToChildAndWriteIfEntryExists, so a contact field with no table entry produces no output
   // at all.
   if(navigator.Name == "Iptc4xmpCore:CreatorContactInfo")
   {
    WriteFullTagStart(navigator, result);
    ForEach(navigator, "./child::*", MoveToChildAndWriteIfEntryExists, result);
    WriteFullTagEnd(navigator, result);
    return;
   }


   // Scene and SubjectCode keep each child wrapper and write the element's table value inside each
   // one. For example, a SubjectCode with one rdf:Bag child gets one copy of the value.
   if((navigator.Name == "Iptc4xmpCore:Scene" ||
       navigator.Name == "Iptc4xmpCore:SubjectCode") & hasEntry)
   {
    string name = navigator.Name;
    WriteFullTagStart(navigator, result);
    ForEach(navigator, "./child::*", WriteIptcSubElement, result, name);
    WriteFullTagEnd(navigator, result);
    return;
   }

   CopyEntireTag(navigator, result);
  }

  private void WriteIptcSubElement(XPathNavigator navigator, TextWriter result, object[] parameters)
  {
   string mainElement = (string)parameters[0];
   WriteFullTagStart(navigator, result);
   MoveToChildAndWrite(mainElement, result);
   WriteFullTagEnd(navigator, result);
  }

  /// <summary>
  /// Rewrites the block only when Type is "dicom"; the per-element filter is WriteDicomElement.
  /// </summary>
  private void WriteDicom(XPathNavigator navigator, TextWriter result)
  {
   if(Processor.GetPropertyValue("Type") == "dicom")
   {
    ProcessChlidElements(navigator, WriteDicomElement, result);
    return;
   }
   CopyEntireTag(navigator, result);
  }

  private void WriteDicomElement(XPathNavigator navigator, TextWriter result)
  {
   string name = navigator.Name;
   if(Processor.HasEntryInTable(name) && LocalizableDICOMs.Contains(name))
   {
    MoveToChildAndWrite(name, result);
    return;
   }
   CopyEntireTag(navigator, result);
  }

  private void WriteDynamicMedia(XPathNavigator navigator, TextWriter result)
  {
   if(Processor.GetPropertyValue("Type") == "dynamicmedia")
   {
    ProcessChlidElements(navigator, WriteXmpDMElement, result);
    return;
   }
   CopyEntireTag(navigator, result);
  }

  private void WriteXmpDMElement(XPathNavigator navigator, TextWriter result)
  {
   string name = navigator.Name;
   if(Processor.HasEntryInTable(name) && LocalizableXMPs.Contains(name))
   {
    MoveToChildAndWrite(name, result);
    return;
   }
   CopyEntireTag(navigator, result);
  }

  /// <summary>
  /// Writes nothing when there is no entry, unlike the other element handlers, which fall back to
  /// CopyEntireTag.
  /// </summary>
  private void MoveToChildAndWriteIfEntryExists(XPathNavigator navigator, TextWriter result)
  {
   if(Processor.HasEntryInTable(navigator.Name))
   {
    MoveToChildAndWrite(navigator.Name, result);
   }
  }

  /// <summary>
  /// Moves the cursor to the table child keyed by the element name, writes that child's
  /// TargetContent to the output as is, and returns to the parent. Callers must write any
  /// surrounding tags themselves.
  /// </summary>
  private void MoveToChildAndWrite(string subElement, TextWriter result)
  {
   Processor.MoveToTableChild(subElement);
   result.Write(Processor.GetPropertyValue("TargetContent"));
   Processor.MoveToParent();
  }

  /// <summary>
  /// Shared frame for the origin, rights, IPTC, DICOM and dynamic-media blocks: it sets the cursor
  /// into the current container's Items list and DescriptionsTable, then runs action on each
  /// element child.
  /// </summary>
  private void ProcessChlidElements(XPathNavigator navigator, WriterAction<XPathNavigator> action, TextWriter result)
  {
   WriteFullTagStart(navigator, result);
   Processor.RefLstContext("Items");
   Processor.RefTableContext("DescriptionsTable");
   ForEach(navigator, "./child::*", action, result);
   // Advances only after every child has read from this container's table, so the next rewritten
   // block reads the following entry.
   Processor.MoveToNext();
   WriteFullTagEnd(navigator, result);
  }

  /// <summary>
  /// Writes the element's tags and, among its children, rewrites only those named surroundWith, for
  /// example originElement "xmpRights:UsageTerms" with surroundWith "rdf:Alt".
  /// </summary>
  private void SurroundMoveAndWrite(XPathNavigator navigator, TextWriter result, string originElement, string surroundWith)
  {
   WriteFullTagStart(navigator, result);
   ForEach(navigator, "./child::*", UpdateChildNodesIfNameExists, result, surroundWith, originElement);
   WriteFullTagEnd(navigator, result);
  }

  /// <summary>
  /// nodeToUpdateName[0] is the wrapper name and [1] the table key, in the order
  /// SurroundMoveAndWrite passed them.
  /// </summary>
  private void UpdateChildNodesIfNameExists(XPathNavigator navigator, TextWriter result, object[] nodeToUpdateName)
  {
   if(navigator.Name == (string)nodeToUpdateName[0])
   {
    WriteFullTagStart(navigator, result);
    MoveToChildAndWrite((string)nodeToUpdateName[1], result);
    WriteFullTagEnd(navigator, result);
    return;
   }

   CopyEntireTag(navigator, result);
  }
  #endregion

  #endregion
 }
}
