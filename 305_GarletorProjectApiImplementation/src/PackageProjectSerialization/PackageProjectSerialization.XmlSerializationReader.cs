/*
 * Reads the package project's XML into ManualTask and TaskParameter objects, as part of a reader
 * class built on System.Xml.Serialization.XmlSerializationReader. Each method runs the same
 * sequence: it checks an optional xsi:type and xsi:nil, copies attributes in any order into scalar
 * properties, and then walks child elements through a small integer state machine that accepts
 * them only in a fixed sequence. Both methods work on the inherited Reader cursor. They expect it
 * to sit on the start tag of their element and leave it just past that element. List items and
 * nested values are handed to sibling Read methods such as Read17_TaskFile, Read12_TaskReport and
 * Read1_Object. Names are matched by reference against the class's idNN string fields.
 */
namespace Garletor.ProjectApi.Implementation.XmlSerialization.PackageProjectSerialization {
    
    
    public partial class XmlSerializationReaderPackageProject : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Builds one ManualTask from the current element. When isNullable is true, an
        /// xsi:nil="true" element yields null. When checkType is true, an xsi:type attribute is
        /// checked against the expected type name and namespace. The nil return comes after the
        /// type check, so a nil element with a foreign xsi:type still throws.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ManualTask Read22_ManualTask(bool isNullable, bool checkType) {
            // GetXsiType is only consulted when checkType is set; otherwise xsiType stays null and
            // the validation block below does nothing.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // ReadNull looks for xsi:nil on the current element. The result is only acted on after
            // the type check.
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)xsiType != null)) {
                // An xsi:type whose local name or namespace differs from the ManualTask entry
                // aborts deserialization with CreateUnknownTypeException. An element with no
                // xsi:type at all is accepted as a ManualTask.
                if((object)((object)xsiType.Name) != (object)id66_ManualTask) throw CreateUnknownTypeException(xsiType);
                if(!object.ReferenceEquals(xsiType.Namespace, id2_Item)) throw CreateUnknownTypeException(xsiType);
            }
            }
            // Returning null here means no object is created and no attributes or children are
            // read by this method.
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.ManualTask o = new Garletor.ProjectApi.Implementation.Xml.ManualTask();
            // Every collection property is filled with an empty list before parsing, so a task
            // whose XML omits TaskTemplateIds, Files, OutputFiles, Reports or Parameters still
            // ends up with empty, non-null lists. The child-element loop below appends to these
            // same instances.
            if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).TaskTemplateIds == null)) {
                ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).TaskTemplateIds = new System.Collections.Generic.List<string>();
            }
            if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Files == null)) {
                ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Files = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile>();
            }
            if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).OutputFiles == null)) {
                ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).OutputFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile>();
            }
            if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Reports == null)) {
                ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Reports = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport>();
            }
            if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Parameters == null)) {
                ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Parameters = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>();
            }
            // Each flag marks one attribute as already taken. A second occurrence of the same
            // attribute name fails its own branch because the flag is set, matches no other
            // branch, and so ends in UnknownNode instead of overwriting the first value.
            bool[] paramsRead = new bool[23];
            while (Reader.MoveToNextAttribute()) {
                // The comparisons use reference equality on strings. A name matches only when the
                // reader hands back the very same string instance stored in the id field, as
                // happens when both come from the reader's name table; equal text in a separate
                // string instance would not match.
                if (!paramsRead[0] && ((object)Reader.LocalName == (object)id3_Guid) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id4_ExternalId) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[8] && ((object)Reader.LocalName == (object)id67_ComplexTaskTemplateId) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).ComplexTaskTemplateId = Reader.Value;
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && ((object)Reader.LocalName == (object)id52_PercentComplete) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).PercentComplete = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[9] = true;
                }
                else if (!paramsRead[10] && ((object)Reader.LocalName == (object)id13_Comment) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Comment = Reader.Value;
                    paramsRead[10] = true;
                }
                else if (!paramsRead[11] && ((object)Reader.LocalName == (object)id68_Description) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Description = Reader.Value;
                    paramsRead[11] = true;
                }
                else if (!paramsRead[12] && ((object)Reader.LocalName == (object)id69_Name) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Name = Reader.Value;
                    paramsRead[12] = true;
                }
                else if (!paramsRead[13] && ((object)Reader.LocalName == (object)id51_Status) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Status = Read20_TaskStatus(Reader.Value);
                    paramsRead[13] = true;
                }
                else if (!paramsRead[14] && ((object)Reader.LocalName == (object)id70_CreatedAt) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    paramsRead[14] = true;
                }
                else if (!paramsRead[15] && ((object)Reader.LocalName == (object)id71_PredecessorTaskGuid) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).PredecessorTaskGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[15] = true;
                }
                else if (!paramsRead[16] && ((object)Reader.LocalName == (object)id72_CreatedBy) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).CreatedBy = Reader.Value;
                    paramsRead[16] = true;
                }
                else if (!paramsRead[17] && ((object)Reader.LocalName == (object)id73_CompletedAt) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).CompletedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).CompletedAtSpecified = true;
                    paramsRead[17] = true;
                }
                else if (!paramsRead[18] && ((object)Reader.LocalName == (object)id74_StartedAt) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).StartedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).StartedAtSpecified = true;
                    paramsRead[18] = true;
                }
                else if (!paramsRead[19] && ((object)Reader.LocalName == (object)id75_AssignedBy) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    // AssignedBy, AssignedTo, AssignedAt and DueDate are assigned on the
                    // ManualTask itself without a base-type cast, unlike the fields above.
                    o.AssignedBy = Reader.Value;
                    paramsRead[19] = true;
                }
                else if (!paramsRead[20] && ((object)Reader.LocalName == (object)id76_AssignedTo) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    o.AssignedTo = Reader.Value;
                    paramsRead[20] = true;
                }
                else if (!paramsRead[21] && ((object)Reader.LocalName == (object)id77_AssignedAt) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    o.AssignedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    o.AssignedAtSpecified = true;
                    paramsRead[21] = true;
                }
                else if (!paramsRead[22] && ((object)Reader.LocalName == (object)id78_DueDate) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    o.DueDate = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    o.DueDateSpecified = true;
                    paramsRead[22] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // The string passed to UnknownNode lists the attribute names this element
                    // accepts, for use in the unknown-node report.
                    UnknownNode(((object)o), @":Guid, :ExternalId, :ComplexTaskTemplateId, :PercentComplete, :Comment, :Description, :Name, :Status, :CreatedAt, :PredecessorTaskGuid, :CreatedBy, :CompletedAt, :StartedAt, :AssignedBy, :AssignedTo, :AssignedAt, :DueDate");
                }
            }
            // After MoveToNextAttribute runs out, the reader is still positioned on the last
            // attribute. MoveToElement returns it to the element so that IsEmptyElement and
            // ReadStartElement apply to the element itself.
            Reader.MoveToElement();
            // A self-closing element has no children. Skip consumes it, and the task is returned
            // with its attribute values and the empty lists created above.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // This consumes the start tag so the loop below sees the first child. ReadEndElement
            // at the end consumes the matching end tag.
            Reader.ReadStartElement();
            // The state holds the position in the required child order: 0 is TaskTemplateIds, 1
            // Files, 2 OutputFiles, 3 Reports, 4 Parameters, 5 Result, and 6 means anything
            // further is rejected. A child that does not match the current state bumps the state
            // without being consumed, so the same node is tried again on the next pass.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations = 0;
            // The snapshot of ReaderCount and the iteration counter are handed to CheckReaderCount
            // on every pass, which watches for a loop that keeps running without the reader
            // moving. Several passes over one node are expected here, because unmatched children
            // only advance the state.
            int readerCount = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Worked trace for children given as Files then TaskTemplateIds: Files moves
                    // the state from 0 to 1 and is read. TaskTemplateIds then fails in states 1
                    // through 5, one pass each, and reaches the default branch at state 6, so
                    // out-of-order children are dropped rather than read.
                    switch (state) {
                        case 0:
                            // The state stays 0 after a match, so several TaskTemplateIds wrappers
                            // in a row all append to the same list.
                            if (((object)Reader.LocalName == (object)id79_TaskTemplateIds) 
                                        && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                // When the wrapper carries xsi:nil="true", ReadNull consumes it
                                // and the list keeps whatever it already held, which is empty
                                // unless an earlier wrapper filled it.
                                if (!ReadNull()) {
                                    if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).TaskTemplateIds == null)) {
                                        ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).TaskTemplateIds = new System.Collections.Generic.List<string>();
                                    }
                                    System.Collections.Generic.List<string> taskTemplateIds = ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).TaskTemplateIds;
                                    // An empty wrapper such as <TaskTemplateIds/> is consumed
                                    // without adding anything.
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations_3 = 0;
                                        int readerCount_3 = ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((object)Reader.LocalName == (object)id80_TaskTemplateId) 
                                                            && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                                    // ReadElementString returns the text content and
                                                    // moves past the element. Ids are appended in
                                                    // document order, and duplicates are kept.
                                                    taskTemplateIds.Add(Reader.ReadElementString());
                                                }
                                                else {
                                                    // Elements other than TaskTemplateId inside the
                                                    // wrapper are reported and passed over, so they do
                                                    // not stop the remaining ids from being read.
                                                    UnknownNode(null, @":TaskTemplateId");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":TaskTemplateId");
                                            }
                                            Reader.MoveToContent();
                                            // The inner loop keeps its own counters, separate from
                                            // those of the outer loop.
                                            CheckReaderCount(ref whileIterations_3, ref readerCount_3);
                                        }
                                        // This consumes the wrapper's end tag so the outer loop
                                        // resumes at the next sibling.
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // The element is left unconsumed so that the Files case examines
                                // it on the next pass.
                                state = 1;
                            }
                            break;
                        case 1:
                            // Files follows the same wrapper-and-items pattern as TaskTemplateIds,
                            // except that each TaskFile child is a full object parsed by
                            // Read17_TaskFile.
                            if (((object)Reader.LocalName == (object)id54_Files) 
                                        && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                if (!ReadNull()) {
                                    if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Files == null)) {
                                        ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Files = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile>();
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile> files = ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Files;
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations_4 = 0;
                                        int readerCount_4 = ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((object)Reader.LocalName == (object)id81_TaskFile) 
                                                            && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                                    if ((files == null)) {
                                                        Reader.Skip();
                                                    } else
                                                        files.Add(Read17_TaskFile(false, true));
                                                }
                                                else {
                                                    UnknownNode(null, @":TaskFile");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":TaskFile");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations_4, ref readerCount_4);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // A child that is not Files moves on to the OutputFiles check
                                // without being read.
                                state = 2;
                            }
                            break;
                        case 2:
                            // OutputFiles repeats the pattern, with OutputFile children parsed by
                            // Read18_OutputFile.
                            if (((object)Reader.LocalName == (object)id82_OutputFiles) 
                                        && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                if (!ReadNull()) {
                                    if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).OutputFiles == null)) {
                                        ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).OutputFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile>();
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile> outputFiles = ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).OutputFiles;
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations_5 = 0;
                                        int readerCount_5 = ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((object)Reader.LocalName == (object)id83_OutputFile) 
                                                            && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                                    if ((outputFiles == null)) {
                                                        Reader.Skip();
                                                    } else
                                                        outputFiles.Add(Read18_OutputFile(false, true));
                                                }
                                                else {
                                                    UnknownNode(null, @":OutputFile");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":OutputFile");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations_5, ref readerCount_5);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state = 3;
                            }
                            break;
                        case 3:
                            // Reports repeats the pattern. Note that the item element name is
                            // Report while the parser is Read12_TaskReport.
                            if (((object)Reader.LocalName == (object)id84_Reports) 
                                        && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                if (!ReadNull()) {
                                    if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Reports == null)) {
                                        ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Reports = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport>();
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport> reports = ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Reports;
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations_6 = 0;
                                        int readerCount_6 = ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((object)Reader.LocalName == (object)id85_Report) 
                                                            && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                                    if ((reports == null)) {
                                                        Reader.Skip();
                                                    } else
                                                        reports.Add(Read12_TaskReport(false, true));
                                                }
                                                else {
                                                    UnknownNode(null, @":Report");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":Report");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations_6, ref readerCount_6);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state = 4;
                            }
                            break;
                        case 4:
                            // Parameters repeats the pattern, with TaskParameter children parsed
                            // by Read19_TaskParameter, which is defined below.
                            if (((object)Reader.LocalName == (object)id86_Parameters) 
                                        && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                if (!ReadNull()) {
                                    if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Parameters == null)) {
                                        ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Parameters = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>();
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter> parameters = ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Parameters;
                                    if (Reader.IsEmptyElement) {
                                        Reader.Skip();
                                    }
                                    else {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations_7 = 0;
                                        int readerCount_7 = ReaderCount;
                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((object)Reader.LocalName == (object)id87_TaskParameter) 
                                                            && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                                    if ((parameters == null)) {
                                                        Reader.Skip();
                                                    } else
                                                        parameters.Add(Read19_TaskParameter(false, true));
                                                }
                                                else {
                                                    UnknownNode(null, @":TaskParameter");
                                                }
                                            }
                                            else {
                                                UnknownNode(null, @":TaskParameter");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations_7, ref readerCount_7);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state = 5;
                            }
                            break;
                        case 5:
                            // Result is a single object rather than a list, read by
                            // Read15_ExecutionResult directly into the Task property.
                            if (((object)Reader.LocalName == (object)id56_Result) 
                                        && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Result = Read15_ExecutionResult(false, true);
                            }
                            // The state moves to 6 whether or not the element was Result. Only one
                            // element after Parameters gets this chance; if it was not Result, it
                            // is reported on the next pass by the default branch.
                            state = 6;
                            break;
                        default:
                            // Once the state reaches 6, every further child element is reported as
                            // unknown and skipped, including a second Result.
                            UnknownNode(((object)o), null);
                            break;
                    }
                }
                else {
                    // MoveToContent has already passed over whitespace, comments and processing
                    // instructions, so what reaches this point is content such as text directly
                    // inside the task element.
                    UnknownNode(((object)o), null);
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // This consumes the task's end tag, leaving the caller positioned on the next sibling.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Builds one TaskParameter from the current element. It uses the same xsi:type and xsi:nil
        /// steps as Read22_ManualTask, then reads a Name attribute and at most one Value child
        /// holding an arbitrary object.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.TaskParameter Read19_TaskParameter(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)xsiType != null)) {
                // A foreign xsi:type throws here, before any part of the parameter is read.
                if((object)((object)xsiType.Name) != (object)id87_TaskParameter) throw CreateUnknownTypeException(xsiType);
                if(!object.ReferenceEquals(xsiType.Namespace, id2_Item)) throw CreateUnknownTypeException(xsiType);
            }
            }
            // A nil parameter returns null, and the caller's list receives that null entry through
            // Add.
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.TaskParameter o = new Garletor.ProjectApi.Implementation.Xml.TaskParameter();
            // The flag at index 1 marks Name as read, so a repeated Name attribute is reported
            // rather than overwriting the first.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[1] && ((object)Reader.LocalName == (object)id69_Name) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    o.Name = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // Any attribute other than Name and namespace declarations is reported. Name
                    // has no default, so it remains as the constructor set it when absent.
                    UnknownNode(((object)o), @":Name");
                }
            }
            // This returns from the attributes to the element, as in Read22_ManualTask, before
            // checking for emptiness.
            Reader.MoveToElement();
            // A self-closing parameter such as <TaskParameter Name="x"/> is returned with only its
            // Name and no Value assigned.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // Only two states exist: 0 waits for the first child element, and 1 rejects every
            // later one.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations_0 = 0;
            int readerCount_0 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Only the first child element is considered. If it is not Value, the state
                    // becomes 1 without the element being consumed, and the next pass reports that
                    // element through the else branch.
                    if (state == 0) {
                        if (((object)Reader.LocalName == (object)id88_Value) 
                                    && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                            // Read1_Object is asked to check xsi:type, so the object type of the
                            // value comes from the XML rather than from the Value property.
                            o.Value = Read1_Object(false, true);
                        }
                        // The state moves to 1 after the first child either way, so at most one
                        // Value is ever assigned.
                        state = 1;
                    }
                    else {
                        // Any second child element, including a repeated Value, is reported as
                        // unknown and skipped.
                        UnknownNode(((object)o), null);
                    }
                }
                else {
                    UnknownNode(((object)o), null);
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations_0, ref readerCount_0);
            }
            // This consumes the parameter's end tag so the enclosing Parameters loop continues at
            // the next sibling.
            ReadEndElement();
            return o;
        }
    }
}
