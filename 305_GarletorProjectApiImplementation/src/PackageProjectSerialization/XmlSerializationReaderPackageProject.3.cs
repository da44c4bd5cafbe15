#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.XmlSerialization.PackageProjectSerialization {
    using System.Collections.Generic;
    using System.Xml.Serialization;
    
    
    public partial class XmlSerializationReaderPackageProject : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// Reads the element at the reader's current position as an object of any type this
        /// serializer knows. isNullable allows an xsi:nil check before anything else, and checkType
        /// makes the method read xsi:type and choose a reader from it. With checkType false, no
        /// typed reader is ever chosen, and a non-nil element comes back as a bare object. The
        /// reader is expected to sit on the element's start tag, and the branches handled inline
        /// leave it just past the element's end tag.
        /// </summary>
        private object Read1_Object(bool isNullable, bool checkType) {
            // GetXsiType reads the current element's xsi:type attribute and returns null when
            // there is none. When checkType is false it is never called, so an xsi:type attribute
            // on the element is ignored and cannot pick a reader.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            // ReadNull consumes the element when it carries xsi:nil="true" and returns true. Only
            // nullable callers make this check, so for a non-nullable caller, <x xsi:nil="true"/>
            // is not turned into null here and goes on to the later paths.
            if (isNullable) {
                isNull = this.ReadNull();
            }
            // When checkType is true, every outcome is decided inside this block and the method
            // returns from it. The code after the block runs only for untyped reads.
            if (checkType) {
                if (isNull) {
                    // A nil element can still name a type. ReadTypedNull lets the base class build
                    // the null value for that type, while <x xsi:nil="true"/> with no xsi:type
                    // simply yields null.
                    if (xsiType != null) {
                        return ReadTypedNull(xsiType);
                    } else {
                        return null;
                    }
                }
                // An element without xsi:type is read as xsd:anyType by the base class's primitive
                // reader. So when checkType is true, a missing type attribute never reaches the
                // bare-object path at the end of the method.
                if (xsiType == null) {
                    return ReadTypedPrimitive(new System.Xml.XmlQualifiedName("anyType", "http://www.w3.org/2001/XMLSchema"));
                }
                // Each test casts both strings to object, so it compares references and matches
                // only when both are the same string instance, which the reader's name table gives
                // for names it already holds. A string with equal text but a different instance
                // would not match. Every test in the chain checks the namespace against the same
                // field, id2_Item, so only the local name tells the branches apart.
                if ((object)xsiType.Name == (object)id38_PackageLicenseInfo && (object)xsiType.Namespace == (object)id2_Item)
                    return Read76_PackageLicenseInfo(isNullable, false);
                // The xsi:type has already been used to choose the reader, so each typed reader
                // gets false as its second argument, while isNullable is passed through unchanged.
                if ((object)xsiType.Name == (object)id35_PackageOperations && (object)xsiType.Namespace == (object)id2_Item)
                    return Read73_PackageOperations(isNullable, false);
                // PackageOperation, PackageCreation and PackageImport each have their own test
                // next to their project and return variants. An element typed
                // ProjectPackageCreation therefore goes straight to Read72_ProjectPackageCreation,
                // which is also the reader used per child in the ArrayOfProjectPackageCreation
                // loop further down.
                if ((object)xsiType.Name == (object)id89_PackageOperation && (object)xsiType.Namespace == (object)id2_Item)
                    return Read70_PackageOperation(isNullable, false);
                if ((object)xsiType.Name == (object)id90_PackageCreation && (object)xsiType.Namespace == (object)id2_Item)
                    return Read71_PackageCreation(isNullable, false);
                if ((object)xsiType.Name == (object)id43_ProjectPackageCreation && (object)xsiType.Namespace == (object)id2_Item)
                    return Read72_ProjectPackageCreation(isNullable, false);
                if ((object)xsiType.Name == (object)id47_ReturnPackageCreation && (object)xsiType.Namespace == (object)id2_Item)
                    return Read69_ReturnPackageCreation(isNullable, false);
                if ((object)xsiType.Name == (object)id91_PackageImport && (object)xsiType.Namespace == (object)id2_Item)
                    return Read68_PackageImport(isNullable, false);
                if ((object)xsiType.Name == (object)id45_ProjectPackageImport && (object)xsiType.Namespace == (object)id2_Item)
                    return Read67_ProjectPackageImport(isNullable, false);
                if ((object)xsiType.Name == (object)id49_ReturnPackageImport && (object)xsiType.Namespace == (object)id2_Item)
                    return Read66_ReturnPackageImport(isNullable, false);
                // TaskFileRef and TaskRef objects read here use the same readers that the
                // ArrayOfTaskFileRef and ArrayOfTaskRef loops call for each child. A fix to either
                // reader affects both the single and the list form.
                if ((object)xsiType.Name == (object)id55_TaskFileRef && (object)xsiType.Namespace == (object)id2_Item)
                    return Read64_TaskFileRef(isNullable, false);
                if ((object)xsiType.Name == (object)id37_TaskRef && (object)xsiType.Namespace == (object)id2_Item)
                    return Read63_TaskRef(isNullable, false);
                // User and AnalysisBand are also list item types further down, where Read60_User
                // and Read58_AnalysisBand are called once per child element.
                if ((object)xsiType.Name == (object)id27_User && (object)xsiType.Namespace == (object)id2_Item)
                    return Read60_User(isNullable, false);
                if ((object)xsiType.Name == (object)id23_AnalysisBand && (object)xsiType.Namespace == (object)id2_Item)
                    return Read58_AnalysisBand(isNullable, false);
                // The five termbase-related names tested from here on each map to their own
                // reader. TermbaseSearchOrder is not among them: it is read later as text content,
                // not as a structured object.
                if ((object)xsiType.Name == (object)id18_TermbaseConfiguration && (object)xsiType.Namespace == (object)id2_Item)
                    return Read57_TermbaseConfiguration(isNullable, false);
                if ((object)xsiType.Name == (object)id92_TermbaseRecognitionOptions && (object)xsiType.Namespace == (object)id2_Item)
                    return Read56_TermbaseRecognitionOptions(isNullable, false);
                if ((object)xsiType.Name == (object)id93_TermbaseLanguageIndexMapping && (object)xsiType.Namespace == (object)id2_Item)
                    return Read54_TermbaseLanguageIndexMapping(isNullable, false);
                if ((object)xsiType.Name == (object)id94_Termbase && (object)xsiType.Namespace == (object)id2_Item)
                    return Read53_Termbase(isNullable, false);
                if ((object)xsiType.Name == (object)id95_TermbaseFilter && (object)xsiType.Namespace == (object)id2_Item)
                    return Read52_TermbaseFilter(isNullable, false);
                if ((object)xsiType.Name == (object)id96_TermbaseServer && (object)xsiType.Namespace == (object)id2_Item)
                    return Read51_TermbaseServer(isNullable, false);
                // Project info and template info types are tested apart, so an element typed
                // GeneralProjectTemplateInfo is read by Read42_GeneralProjectTemplateInfo and
                // never by the reader for GeneralProjectInfo.
                if ((object)xsiType.Name == (object)id29_GeneralProjectInfo && (object)xsiType.Namespace == (object)id2_Item)
                    return Read47_GeneralProjectInfo(isNullable, false);
                if ((object)xsiType.Name == (object)id97_GeneralProjectTemplateInfo && (object)xsiType.Namespace == (object)id2_Item)
                    return Read42_GeneralProjectTemplateInfo(isNullable, false);
                // PreviousBilingualFile, AutoSuggestDictionary and LanguageFileRef are each read
                // the same way when they appear as the item type of one of the array branches
                // below.
                if ((object)xsiType.Name == (object)id98_PreviousBilingualFile && (object)xsiType.Namespace == (object)id2_Item)
                    return Read39_PreviousBilingualFile(isNullable, false);
                if ((object)xsiType.Name == (object)id28_CascadeItem && (object)xsiType.Namespace == (object)id2_Item)
                    return Read37_CascadeItem(isNullable, false);
                if ((object)xsiType.Name == (object)id99_CascadeEntryItem && (object)xsiType.Namespace == (object)id2_Item)
                    return Read36_CascadeEntryItem(isNullable, false);
                if ((object)xsiType.Name == (object)id100_TranslationProviderItem && (object)xsiType.Namespace == (object)id2_Item)
                    return Read35_TranslationProviderItem(isNullable, false);
                if ((object)xsiType.Name == (object)id101_AutoSuggestDictionary && (object)xsiType.Namespace == (object)id2_Item)
                    return Read34_AutoSuggestDictionary(isNullable, false);
                if ((object)xsiType.Name == (object)id102_LanguageFileRef && (object)xsiType.Namespace == (object)id2_Item)
                    return Read31_LanguageFileRef(isNullable, false);
                if ((object)xsiType.Name == (object)id103_TQAData && (object)xsiType.Namespace == (object)id2_Item)
                    return Read30_TQAData(isNullable, false);
                if ((object)xsiType.Name == (object)id104_ConfirmationStatistics && (object)xsiType.Namespace == (object)id2_Item)
                    return Read29_ConfirmationStatistics(isNullable, false);
                // WordCountStatistics is tested before AnalysisStatistics even though its reader,
                // Read27, comes before Read28. Each test compares the full name, so the placement
                // of a test changes only how many comparisons run before it matches.
                if ((object)xsiType.Name == (object)id33_WordCountStatistics && (object)xsiType.Namespace == (object)id2_Item)
                    return Read27_WordCountStatistics(isNullable, false);
                if ((object)xsiType.Name == (object)id105_AnalysisStatistics && (object)xsiType.Namespace == (object)id2_Item)
                    return Read28_AnalysisStatistics(isNullable, false);
                if ((object)xsiType.Name == (object)id106_CountData && (object)xsiType.Namespace == (object)id2_Item)
                    return Read25_CountData(isNullable, false);
                // TaskParameter and OutputFile readers here are the same ones the
                // ArrayOfTaskParameter and ArrayOfOutputFile loops use for each child.
                if ((object)xsiType.Name == (object)id87_TaskParameter && (object)xsiType.Namespace == (object)id2_Item)
                    return Read19_TaskParameter(isNullable, false);
                if ((object)xsiType.Name == (object)id83_OutputFile && (object)xsiType.Namespace == (object)id2_Item)
                    return Read18_OutputFile(isNullable, false);
                if ((object)xsiType.Name == (object)id57_ExecutionResult && (object)xsiType.Namespace == (object)id2_Item)
                    return Read15_ExecutionResult(isNullable, false);
                if ((object)xsiType.Name == (object)id59_ExecutionMessage && (object)xsiType.Namespace == (object)id2_Item)
                    return Read14_ExecutionMessage(isNullable, false);
                // TaskTemplate and its Manual, Automatic, Complex and SubTask forms each have
                // their own test. Four of them also have array branches below that call the same
                // readers per child.
                if ((object)xsiType.Name == (object)id107_TaskTemplate && (object)xsiType.Namespace == (object)id2_Item)
                    return Read5_TaskTemplate(isNullable, false);
                if ((object)xsiType.Name == (object)id25_ManualTaskTemplate && (object)xsiType.Namespace == (object)id2_Item)
                    return Read9_ManualTaskTemplate(isNullable, false);
                if ((object)xsiType.Name == (object)id108_AutomaticTaskTemplate && (object)xsiType.Namespace == (object)id2_Item)
                    return Read4_AutomaticTaskTemplate(isNullable, false);
                if ((object)xsiType.Name == (object)id109_ComplexTaskTemplate && (object)xsiType.Namespace == (object)id2_Item)
                    return Read3_ComplexTaskTemplate(isNullable, false);
                if ((object)xsiType.Name == (object)id110_SubTaskTemplate && (object)xsiType.Namespace == (object)id2_Item)
                    return Read2_SubTaskTemplate(isNullable, false);
                // GenericItem and GenericItemWithSettings are tested apart, so the settings form
                // is read by Read50_GenericItemWithSettings only when the xsi:type names it
                // exactly.
                if ((object)xsiType.Name == (object)id111_GenericItem && (object)xsiType.Namespace == (object)id2_Item)
                    return Read49_GenericItem(isNullable, false);
                if ((object)xsiType.Name == (object)id112_GenericItemWithSettings && (object)xsiType.Namespace == (object)id2_Item)
                    return Read50_GenericItemWithSettings(isNullable, false);
                // ProjectConfiguration and Project are tested far down the chain: an element typed
                // Project passes 44 failing tests before its own test matches.
                if ((object)xsiType.Name == (object)id113_ProjectConfiguration && (object)xsiType.Namespace == (object)id2_Item)
                    return Read61_ProjectConfiguration(isNullable, false);
                if ((object)xsiType.Name == (object)id114_Project && (object)xsiType.Namespace == (object)id2_Item)
                    return Read74_Project(isNullable, false);
                if ((object)xsiType.Name == (object)id17_LanguageDirection && (object)xsiType.Namespace == (object)id2_Item)
                    return Read38_LanguageDirection(isNullable, false);
                if ((object)xsiType.Name == (object)id115_LanguageFile && (object)xsiType.Namespace == (object)id2_Item)
                    return Read33_LanguageFile(isNullable, false);
                if ((object)xsiType.Name == (object)id116_ProjectListItem && (object)xsiType.Namespace == (object)id2_Item)
                    return Read48_ProjectListItem(isNullable, false);
                if ((object)xsiType.Name == (object)id117_Customer && (object)xsiType.Namespace == (object)id2_Item)
                    return Read45_Customer(isNullable, false);
                // SettingsBundle objects read here use the same reader as each child of an
                // ArrayOfSettingsBundle list.
                if ((object)xsiType.Name == (object)id20_SettingsBundle && (object)xsiType.Namespace == (object)id2_Item)
                    return Read44_SettingsBundle(isNullable, false);
                if ((object)xsiType.Name == (object)id118_ProjectTemplateListItem && (object)xsiType.Namespace == (object)id2_Item)
                    return Read43_ProjectTemplateListItem(isNullable, false);
                // ProjectFile, FileVersion and TaskFile each also serve as list item types below,
                // with these same readers.
                if ((object)xsiType.Name == (object)id32_ProjectFile && (object)xsiType.Namespace == (object)id2_Item)
                    return Read41_ProjectFile(isNullable, false);
                if ((object)xsiType.Name == (object)id119_FileVersion && (object)xsiType.Namespace == (object)id2_Item)
                    return Read24_FileVersion(isNullable, false);
                if ((object)xsiType.Name == (object)id120_Task && (object)xsiType.Namespace == (object)id2_Item)
                    return Read23_Task(isNullable, false);
                if ((object)xsiType.Name == (object)id66_ManualTask && (object)xsiType.Namespace == (object)id2_Item)
                    return Read22_ManualTask(isNullable, false);
                if ((object)xsiType.Name == (object)id65_AutomaticTask && (object)xsiType.Namespace == (object)id2_Item)
                    return Read21_AutomaticTask(isNullable, false);
                if ((object)xsiType.Name == (object)id81_TaskFile && (object)xsiType.Namespace == (object)id2_Item)
                    return Read17_TaskFile(isNullable, false);
                if ((object)xsiType.Name == (object)id121_TaskReport && (object)xsiType.Namespace == (object)id2_Item)
                    return Read12_TaskReport(isNullable, false);
                if ((object)xsiType.Name == (object)id122_FilterDefinition && (object)xsiType.Namespace == (object)id2_Item)
                    return Read11_FilterDefinition(isNullable, false);
                // Workflow is the 60th and last test that hands the element to a separate typed
                // reader. From here on, arrays and text-valued types are read inline.
                if ((object)xsiType.Name == (object)id123_Workflow && (object)xsiType.Namespace == (object)id2_Item)
                    return Read10_Workflow(isNullable, false);
                // An element typed ArrayOfSubTaskTemplate is read into a List right here. The list
                // starts as null and is created only when the element is not nil, so an element
                // with xsi:nil="true" returns null, while a non-nil self-closing one returns an
                // empty list.
                if ((object)xsiType.Name == (object)id124_ArrayOfSubTaskTemplate && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.SubTaskTemplate> list = null;
                    // ReadNull is called again even though the nullable check above already ran.
                    // When isNullable was false that earlier check was skipped, so this is where a
                    // nil array is caught and null returned.
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.SubTaskTemplate>();
                        }
                        // items points to the same List as list, so each entry added in the loop
                        // shows up in the value returned below.
                        List<Garletor.ProjectApi.Implementation.Xml.SubTaskTemplate> items = list;
                        // A self-closing element has no children and no end tag, so Skip moves
                        // past it and the empty list is kept. Reading it with ReadStartElement and
                        // the loop instead would leave the closing ReadEndElement facing whatever
                        // follows, not this element's end tag.
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            // ReadStartElement steps past the opening tag, and MoveToContent skips
                            // whitespace, comments and processing instructions. The loop therefore
                            // starts on the first child element, text node or closing tag.
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            // whileIterations and readerCount are the values CheckReaderCount uses
                            // to confirm that each pass moved the reader. readerCount starts from
                            // the reader's current count, so the first check compares against the
                            // position before the loop.
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            // The loop ends at this element's end tag or when the input runs out
                            // (NodeType None), so a truncated document stops the loop instead of
                            // spinning.
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    // Only children named SubTaskTemplate in the id2_Item
                                    // namespace become entries. Each is read with false for
                                    // isNullable and true for the second flag, the same flag this
                                    // method uses to read xsi:type. Two SubTaskTemplate children
                                    // give a two-item list in document order.
                                    if ((object)Reader.LocalName == (object)id110_SubTaskTemplate && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read2_SubTaskTemplate(false, true));
                                    }
                                    else {
                                        // A child element with any other name goes to UnknownNode
                                        // along with the expected name for reporting, and nothing
                                        // is added. With <Other/> between two SubTaskTemplate
                                        // children, the list still ends with two entries.
                                        UnknownNode(null, ":SubTaskTemplate");
                                    }
                                }
                                else {
                                    // Text or other non-element content between the children is
                                    // reported the same way and adds nothing to the list.
                                    UnknownNode(null, ":SubTaskTemplate");
                                }
                                // Both the item reader and UnknownNode move past the node they
                                // handle. MoveToContent then skips whitespace so the loop
                                // condition looks at the next meaningful node.
                                Reader.MoveToContent();
                                // CheckReaderCount is the guard that catches a pass in which the
                                // reader did not move forward, so a child that no branch consumes
                                // raises an error instead of looping forever.
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            // ReadEndElement consumes the array's closing tag so the caller
                            // resumes at the next sibling.
                            ReadEndElement();
                        }
                    }
                    // The list is returned as object. A non-nil array with no children gives a
                    // list of zero items, not null.
                    return list;
                }
                // ArrayOfComplexTaskTemplate follows the same inline list pattern and collects
                // ComplexTaskTemplate children through Read3_ComplexTaskTemplate. Three such
                // children give a three-item list.
                if ((object)xsiType.Name == (object)id125_ArrayOfComplexTaskTemplate && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.ComplexTaskTemplate> list = null;
                    // Here too a nil array is caught even when the caller was not nullable, and
                    // null is returned instead of a list.
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.ComplexTaskTemplate>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.ComplexTaskTemplate> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    // The child's element name must be ComplexTaskTemplate. A
                                    // SubTaskTemplate child inside this array is reported as
                                    // unknown, not added.
                                    if ((object)Reader.LocalName == (object)id109_ComplexTaskTemplate && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read3_ComplexTaskTemplate(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":ComplexTaskTemplate");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":ComplexTaskTemplate");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // An element typed TaskFileType holds a single text value instead of child
                // elements. The start tag is consumed, the text is read, trimmed by
                // CollapseWhitespace and converted by Read6_TaskFileType, and the result is
                // returned boxed as object.
                if ((object)xsiType.Name == (object)id126_TaskFileType && (object)xsiType.Namespace == (object)id2_Item) {
                    Reader.ReadStartElement();
                    // ReadString gathers the text up to the next markup, and CollapseWhitespace
                    // trims it, so a value written as "  abc  " reaches the converter as "abc".
                    // What an unmatched value does is up to the converter.
                    object value = Read6_TaskFileType(CollapseWhitespace(Reader.ReadString()));
                    // ReadEndElement expects the end tag right after the text, so an element with
                    // a child element inside this value makes the read fail here.
                    ReadEndElement();
                    return value;
                }
                // ArrayOfManualTaskTemplateTypes is unlike the other arrays: its children are
                // matched by the element name Types, not by the item type's name, and each is read
                // by Read7_ManualTaskTemplateTypes.
                if ((object)xsiType.Name == (object)id127_ArrayOfManualTaskTemplateTypes && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes> list = null;
                    // As in the other list branches, an array marked nil returns null and never an
                    // empty list.
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplateTypes> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    // Only <Types> children count. A child named
                                    // ManualTaskTemplateTypes is reported as unknown and skipped.
                                    if ((object)Reader.LocalName == (object)id128_Types && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read7_ManualTaskTemplateTypes(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":Types");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":Types");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // WorkflowStageType is read as trimmed text and converted by
                // Read8_WorkflowStageType, in the same way as TaskFileType above.
                if ((object)xsiType.Name == (object)id129_WorkflowStageType && (object)xsiType.Namespace == (object)id2_Item) {
                    Reader.ReadStartElement();
                    object value = Read8_WorkflowStageType(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return value;
                }
                // ArrayOfManualTaskTemplate collects ManualTaskTemplate children.
                // Read9_ManualTaskTemplate is the same reader the single ManualTaskTemplate branch
                // calls.
                if ((object)xsiType.Name == (object)id130_ArrayOfManualTaskTemplate && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.ManualTaskTemplate> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    // An AutomaticTaskTemplate child inside this array does not
                                    // match and is reported, so the two template kinds cannot be
                                    // mixed in one list.
                                    if ((object)Reader.LocalName == (object)id25_ManualTaskTemplate && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read9_ManualTaskTemplate(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":ManualTaskTemplate");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":ManualTaskTemplate");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // ArrayOfAutomaticTaskTemplate collects AutomaticTaskTemplate children through
                // Read4_AutomaticTaskTemplate in document order.
                if ((object)xsiType.Name == (object)id131_ArrayOfAutomaticTaskTemplate && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.AutomaticTaskTemplate> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.AutomaticTaskTemplate>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.AutomaticTaskTemplate> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id108_AutomaticTaskTemplate && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read4_AutomaticTaskTemplate(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":AutomaticTaskTemplate");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":AutomaticTaskTemplate");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // MessageLevel is read as trimmed text and converted by Read13_MessageLevel.
                if ((object)xsiType.Name == (object)id132_MessageLevel && (object)xsiType.Namespace == (object)id2_Item) {
                    Reader.ReadStartElement();
                    object value = Read13_MessageLevel(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return value;
                }
                // TaskFilePurpose is read as trimmed text and converted by Read16_TaskFilePurpose.
                // Surrounding whitespace and line breaks in the element do not affect the result.
                if ((object)xsiType.Name == (object)id133_TaskFilePurpose && (object)xsiType.Namespace == (object)id2_Item) {
                    Reader.ReadStartElement();
                    object value = Read16_TaskFilePurpose(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return value;
                }
                // ArrayOfString collects the text of TaskTemplateId children, not objects. Two
                // children holding a and b give the list ["a", "b"].
                if ((object)xsiType.Name == (object)id134_ArrayOfString && (object)xsiType.Namespace == (object)id2_Item) {
                    List<string> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<string>();
                        }
                        List<string> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id80_TaskTemplateId && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        // ReadElementString reads a text-only element and moves
                                        // past it. The text is added untrimmed, unlike the
                                        // text-valued branches that go through CollapseWhitespace,
                                        // and an item with child elements makes this call throw.
                                        items.Add(Reader.ReadElementString());
                                    }
                                    else {
                                        // A child that is not TaskTemplateId is reported and left
                                        // out, so the string count matches only the TaskTemplateId
                                        // children.
                                        UnknownNode(null, ":TaskTemplateId");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":TaskTemplateId");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // ArrayOfTaskFile collects TaskFile children through Read17_TaskFile, the same
                // reader used when a single element is typed TaskFile.
                if ((object)xsiType.Name == (object)id135_ArrayOfTaskFile && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.TaskFile> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.TaskFile>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.TaskFile> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id81_TaskFile && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read17_TaskFile(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":TaskFile");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":TaskFile");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // ArrayOfOutputFile collects OutputFile children through Read18_OutputFile.
                if ((object)xsiType.Name == (object)id136_ArrayOfOutputFile && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.OutputFile> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.OutputFile>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.OutputFile> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id83_OutputFile && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read18_OutputFile(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":OutputFile");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":OutputFile");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // In ArrayOfTaskReport, the children are expected under the element name Report.
                // Each is read by Read12_TaskReport, and a child named TaskReport is reported as
                // unknown.
                if ((object)xsiType.Name == (object)id137_ArrayOfTaskReport && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.TaskReport> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.TaskReport>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.TaskReport> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    // The Report name test is the only gate, so <Report/><Report/>
                                    // yields two TaskReport objects.
                                    if ((object)Reader.LocalName == (object)id85_Report && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read12_TaskReport(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":Report");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":Report");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // ArrayOfTaskParameter collects TaskParameter children through
                // Read19_TaskParameter.
                if ((object)xsiType.Name == (object)id138_ArrayOfTaskParameter && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.TaskParameter> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.TaskParameter> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id87_TaskParameter && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read19_TaskParameter(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":TaskParameter");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":TaskParameter");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // TaskStatus is read as trimmed text and converted by Read20_TaskStatus.
                if ((object)xsiType.Name == (object)id139_TaskStatus && (object)xsiType.Namespace == (object)id2_Item) {
                    Reader.ReadStartElement();
                    object value = Read20_TaskStatus(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return value;
                }
                // ArrayOfFileVersion collects FileVersion children through Read24_FileVersion,
                // keeping them in the order they appear.
                if ((object)xsiType.Name == (object)id140_ArrayOfFileVersion && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.FileVersion> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.FileVersion>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.FileVersion> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id119_FileVersion && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read24_FileVersion(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":FileVersion");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":FileVersion");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // ValueStatus is read as trimmed text and converted by Read26_ValueStatus.
                if ((object)xsiType.Name == (object)id141_ValueStatus && (object)xsiType.Namespace == (object)id2_Item) {
                    Reader.ReadStartElement();
                    object value = Read26_ValueStatus(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return value;
                }
                // ArrayOfCountData collects CountData children through Read25_CountData. An array
                // written as a single self-closing element returns an empty list.
                if ((object)xsiType.Name == (object)id142_ArrayOfCountData && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.CountData> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.CountData>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.CountData> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id106_CountData && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read25_CountData(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":CountData");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":CountData");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // ArrayOfLanguageFileRef collects LanguageFileRef children through
                // Read31_LanguageFileRef.
                if ((object)xsiType.Name == (object)id143_ArrayOfLanguageFileRef && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.LanguageFileRef> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.LanguageFileRef>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.LanguageFileRef> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id102_LanguageFileRef && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read31_LanguageFileRef(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":LanguageFileRef");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":LanguageFileRef");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // MergeState is read as trimmed text and converted by Read32_MergeState.
                if ((object)xsiType.Name == (object)id144_MergeState && (object)xsiType.Namespace == (object)id2_Item) {
                    Reader.ReadStartElement();
                    object value = Read32_MergeState(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return value;
                }
                // ArrayOfAutoSuggestDictionary collects AutoSuggestDictionary children through
                // Read34_AutoSuggestDictionary.
                if ((object)xsiType.Name == (object)id145_ArrayOfAutoSuggestDictionary && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.AutoSuggestDictionary> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id101_AutoSuggestDictionary && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read34_AutoSuggestDictionary(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":AutoSuggestDictionary");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":AutoSuggestDictionary");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // This second string list also returns a List<string> but expects
                // SpecificTargetLanguage children, so the result type alone does not show which of
                // the two array types was read.
                if ((object)xsiType.Name == (object)id146_ArrayOfString1 && (object)xsiType.Namespace == (object)id2_Item) {
                    List<string> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<string>();
                        }
                        List<string> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id147_SpecificTargetLanguage && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        // Each SpecificTargetLanguage text is added as written,
                                        // including any surrounding whitespace.
                                        items.Add(Reader.ReadElementString());
                                    }
                                    else {
                                        UnknownNode(null, ":SpecificTargetLanguage");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":SpecificTargetLanguage");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // ArrayOfLanguageFile collects LanguageFile children through Read33_LanguageFile.
                if ((object)xsiType.Name == (object)id148_ArrayOfLanguageFile && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.LanguageFile> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.LanguageFile>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.LanguageFile> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id115_LanguageFile && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read33_LanguageFile(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":LanguageFile");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":LanguageFile");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // ArrayOfPreviousBilingualFile collects PreviousBilingualFile children through
                // Read39_PreviousBilingualFile.
                if ((object)xsiType.Name == (object)id149_ArrayOfPreviousBilingualFile && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id98_PreviousBilingualFile && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read39_PreviousBilingualFile(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":PreviousBilingualFile");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":PreviousBilingualFile");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // FileRole is read as trimmed text and converted by Read40_FileRole.
                if ((object)xsiType.Name == (object)id150_FileRole && (object)xsiType.Namespace == (object)id2_Item) {
                    Reader.ReadStartElement();
                    object value = Read40_FileRole(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return value;
                }
                // ProjectStatus is read as trimmed text and converted by Read46_ProjectStatus.
                if ((object)xsiType.Name == (object)id151_ProjectStatus && (object)xsiType.Namespace == (object)id2_Item) {
                    Reader.ReadStartElement();
                    object value = Read46_ProjectStatus(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return value;
                }
                // ArrayOfLanguageDirection collects LanguageDirection children through
                // Read38_LanguageDirection, the same reader as the single LanguageDirection
                // branch.
                if ((object)xsiType.Name == (object)id152_ArrayOfLanguageDirection && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.LanguageDirection> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id17_LanguageDirection && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read38_LanguageDirection(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":LanguageDirection");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":LanguageDirection");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // TermbaseSearchOrder is read as trimmed text and converted by
                // Read55_TermbaseSearchOrder, not through one of the termbase object readers.
                if ((object)xsiType.Name == (object)id153_TermbaseSearchOrder && (object)xsiType.Namespace == (object)id2_Item) {
                    Reader.ReadStartElement();
                    object value = Read55_TermbaseSearchOrder(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return value;
                }
                // ArrayOfSettingsBundle collects SettingsBundle children through
                // Read44_SettingsBundle.
                if ((object)xsiType.Name == (object)id154_ArrayOfSettingsBundle && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.SettingsBundle> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id20_SettingsBundle && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read44_SettingsBundle(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":SettingsBundle");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":SettingsBundle");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // ArrayOfAnalysisBand collects AnalysisBand children through Read58_AnalysisBand.
                // Any non-element content between bands is reported and ignored.
                if ((object)xsiType.Name == (object)id155_ArrayOfAnalysisBand && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.AnalysisBand> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id23_AnalysisBand && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read58_AnalysisBand(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":AnalysisBand");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":AnalysisBand");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // EmailType is read as trimmed text and converted by Read59_EmailType.
                if ((object)xsiType.Name == (object)id156_EmailType && (object)xsiType.Namespace == (object)id2_Item) {
                    Reader.ReadStartElement();
                    object value = Read59_EmailType(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return value;
                }
                // ArrayOfUser collects User children through Read60_User.
                if ((object)xsiType.Name == (object)id157_ArrayOfUser && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.User> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.User>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.User> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id27_User && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read60_User(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":User");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":User");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // ArrayOfProjectFile collects ProjectFile children through Read41_ProjectFile.
                if ((object)xsiType.Name == (object)id158_ArrayOfProjectFile && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.ProjectFile> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.ProjectFile>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.ProjectFile> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id32_ProjectFile && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read41_ProjectFile(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":ProjectFile");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":ProjectFile");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // ArrayOfTaskRef collects TaskRef children through Read63_TaskRef.
                if ((object)xsiType.Name == (object)id159_ArrayOfTaskRef && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.TaskRef> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.TaskRef>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.TaskRef> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id37_TaskRef && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read63_TaskRef(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":TaskRef");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":TaskRef");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // ArrayOfTaskFileRef collects TaskFileRef children through Read64_TaskFileRef. A
                // TaskRef child here does not match and is reported.
                if ((object)xsiType.Name == (object)id160_ArrayOfTaskFileRef && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.TaskFileRef> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.TaskFileRef>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.TaskFileRef> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id55_TaskFileRef && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read64_TaskFileRef(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":TaskFileRef");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":TaskFileRef");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // PackageStatus is read as trimmed text and converted by Read65_PackageStatus.
                if ((object)xsiType.Name == (object)id161_PackageStatus && (object)xsiType.Namespace == (object)id2_Item) {
                    Reader.ReadStartElement();
                    object value = Read65_PackageStatus(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return value;
                }
                // ArrayOfProjectPackageCreation collects ProjectPackageCreation children through
                // Read72_ProjectPackageCreation.
                if ((object)xsiType.Name == (object)id162_ArrayOfProjectPackageCreation && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.ProjectPackageCreation> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id43_ProjectPackageCreation && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read72_ProjectPackageCreation(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":ProjectPackageCreation");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":ProjectPackageCreation");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // ArrayOfProjectPackageImport collects ProjectPackageImport children through
                // Read67_ProjectPackageImport.
                if ((object)xsiType.Name == (object)id163_ArrayOfProjectPackageImport && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.ProjectPackageImport> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id45_ProjectPackageImport && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read67_ProjectPackageImport(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":ProjectPackageImport");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":ProjectPackageImport");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // ArrayOfReturnPackageCreation collects ReturnPackageCreation children through
                // Read69_ReturnPackageCreation.
                if ((object)xsiType.Name == (object)id164_ArrayOfReturnPackageCreation && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.ReturnPackageCreation> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id47_ReturnPackageCreation && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read69_ReturnPackageCreation(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":ReturnPackageCreation");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":ReturnPackageCreation");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // ArrayOfReturnPackageImport collects ReturnPackageImport children through
                // Read66_ReturnPackageImport. It is the last array type tested in the chain.
                if ((object)xsiType.Name == (object)id165_ArrayOfReturnPackageImport && (object)xsiType.Namespace == (object)id2_Item) {
                    List<Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport> list = null;
                    if (!ReadNull()) {
                        if (list == null) {
                            list = new List<Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport>();
                        }
                        List<Garletor.ProjectApi.Implementation.Xml.ReturnPackageImport> items = list;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations = 0;
                            int readerCount = base.ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)id49_ReturnPackageImport && (object)Reader.NamespaceURI == (object)id2_Item) {
                                        if (items == null) Reader.Skip(); else items.Add(Read66_ReturnPackageImport(false, true));
                                    }
                                    else {
                                        UnknownNode(null, ":ReturnPackageImport");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":ReturnPackageImport");
                                }
                                Reader.MoveToContent();
                                base.CheckReaderCount(ref whileIterations, ref readerCount);
                            }
                            ReadEndElement();
                        }
                    }
                    return list;
                }
                // PackageType is the 101st and final name test, so an element with this type goes
                // through 100 failed comparisons first. Its text is trimmed and converted by
                // Read77_PackageType.
                if ((object)xsiType.Name == (object)id15_PackageType && (object)xsiType.Namespace == (object)id2_Item) {
                    Reader.ReadStartElement();
                    object value = Read77_PackageType(CollapseWhitespace(Reader.ReadString()));
                    ReadEndElement();
                    return value;
                }
                // Any xsi:type not named above goes to ReadTypedPrimitive, the base-class reader
                // for built-in XML Schema types, so an element typed xsd:int or xsd:string is
                // still read here.
                return ReadTypedPrimitive(xsiType);
            }
            else {
                // Without type checking, a nil element ends here as null. Nil was looked for only
                // when isNullable is true, so with both flags false a nil element goes on to the
                // bare-object path.
                if (isNull) {
                    return null;
                }
            }
            // An untyped, non-nil element becomes a new plain object with no data. The rest of the
            // method only consumes the element's markup so the reader ends up past it.
            object o = new object();
            // Each attribute is visited and, except for xmlns declarations, reported to
            // UnknownNode against the new object. For <x a="1" xmlns:p="u"/> only a is reported.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            // Going through the attributes leaves the reader on the last one, so MoveToElement
            // returns it to the element before IsEmptyElement is checked or the start tag
            // consumed.
            Reader.MoveToElement();
            // A self-closing element ends here: Skip consumes it and the bare object is returned
            // without looking for children or an end tag.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // A non-empty untyped element is entered the same way as the arrays above: step past
            // the start tag, then skip to the first meaningful child.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            // Each child, whether an element or not, is reported to UnknownNode with an empty
            // expected-names string, because a bare object has no members to fill. Both branches
            // make the same call.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode(((object)(o)), "");
                }
                else {
                    UnknownNode(((object)(o)), "");
                }
                Reader.MoveToContent();
                // The same progress guard as in the list loops turns a stalled reader into an
                // error instead of an endless loop.
                base.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // The closing tag is consumed last. For <x>text<y/></x>, the text and y are reported,
            // then the empty object is returned with the reader after </x>.
            ReadEndElement();
            return o;
        }
    }
}
