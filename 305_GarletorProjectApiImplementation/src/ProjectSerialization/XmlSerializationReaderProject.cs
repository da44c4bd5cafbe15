/*
 * Reads the project-file part of a project XML document into ProjectFile, LanguageFile,
 * PreviousBilingualFile, LanguageFileRef, TQAData, ConfirmationStatistics and CountData objects,
 * using the reader and helpers of the XmlSerializationReader base class. Each element reader
 * checks an optional xsi:type, creates its object, fills scalar properties from attributes, and
 * then walks the child elements with a small state counter that accepts known children only in a
 * fixed order. Read41_ProjectFile calls Read33_LanguageFile and Read39_PreviousBilingualFile for
 * list items. Read33_LanguageFile in turn calls the statistics, TQA and child-reference readers,
 * and Read29_ConfirmationStatistics reads each of its seven counts through Read25_CountData. All
 * element readers share the base class Reader position: each starts on its own element and leaves
 * the reader just past that element's end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
namespace Garletor.ProjectApi.Implementation.XmlSerialization.ProjectSerialization
{
    public partial class XmlSerializationReaderProject : System.Xml.Serialization.XmlSerializationReader
    {
        /// <summary>
        /// Builds a ProjectFile from the current element. If isNullable is set, an xsi:nil element
        /// yields null. If checkType is set, an xsi:type other than ProjectFile in the id2_Item
        /// namespace throws. Attributes fill the identity, path, role and filter fields. The child
        /// wrappers SpecificTargetLanguages, LanguageFiles and PreviousBilingualFiles are then read
        /// in that order into three lists that exist on any non-null return, even when they are
        /// empty.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.ProjectFile Read41_ProjectFile(bool isNullable, bool checkType)
        {
            // The xsi:type attribute has to be read first: when the element is nil, ReadNull moves
            // the reader past the whole element, and its attributes can no longer be read.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
            {
                // Names are compared by reference, not by content. They match only when the id
                // fields hold the same atomized string instances that the reader's name table
                // returns. An element with no xsi:type at all counts as a match.
                if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id27_ProjectFile && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item))
                {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            // Null is returned only after the type check, so a nil element that carries a foreign
            // xsi:type still throws.
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.ProjectFile o;
            o = new Garletor.ProjectApi.Implementation.Xml.ProjectFile();
            // The three lists are created before any reading, so a self-closing or childless
            // ProjectFile still has non-null collections. The locals a_2_0, a_4_0 and a_5_0 keep
            // these lists, and the item loops further down append to them.
            if (((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).SpecificTargetLanguages == null)
            {
                ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).SpecificTargetLanguages = new System.Collections.Generic.List<string>();
            }
            System.Collections.Generic.List<string> a_2_0 = ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).SpecificTargetLanguages;
            if (((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).LanguageFiles == null)
            {
                ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).LanguageFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageFile>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageFile> a_4_0 = ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).LanguageFiles;
            if (((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).PreviousBilingualFiles == null)
            {
                ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).PreviousBilingualFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile> a_5_0 = ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).PreviousBilingualFiles;
            // Each flag marks one attribute slot as taken. Once an attribute has been read, a
            // later attribute with the same name no longer matches its branch and falls through to
            // the namespace check and UnknownNode.
            bool[] paramsRead = new bool[10];
            // Visits every attribute of the start tag. Each attribute is matched on its local name
            // and on the id2_Item namespace, both by reference.
            while (Reader.MoveToNextAttribute())
            {
                // Guid and ExternalId are set through the GenericItem view of the object.
                // XmlConvert.ToGuid throws FormatException on text that is not a GUID, and that
                // exception ends the whole read.
                if (!paramsRead[0] && ((object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                	((Garletor.ProjectApi.Implementation.Xml.GenericItem)o).Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                	((Garletor.ProjectApi.Implementation.Xml.GenericItem)o).ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[5] && ((object)Reader.LocalName == (object)id44_Path && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).Path = Reader.Value;
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && ((object)Reader.LocalName == (object)id158_Role && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).Role = Read40_FileRole(Reader.Value);
                    // Role was converted from its text by Read40_FileRole. Only after that
                    // conversion returns is the slot marked as taken.
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && ((object)Reader.LocalName == (object)id62_Name && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).Name = Reader.Value;
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && ((object)Reader.LocalName == (object)id159_ParentProjectFileGuid && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).ParentProjectFileGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    // ParentProjectFileGuid follows the same ToGuid rule as Guid: malformed text
                    // throws instead of leaving the property empty.
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && ((object)Reader.LocalName == (object)id160_FilterDefinitionId && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).FilterDefinitionId = Reader.Value;
                    paramsRead[9] = true;
                }
                else if (IsXmlnsAttribute(Reader.Name))
                {
                }
                else
                {
                    // Every other attribute goes to UnknownNode together with the list of expected
                    // names. This includes an attribute with a known local name in another
                    // namespace. The base class then reports it. Namespace declarations are passed
                    // over silently by the branch above.
                    UnknownNode((object)o, @":Guid, :ExternalId, :Path, :Role, :Name, :ParentProjectFileGuid, :FilterDefinitionId");
                }
            }
            // Moves back from the last attribute to the element node, so that IsEmptyElement and
            // ReadStartElement look at the element itself.
            Reader.MoveToElement();
            // A self-closing ProjectFile has no children. Skip moves past it, and the object keeps
            // its attribute values and its three empty lists.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }
            // Consumes the start tag. From here the reader is inside the element, and the
            // ReadEndElement after the loop is needed to leave it past the end tag.
            Reader.ReadStartElement();
            // State 0 expects SpecificTargetLanguages, 1 expects LanguageFiles, 2 expects
            // PreviousBilingualFiles, and 3 means that no further child is accepted.
            int state_0 = 0;
            Reader.MoveToContent();
            // whileIterations_0 and readerCount_0 are passed to CheckReaderCount on every pass.
            // This lets the base class detect a loop in which the reader has stopped moving
            // forward.
            int whileIterations_0 = 0;
            int readerCount_0 = base.ReaderCount;
            // Loops until the ProjectFile end tag is reached. The None node type means the input
            // has run out.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // Each case first tries its own element name. On a mismatch it advances the
                    // state and jumps to the next case with goto, so one element is tested against
                    // every later expected name before it is judged unknown.
                    switch (state_0)
                    {
                        case 0:
                        	// A match does not change the state. Several SpecificTargetLanguages
                        	// wrappers in a row are therefore all read, and they append to the
                        	// same list.
                        	if ((object)Reader.LocalName == (object)id161_SpecificTargetLanguages && (object)Reader.NamespaceURI == (object)id2_Item)
                            {
                                // A wrapper marked xsi:nil is consumed by ReadNull and leaves the
                                // list as it was.
                                if (ReadNull())
                                {
                                }
                                else
                                {
                                    if (((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).SpecificTargetLanguages == null)
                                    {
                                        ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).SpecificTargetLanguages = new System.Collections.Generic.List<string>();
                                    }
                                    System.Collections.Generic.List<string> a_1_0 = ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).SpecificTargetLanguages;
                                    // An empty wrapper such as <SpecificTargetLanguages/> is
                                    // skipped and adds no items.
                                    if (Reader.IsEmptyElement)
                                    {
                                        Reader.Skip();
                                    }
                                    else
                                    {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations_1 = 0;
                                        int readerCount_1 = base.ReaderCount;
                                        // Reads the wrapper's children until its end tag. For
                                        // example, two SpecificTargetLanguage children holding
                                        // de-DE and fr-FR append two strings to the list in
                                        // document order.
                                        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                                        {
                                            if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                            {
                                            	if ((object)Reader.LocalName == (object)id139_SpecificTargetLanguage && (object)Reader.NamespaceURI == (object)id2_Item)
                                                {
                                                    // Items go into a_2_0, the list taken from the
                                                    // property before the attributes were read.
                                                    // ReadElementString returns the element's text and
                                                    // moves past the element.
                                                    if ((a_2_0 as System.Collections.IList) != null)
                                                        (a_2_0 as System.Collections.IList).Add(Reader.ReadElementString());
                                                    else
                                                    {
                                                        Reader.Skip(); // local list or array
                                                    }
                                                }
                                                else
                                                {
                                                    // A child with any other name is reported and
                                                    // consumed. A misspelt item name therefore drops
                                                    // that one item without stopping the read.
                                                    UnknownNode(null, @":SpecificTargetLanguage");
                                                }
                                            }
                                            else
                                            {
                                                // Non-element content inside the wrapper, such as
                                                // stray text, is reported the same way.
                                                UnknownNode(null, @":SpecificTargetLanguage");
                                            }
                                            // MoveToContent skips whitespace, comments and
                                            // processing instructions, so the loop test sees the
                                            // next element or end tag.
                                            Reader.MoveToContent();
                                            base.CheckReaderCount(ref whileIterations_1, ref readerCount_1);
                                        }
                                        // Consumes the SpecificTargetLanguages end tag, which
                                        // returns the reader to the ProjectFile child level.
                                        ReadEndElement();
                                    }
                                }
                            }
                            else
                            {
                                // Any other name leaves state 0 for good. A
                                // SpecificTargetLanguages wrapper that appears after LanguageFiles
                                // is no longer recognised.
                                state_0 = 1; goto case 1;
                            }
                            break;
                        case 1:
							// Follows the same wrapper pattern as state 0: a match keeps state 1,
							// a nil wrapper is skipped, and each LanguageFile child is read by
							// Read33_LanguageFile with type checking on and nullability off.
							if ((object)Reader.LocalName == (object)id162_LanguageFiles && (object)Reader.NamespaceURI == (object)id2_Item)
							{
							    if (ReadNull())
							    {
							    }
							    else
							    {
							        if (((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).LanguageFiles == null)
							        {
							            ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).LanguageFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageFile>();
							        }
							        System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageFile> a_3_0 = ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).LanguageFiles;
							        if (Reader.IsEmptyElement)
							        {
							            Reader.Skip();
							        }
							        else
							        {
							            Reader.ReadStartElement();
							            Reader.MoveToContent();
							            int whileIterations_2 = 0;
							            int readerCount_2 = base.ReaderCount;
							            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
							            {
							                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
							                {
							                    if ((object)Reader.LocalName == (object)id107_LanguageFile && (object)Reader.NamespaceURI == (object)id2_Item)
							                    {
							                        // a_4_0 is the LanguageFiles list captured at the
							                        // start, so every LanguageFile item that is read
							                        // ends up in o.LanguageFiles in document order.
							                        if ((a_4_0 as System.Collections.IList) == null)
							                        {
							                            Reader.Skip(); // local list or array
							                        }
							                        else
							                        {
							                            (a_4_0 as System.Collections.IList).Add(Read33_LanguageFile(false, true));
							                        }
							                    }
							                    else
							                    {
							                        // Children with other names inside LanguageFiles are
							                        // reported and skipped, and the loop then goes on to
							                        // the next sibling.
							                        UnknownNode(null, @":LanguageFile");
							                    }
							                }
							                else
							                {
							                    UnknownNode(null, @":LanguageFile");
							                }
							                Reader.MoveToContent();
							                base.CheckReaderCount(ref whileIterations_2, ref readerCount_2);
							            }
							            ReadEndElement();
							        }
							    }
							}
							else
							{
							    // A mismatch moves to state 2, and the same element is then tested
							    // as PreviousBilingualFiles.
							    state_0 = 2; goto case 2;
							}
							break;
						case 2:
    						// The last list of the ProjectFile. Its items are read by
    						// Read39_PreviousBilingualFile and appended to a_5_0.
    						if ((object)Reader.LocalName == (object)id163_PreviousBilingualFiles && (object)Reader.NamespaceURI == (object)id2_Item)
    						{
    						    if (ReadNull())
    						    {
    						    }
    						    else
    						    {
    						        if (((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).PreviousBilingualFiles == null)
    						        {
    						            ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).PreviousBilingualFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile>();
    						        }
    						        System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile> a_6_0 = ((Garletor.ProjectApi.Implementation.Xml.ProjectFile)o).PreviousBilingualFiles;
    						        if (Reader.IsEmptyElement)
    						        {
    						            Reader.Skip();
    						        }
    						        else
    						        {
    						            Reader.ReadStartElement();
    						            Reader.MoveToContent();
    						            int whileIterations_3 = 0;
    						            int readerCount_3 = base.ReaderCount;
    						            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
    						            {
    						                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
    						                {
    						                    if ((object)Reader.LocalName == (object)id91_PreviousBilingualFile && (object)Reader.NamespaceURI == (object)id2_Item)
    						                    {
    						                        if ((a_5_0 as System.Collections.IList) == null)
    						                        {
    						                            Reader.Skip(); // local list or array
    						                        }
    						                        else
    						                        {
    						                            (a_5_0 as System.Collections.IList).Add(Read39_PreviousBilingualFile(false, true));
    						                        }
    						                    }
    						                    else
    						                    {
    						                        UnknownNode(null, @":PreviousBilingualFile"); 
    						                    }
    						                }
    						                else
    						                {
    						                    UnknownNode(null, @":PreviousBilingualFile"); 
    						                }
    						                Reader.MoveToContent();
    						                base.CheckReaderCount(ref whileIterations_3, ref readerCount_3);
    						            }
    						            ReadEndElement();
    						        }
    						    }
    						}
    						else
    						{
    						    // Unlike the earlier cases, this one does not fall through. The
    						    // element stays unread, the loop runs again on it with state 3,
    						    // and the default case hands it to UnknownNode. For example, an
    						    // element named Extra after LanguageFiles moves the state from 1
    						    // to 2 to 3 and is reported, and a PreviousBilingualFiles after it
    						    // is dropped as well.
    						    state_0 = 3;
    						}
    						break;
                        default:
                            // State 3 is final: every further child element of ProjectFile is
                            // reported and consumed without being read.
                            UnknownNode(((object)o), null);
                            break;
                    }
                }
                else
                {
                    // Text and other non-element nodes at the ProjectFile child level are reported
                    // here.
                    UnknownNode(((object)o));
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations_0, ref readerCount_0);
            }
            // Consumes the ProjectFile end tag, so the caller continues with the next sibling.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Builds a PreviousBilingualFile only from its attributes: TargetLanguageCode,
        /// PhysicalPath and IsReviewed. No child element is recognised. Read41_ProjectFile calls
        /// this method with isNullable false and checkType true, so nil is not accepted and the
        /// xsi:type must be PreviousBilingualFile.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile Read39_PreviousBilingualFile(bool isNullable, bool checkType)
        {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
            {
                // Accepts either no xsi:type or the name id91_PreviousBilingualFile in id2_Item.
                // Any other type throws before an object is created.
                if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id91_PreviousBilingualFile && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item))
                {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile o;
            o = new Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute())
            {
                // TargetLanguageCode and PhysicalPath are copied as raw text. IsReviewed, matched
                // further down, goes through XmlConvert.ToBoolean, which accepts true, false, 1
                // and 0 and throws FormatException for text such as yes.
                if (!paramsRead[0] && ((object)Reader.LocalName == (object)id164_TargetLanguageCode && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile)o).TargetLanguageCode = Reader.Value;
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id165_PhysicalPath && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile)o).PhysicalPath = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id166_IsReviewed && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.PreviousBilingualFile)o).IsReviewed = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (IsXmlnsAttribute(Reader.Name))
                {
                }
                else
                {
                    // Unknown attributes are reported together with the three expected names, and
                    // the object does not change.
                    UnknownNode((object)o, @":TargetLanguageCode, :PhysicalPath, :IsReviewed");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                // The self-closing form is the one this reader expects. Skip moves past it, and
                // the object filled from the attributes is returned.
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations_4 = 0;
            int readerCount_4 = base.ReaderCount;
            // A non-empty element has no recognised content. Every child element or text node is
            // passed to UnknownNode with an empty list of expected names, and the object keeps
            // only its attribute values.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    UnknownNode((object)o, "");
                }
                else
                {
                    UnknownNode((object)o, "");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations_4, ref readerCount_4);
            }
            // Consumes the end tag of the non-empty form.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Builds a LanguageFile from its identity, settings-bundle, MergeState and LanguageCode
        /// attributes and then from the children FileVersions, AnalysisStatistics,
        /// ConfirmationStatistics, TQAData and ChildFiles, which are accepted only in that order.
        /// FileVersions and ChildFiles are lists created before any reading, so a non-null result
        /// always has both, possibly empty.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.LanguageFile Read33_LanguageFile(bool isNullable, bool checkType)
        {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
            {
                if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id107_LanguageFile && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item))
                {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.LanguageFile o;
            o = new Garletor.ProjectApi.Implementation.Xml.LanguageFile();
            // As with the ProjectFile lists, these lists are created before reading. FileVersion
            // items are appended to a_3_0, and a_7_0 holds the ChildFiles list as it was at this
            // point.
            if (((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).FileVersions == null)
            {
                ((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).FileVersions = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.FileVersion>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.FileVersion> a_3_0 = ((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).FileVersions;
            if (((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).ChildFiles == null)
            {
                ((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).ChildFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageFileRef>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageFileRef> a_7_0 = ((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).ChildFiles;
            // Ten flag slots are allocated. Only the slots named in the branches below are set,
            // each one at most once.
            bool[] paramsRead = new bool[10];
            while (Reader.MoveToNextAttribute())
            {
                // Guid and ExternalId are set through the GenericItem view of the object, and
                // SettingsBundleGuid through the GenericItemWithSettings view. All three GUID
                // attributes throw FormatException when the text is malformed.
                if (!paramsRead[0] && ((object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                	((Garletor.ProjectApi.Implementation.Xml.GenericItem)o).Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                	((Garletor.ProjectApi.Implementation.Xml.GenericItem)o).ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id5_SettingsBundleGuid && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItemWithSettings)o).SettingsBundleGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!paramsRead[8] && ((object)Reader.LocalName == (object)id136_MergeState && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).MergeState = Read32_MergeState(Reader.Value);
                    ((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).MergeStateSpecified = true;
                    // MergeStateSpecified was set together with MergeState above, so it is true
                    // only when the attribute was present. Without the attribute, both keep their
                    // constructor values.
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && ((object)Reader.LocalName == (object)id167_LanguageCode && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).LanguageCode = Reader.Value;
                    paramsRead[9] = true;
                }
                else if (IsXmlnsAttribute(Reader.Name))
                {
                }
                else
                {
                    // Other attributes are reported together with the five expected names.
                    UnknownNode((object)o, @":Guid, :ExternalId, :SettingsBundleGuid, :MergeState, :LanguageCode");
                }
            }
            Reader.MoveToElement();
            // A self-closing LanguageFile is returned with its attribute values and its two empty
            // lists. AnalysisStatistics, ConfirmationStatistics and TQAData stay as constructed.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // State 0 is FileVersions, 1 AnalysisStatistics, 2 ConfirmationStatistics, 3 TQAData
            // and 4 ChildFiles. State 5 accepts nothing more.
            int state_0 = 0;
            Reader.MoveToContent();
            int whileIterations_5 = 0;
            int readerCount_5 = base.ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    switch (state_0)
                    {
                        case 0:
                        	// A FileVersions match keeps state 0, so a second FileVersions wrapper
                        	// would append to the same list. A nil or empty wrapper adds nothing.
                        	if ((object)Reader.LocalName == (object)id168_FileVersions && (object)Reader.NamespaceURI == (object)id2_Item)
                            {
                                if (ReadNull())
                                {
                                }
                                else
                                {
                                    if (((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).FileVersions == null)
                                    {
                                        ((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).FileVersions = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.FileVersion>();
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.FileVersion> a_2_0 = ((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).FileVersions;
                                    if (Reader.IsEmptyElement)
                                    {
                                        Reader.Skip();
                                    }
                                    else
                                    {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations_6 = 0;
                                        int readerCount_6 = base.ReaderCount;
                                        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                                        {
                                            if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                            {
                                            	if ((object)Reader.LocalName == (object)id111_FileVersion && (object)Reader.NamespaceURI == (object)id2_Item)
                                                {
                                                    // Each FileVersion child is read by
                                                    // Read24_FileVersion with type checking on and
                                                    // appended to a_3_0, the list captured before the
                                                    // attributes were read.
                                                    if ((a_3_0 as System.Collections.IList) == null)
                                                    {
                                                        Reader.Skip(); // local list or array
                                                    }
                                                    else
                                                    {
                                                        (a_3_0 as System.Collections.IList).Add(Read24_FileVersion(false, true));
                                                    }
                                                }
                                                else
                                                {
                                                    // Other children inside FileVersions are reported
                                                    // and skipped, and the remaining FileVersion items
                                                    // are still read.
                                                    UnknownNode(null, @":FileVersion");
                                                }
                                            }
                                            else
                                            {
                                                UnknownNode(null, @":FileVersion");
                                            }
                                            Reader.MoveToContent();
                                            base.CheckReaderCount(ref whileIterations_6, ref readerCount_6);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else
                            {
                                // Any other name leaves state 0 for good and is tested next as
                                // AnalysisStatistics.
                                state_0 = 1; goto case 1;
                            }
                            break;
                        case 1:
				        	// States 1 to 3 are optional single elements. The state advances
				        	// whether or not the name matches, and a mismatch leaves the element
				        	// unread for the next pass. For example, with FileVersions followed by
				        	// TQAData, the TQAData element passes states 1 and 2 without being
				        	// read and is read in state 3 on the third pass.
				        	if ((object)Reader.LocalName == (object)id98_AnalysisStatistics && (object)Reader.NamespaceURI == (object)id2_Item)
				            {
				                ((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).AnalysisStatistics = Read28_AnalysisStatistics(false, true);
				            }
				            // Moves on after one check, so at most one AnalysisStatistics is read.
				            // A second one drifts through the later states and ends up reported.
				            state_0 = 2;
				            break;
						case 2:
							// ConfirmationStatistics is read by Read29_ConfirmationStatistics,
							// which in turn reads up to seven CountData children.
							if ((object)Reader.LocalName == (object)id97_ConfirmationStatistics && (object)Reader.NamespaceURI == (object)id2_Item)
							{
							    ((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).ConfirmationStatistics = Read29_ConfirmationStatistics(false, true);
							}
							state_0 = 3;
							break;
						case 3:
							// The TQAData element is read by Read30_TQAData, which takes its
							// values from attributes only.
							if ((object)Reader.LocalName == (object)id96_TQAData && (object)Reader.NamespaceURI == (object)id2_Item)
							{
							    ((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).TQAData = Read30_TQAData(false, true);
							}
							state_0 = 4;
							break;
						case 4:
							// ChildFiles works like the list wrappers in ProjectFile. A match
							// keeps state 4, a nil wrapper is skipped by ReadNull, and each
							// LanguageFileRef child becomes an item of a_8_0, the ChildFiles list
							// fetched just below.
							if ((object)Reader.LocalName == (object)id169_ChildFiles && (object)Reader.NamespaceURI == (object)id2_Item)
							{
							    if (ReadNull())
							    {
							    }
							    else
							    {
							        if (((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).ChildFiles == null)
							        {
							            ((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).ChildFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageFileRef>();
							        }
							        System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.LanguageFileRef> a_8_0 = ((Garletor.ProjectApi.Implementation.Xml.LanguageFile)o).ChildFiles;
							        if (Reader.IsEmptyElement)
							        {
							            Reader.Skip();
							        }
							        else
							        {
							            Reader.ReadStartElement();
							            Reader.MoveToContent();
							            int whileIterations_7 = 0;
							            int readerCount_7 = base.ReaderCount;
							            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
							            {
							                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
							                {
							                    if ((object)Reader.LocalName == (object)id95_LanguageFileRef && (object)Reader.NamespaceURI == (object)id2_Item)
							                    {
							                        if ((a_8_0 as System.Collections.IList) == null)
							                        {
							                            Reader.Skip(); // local list or array
							                        }
							                        else
							                        {
							                            (a_8_0 as System.Collections.IList).Add(Read31_LanguageFileRef(false, true));
							                        }
							                    }
							                    else
							                    {
							                        // Children with other names inside ChildFiles are
							                        // reported and consumed, and the loop continues with
							                        // the next child.
							                        UnknownNode(null, @":LanguageFileRef");
							                    }
							                }
							                else
							                {
							                    UnknownNode(null, @":LanguageFileRef");
							                }
							                Reader.MoveToContent();
							                base.CheckReaderCount(ref whileIterations_7, ref readerCount_7);
							            }
							            ReadEndElement();
							        }
							    }
							}
							else
							{
							    // No match moves to state 5. The element stays unread and is
							    // reported by the default case on the next pass.
							    state_0 = 5;
							}
							break;
                        default:
                            // State 5 is final: later LanguageFile children are reported and
                            // consumed without being read.
                            UnknownNode(((object)o), null);
                            break;
                    }
                }
                else
                {
                    UnknownNode(((object)o));
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations_5, ref readerCount_5);
            }
            // Consumes the LanguageFile end tag, which returns the reader to the LanguageFiles
            // item loop in the caller.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Builds a LanguageFileRef from its single LanguageFileGuid attribute. Child content is
        /// not recognised and is only reported.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.LanguageFileRef Read31_LanguageFileRef(bool isNullable, bool checkType)
        {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
            {
                if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id95_LanguageFileRef && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item))
                {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.LanguageFileRef o;
            o = new Garletor.ProjectApi.Implementation.Xml.LanguageFileRef();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute())
            {
                // LanguageFileGuid must be GUID text. Otherwise XmlConvert.ToGuid throws and the
                // whole read stops.
                if (!paramsRead[0] && ((object)Reader.LocalName == (object)id170_LanguageFileGuid && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.LanguageFileRef)o).LanguageFileGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (IsXmlnsAttribute(Reader.Name))
                {
                }
                else
                {
                    // Any attribute other than LanguageFileGuid or a namespace declaration is
                    // reported with that one expected name.
                    UnknownNode((object)o, @":LanguageFileGuid");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations_8 = 0;
            int readerCount_8 = base.ReaderCount;
            // A non-empty LanguageFileRef has all of its content reported and skipped. Only the
            // attribute value is kept.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    UnknownNode((object)o, "");
                }
                else
                {
                    UnknownNode((object)o, "");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations_8, ref readerCount_8);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Builds TQAData from three attributes. The element has no recognised children.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.TQAData Read30_TQAData(bool isNullable, bool checkType)
        {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
            {
                if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id96_TQAData && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item))
                {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.TQAData o;
            o = new Garletor.ProjectApi.Implementation.Xml.TQAData();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute())
            {
                // TQAResult is parsed with XmlConvert.ToBoolean, so values other than true, false,
                // 1 or 0 throw. DocumentCategory and EvaluationComment are kept as raw text.
                if (!paramsRead[0] && ((object)Reader.LocalName == (object)id171_TQAResult && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.TQAData)o).TQAResult = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id172_DocumentCategory && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.TQAData)o).DocumentCategory = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id173_EvaluationComment && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.TQAData)o).EvaluationComment = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (IsXmlnsAttribute(Reader.Name))
                {
                }
                else
                {
                    UnknownNode((object)o, @":TQAResult, :DocumentCategory, :EvaluationComment");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations_9 = 0;
            int readerCount_9 = base.ReaderCount;
            // Any child content of TQAData is reported and consumed without changing the object.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    UnknownNode((object)o, "");
                }
                else
                {
                    UnknownNode((object)o, "");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations_9, ref readerCount_9);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Builds ConfirmationStatistics from the FileTimeStamp and Status attributes and from up
        /// to seven optional CountData children in a fixed order: Unspecified, Draft, Translated,
        /// RejectedTranslation, ApprovedTranslation, RejectedSignOff, ApprovedSignOff.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics Read29_ConfirmationStatistics(bool isNullable, bool checkType)
        {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
            {
                if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id97_ConfirmationStatistics && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item))
                {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics o;
            o = new Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics();
            // The two attributes use slots 7 and 8 of this array.
            bool[] paramsRead = new bool[9];
            while (Reader.MoveToNextAttribute())
            {
                // FileTimeStamp is parsed with the base class ToDateTime helper.
                // FileTimeStampSpecified is set alongside it, so the flag is true only when the
                // attribute was present.
                if (!paramsRead[7] && ((object)Reader.LocalName == (object)id174_FileTimeStamp && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics)o).FileTimeStamp = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    ((Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics)o).FileTimeStampSpecified = true;
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && ((object)Reader.LocalName == (object)id42_Status && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics)o).Status = Read26_ValueStatus(Reader.Value);
                    // Status was converted by Read26_ValueStatus, which throws for any text other
                    // than its four exact names.
                    paramsRead[8] = true;
                }
                else if (IsXmlnsAttribute(Reader.Name))
                {
                }
                else
                {
                    UnknownNode((object)o, @":FileTimeStamp, :Status");
                }
            }
            Reader.MoveToElement();
            // A self-closing element leaves all seven counts as constructed.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // state_0 runs from 0 to 6 across the seven count names. State 7 accepts nothing more.
            int state_0 = 0;
            Reader.MoveToContent();
            int whileIterations_10 = 0;
            int readerCount_10 = base.ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    switch (state_0)
                    {
                        case 0:
                        	// Every case advances the state even on a mismatch and leaves the
                        	// element unread for the next case. For example, with children Draft
                        	// and Translated only, Draft fails state 0, moves to 1 and is read
                        	// there, and Translated is then read in state 2. Each count is read by
                        	// Read25_CountData with type checking on.
                        	if ((object)Reader.LocalName == (object)id175_Unspecified && (object)Reader.NamespaceURI == (object)id2_Item)
                            {
                                ((Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics)o).Unspecified = Read25_CountData(false, true);
                            }
                            // A child out of order, such as Draft after Translated, drifts through
                            // the remaining states to 7 and is reported. Any counts that follow it
                            // are lost as well.
                            state_0 = 1;
                            break;
						case 1:
							if ((object)Reader.LocalName == (object)id176_Draft && (object)Reader.NamespaceURI == (object)id2_Item)
							{
							    ((Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics)o).Draft = Read25_CountData(false, true);
							}
							state_0 = 2;
							break;
						case 2:
							if ((object)Reader.LocalName == (object)id177_Translated && (object)Reader.NamespaceURI == (object)id2_Item)
							{
							    ((Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics)o).Translated = Read25_CountData(false, true);
							}
							state_0 = 3;
							break;
						case 3:
							if ((object)Reader.LocalName == (object)id178_RejectedTranslation && (object)Reader.NamespaceURI == (object)id2_Item)
							{
							    ((Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics)o).RejectedTranslation = Read25_CountData(false, true);
							}
							state_0 = 4;
							break;
						case 4:
							if ((object)Reader.LocalName == (object)id179_ApprovedTranslation && (object)Reader.NamespaceURI == (object)id2_Item)
							{
							    ((Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics)o).ApprovedTranslation = Read25_CountData(false, true);
							}
							state_0 = 5;
							break;
						case 5:
							if ((object)Reader.LocalName == (object)id180_RejectedSignOff && (object)Reader.NamespaceURI == (object)id2_Item)
							{
							    ((Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics)o).RejectedSignOff = Read25_CountData(false, true);
							}
							state_0 = 6;
							break;
						case 6:
							if ((object)Reader.LocalName == (object)id181_ApprovedSignOff && (object)Reader.NamespaceURI == (object)id2_Item)
							{
							    ((Garletor.ProjectApi.Implementation.Xml.ConfirmationStatistics)o).ApprovedSignOff = Read25_CountData(false, true);
							}
							state_0 = 7;
							break;
                        default:
                            // State 7: further children are reported and consumed.
                            UnknownNode((object)o, null);
                            break;
                    }
                }
                else
                {
                    // Text and other non-element nodes between the counts are reported here.
                    UnknownNode((object)o, null);
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations_10, ref readerCount_10);
            }
            // Consumes the ConfirmationStatistics end tag, which returns the reader to
            // Read33_LanguageFile.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Builds CountData from five integer attributes: Words, Characters, Segments, Placeables
        /// and Tags. An absent attribute keeps its constructor value, and the element has no
        /// recognised children.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.CountData Read25_CountData(bool isNullable, bool checkType)
        {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
            {
                if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id99_CountData && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item))
                {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.CountData o;
            o = new Garletor.ProjectApi.Implementation.Xml.CountData();
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute())
            {
                // Each count goes through XmlConvert.ToInt32, which throws FormatException for
                // non-integer text and OverflowException outside the int range. For example,
                // Words="3000000000" exceeds 2147483647 and stops the read.
                if (!paramsRead[0] && ((object)Reader.LocalName == (object)id182_Words && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.CountData)o).Words = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id183_Characters && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.CountData)o).Characters = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id184_Segments && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.CountData)o).Segments = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)Reader.LocalName == (object)id185_Placeables && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.CountData)o).Placeables = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)Reader.LocalName == (object)id186_Tags && (object)Reader.NamespaceURI == (object)id2_Item))
                {
                    ((Garletor.ProjectApi.Implementation.Xml.CountData)o).Tags = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (IsXmlnsAttribute(Reader.Name))
                {
                }
                else
                {
                    // Unknown attributes are reported with the five expected names, and the counts
                    // already read are kept.
                    UnknownNode((object)o, @":Words, :Characters, :Segments, :Placeables, :Tags");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations_11 = 0;
            int readerCount_11 = base.ReaderCount;
            // Any child content is reported and consumed. The counts come from attributes only.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    UnknownNode((object)o, "");
                }
                else
                {
                    UnknownNode((object)o, "");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations_11, ref readerCount_11);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Maps Status attribute text to ValueStatus by an exact, case-sensitive match on four
        /// names. Any other text, such as complete in lower case or Complete with a trailing space,
        /// throws through CreateUnknownConstantException, naming ValueStatus as the target type.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.ValueStatus Read26_ValueStatus(string s)
        {
            switch (s)
            {
                case @"Complete": return Garletor.ProjectApi.Implementation.Xml.ValueStatus.Complete;
                case @"Partial": return Garletor.ProjectApi.Implementation.Xml.ValueStatus.Partial;
                case @"OutOfDate": return Garletor.ProjectApi.Implementation.Xml.ValueStatus.OutOfDate;
                case @"None": return Garletor.ProjectApi.Implementation.Xml.ValueStatus.None;
                default: throw CreateUnknownConstantException(s, typeof(Garletor.ProjectApi.Implementation.Xml.ValueStatus));
            }
        }
    }
}
