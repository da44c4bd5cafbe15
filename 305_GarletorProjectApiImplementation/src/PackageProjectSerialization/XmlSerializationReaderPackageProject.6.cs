/*
 * Turns XML task elements into Task and AutomaticTask objects by walking the shared base-class
 * Reader forward. Read23_Task checks xsi:type first and hands any AutomaticTask or ManualTask
 * element to its own reader. Read23_Task and Read21_AutomaticTask then follow the same steps:
 * handle nil and type checks, make sure the five list properties exist, and read the attributes in
 * any order, each at most once. After that, an integer state counter accepts the child elements
 * only in a fixed order. Each collection item and the Result element go to another Read method,
 * which must leave the reader just past the element it consumed.
 */
#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.XmlSerialization.PackageProjectSerialization {
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    public partial class XmlSerializationReaderPackageProject : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Reads the element under the reader as an AutomaticTask and leaves the reader after its
        /// end tag. isNullable lets an xsi:nil element produce null. checkType makes the xsi:type
        /// attribute, when present, name exactly AutomaticTask. Read23_Task calls this with
        /// checkType false after it has already matched xsi:type itself.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.AutomaticTask Read21_AutomaticTask(bool isNullable, bool checkType) {
            // The xsi:type lookup happens only when checkType is set, so a false flag leaves
            // xsiType null and the type test below never runs.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // ReadNull is asked only for nullable reads. Otherwise isNull stays false and an
            // xsi:nil attribute gets no special handling here.
            if (isNullable) {
                isNull = ReadNull();
            }
            if (checkType) {
                // An element passes if it has no xsi:type, or if both the name and the namespace
                // are the same string instances held in id65_AutomaticTask and id2_Item. Any other
                // xsi:type throws, including one that names Task or ManualTask, because this
                // reader has no subtype dispatch.
                if (((xsiType == null) 
                            || (((object)xsiType.Name == (object)this.id65_AutomaticTask) 
                            && ((object)xsiType.Namespace == (object)this.id2_Item)))) {
                }
                else
                    throw CreateUnknownTypeException(xsiType);
            }
            // The nil result is returned only after the type check, so a nil element that carries
            // a mismatched xsi:type still throws rather than giving null.
            if (isNull) {
                return null;
            }
            // Every list-typed property of the new object is given an empty List if it is null. A
            // task whose element has no TaskTemplateIds, Files, OutputFiles, Reports or Parameters
            // children, or is entirely empty, then comes back with empty lists instead of nulls.
            Garletor.ProjectApi.Implementation.Xml.AutomaticTask o = new Garletor.ProjectApi.Implementation.Xml.AutomaticTask();
            if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).TaskTemplateIds == null)) {
                ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).TaskTemplateIds = new System.Collections.Generic.List<string>();
            }
            System.Collections.Generic.List<string> a_3_0 = ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).TaskTemplateIds;
            if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Files == null)) {
                ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Files = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile> a_5_0 = ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Files;
            if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).OutputFiles == null)) {
                ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).OutputFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile> a_7_0 = ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).OutputFiles;
            if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Reports == null)) {
                ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Reports = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport> a_9_0 = ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Reports;
            if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Parameters == null)) {
                ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Parameters = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter> a_11_0 = ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Parameters;
            // One flag per attribute slot stops a repeated attribute from being applied twice.
            // This method uses only slots 0, 1 and 8 through 18. When the same attribute appears a
            // second time, its flag is already set, so it falls through to the final UnknownNode
            // branch.
            bool[] paramsRead = new bool[19];
            // XML gives attributes no order, so each attribute in turn is tested against every
            // expected name.
            while (Reader.MoveToNextAttribute()) {
                // Names are compared with reference equality, not string equality. A match needs
                // LocalName to be the same string instance as the id field, and the namespace to
                // match id2_Item in the same way.
                if (((((object)(Reader.LocalName) == (object)(this.id3_Guid)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[0] == false))) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    // Setting the flag after the assignment means only the first Guid attribute
                    // counts. For an element with Guid="A" and Guid="B", the object keeps the
                    // value parsed from "A", and the second is sent to UnknownNode. A Guid that
                    // XmlConvert.ToGuid cannot parse throws a FormatException and stops the whole
                    // read.
                    paramsRead[0] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id4_ExternalId)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[1] == false))) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId = Reader.Value;
                    // ExternalId is stored as the raw attribute text, with no trimming or
                    // validation.
                    paramsRead[1] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id67_ComplexTaskTemplateId)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[8] == false))) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).ComplexTaskTemplateId = Reader.Value;
                    // ComplexTaskTemplateId is also kept as plain text. This method does not check
                    // it against TaskTemplateIds or any other data.
                    paramsRead[8] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id52_PercentComplete)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[9] == false))) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).PercentComplete = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    // XmlConvert.ToInt32 does no range check against a percentage. "150" is stored
                    // as 150 and "-5" as -5. "12.5" or "abc" throws a FormatException, and a value
                    // beyond Int32 throws an OverflowException.
                    paramsRead[9] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id13_Comment)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[10] == false))) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Comment = Reader.Value;
                    // Comment, Description and Name are copied verbatim from the attribute text.
                    paramsRead[10] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id68_Description)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[11] == false))) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Description = Reader.Value;
                    paramsRead[11] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id69_Name)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[12] == false))) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Name = Reader.Value;
                    paramsRead[12] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id51_Status)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[13] == false))) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Status = Read20_TaskStatus(Reader.Value);
                    // The status text is turned into a value by Read20_TaskStatus. Whatever that
                    // method does with a value it does not recognise happens here in the middle of
                    // the attribute loop.
                    paramsRead[13] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id70_CreatedAt)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[14] == false))) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    // CreatedAt is parsed with the base class's ToDateTime and, unlike CompletedAt
                    // and StartedAt, has no Specified flag to set.
                    paramsRead[14] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id71_PredecessorTaskGuid)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[15] == false))) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).PredecessorTaskGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    // PredecessorTaskGuid uses the same parsing as Guid, so malformed text throws
                    // here too.
                    paramsRead[15] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id72_CreatedBy)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[16] == false))) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).CreatedBy = Reader.Value;
                    // CreatedBy is taken as given, with no lookup or check.
                    paramsRead[16] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id73_CompletedAt)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[17] == false))) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).CompletedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).CompletedAtSpecified = true;
                    // Only this branch sets CompletedAtSpecified to true. When the attribute is
                    // absent, the flag keeps whatever value the new AutomaticTask started with.
                    paramsRead[17] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id74_StartedAt)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[18] == false))) {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).StartedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).StartedAtSpecified = true;
                    // StartedAtSpecified follows the same rule: it is set true only when a
                    // StartedAt attribute was read.
                    paramsRead[18] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // Namespace declarations pass silently. Any other attribute reaches the base
                    // class's UnknownNode, with the expected names for its reporting. This covers
                    // unknown names, known names in another namespace, and second copies of an
                    // attribute already read. None of these change the object.
                    UnknownNode(((object)(o)), ":Guid, :ExternalId, :ComplexTaskTemplateId, :PercentComplete, :Comment, :Description, :Name, :Status, :CreatedAt, :PredecessorTaskGuid, :CreatedBy, :CompletedAt, :StartedAt");
                }
            }
            // The attribute loop left the reader on an attribute, so it must go back to the
            // element before IsEmptyElement and ReadStartElement can apply to it.
            Reader.MoveToElement();
            // A self-closing element has no children. Skip moves past it, and the object is
            // returned with its attributes set, empty lists and no Result.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Consumes the start tag so the loop below begins at the first child.
            Reader.ReadStartElement();
            // The state counter enforces child order: 0 TaskTemplateIds, 1 Files, 2 OutputFiles, 3
            // Reports, 4 Parameters, 5 Result. Any element met once the state has passed 5 is
            // unknown.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations0 = 0;
            // The loop counter and the reader count are snapshotted so that CheckReaderCount can
            // tell whether each pass moved the reader forward.
            int readerCount0 = ReaderCount;
            // The loop ends at this element's end tag, or at the end of input if the document is
            // cut short.
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // A case that matches consumes the element and leaves state unchanged. A case
                    // that does not match only raises state and breaks, so the next pass tests the
                    // same element against the next case. For example, if Reports comes first,
                    // passes at states 0, 1 and 2 each move on, and state 3 reads it.
                    switch (state) {
                        case 0:
                            // Case 0 accepts only the TaskTemplateIds wrapper. It breaks after
                            // reading it without raising state, so a second TaskTemplateIds
                            // wrapper appends to the same list.
                            if (((object)(Reader.LocalName) == (object)(this.id79_TaskTemplateIds)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // A wrapper marked xsi:nil is consumed by ReadNull and leaves the
                                // list as it is, already created empty above, instead of setting
                                // it to null.
                                if (ReadNull()) {
                                    break;
                                }
                                // The list is checked again because the property may have been
                                // cleared between the first setup and this point.
                                if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).TaskTemplateIds == null)) {
                                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).TaskTemplateIds = new System.Collections.Generic.List<string>();
                                }
                                System.Collections.Generic.List<string> a_3_0_0 = ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).TaskTemplateIds;
                                // An empty wrapper such as <TaskTemplateIds/> adds nothing. Skip
                                // steps past it, and the early break avoids a ReadStartElement on
                                // an element that has no end tag.
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations1 = 0;
                                int readerCount1 = ReaderCount;
                                // The inner loop has the same end conditions as the outer one and
                                // runs until the wrapper's end tag.
                                while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id80_TaskTemplateId)) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            // ReadElementString returns the text of one
                                            // TaskTemplateId and moves past it. An item holding
                                            // child elements makes it throw instead.
                                            a_3_0_0.Add(Reader.ReadElementString());
                                        }
                                        else {
                                            // Any other element inside the wrapper is passed to
                                            // UnknownNode, which advances past it without adding
                                            // anything to the list.
                                            UnknownNode(null, ":TaskTemplateId");
                                        }
                                    }
                                    else {
                                        // Non-element nodes inside the wrapper, such as stray
                                        // text, are also sent to UnknownNode so the loop keeps
                                        // moving.
                                        UnknownNode(null, ":TaskTemplateId");
                                    }
                                    Reader.MoveToContent();
                                    // Called after every pass so the base class can detect a pass
                                    // that left the reader in the same place.
                                    CheckReaderCount(ref whileIterations1, ref readerCount1);
                                }
                                // Consumes the wrapper's end tag so the outer loop resumes at the
                                // next sibling.
                                ReadEndElement();
                                break;
                            }
                            // No match in state 0 means TaskTemplateIds is absent or already
                            // finished. The element stays unread for case 1 to test on the next
                            // pass.
                            state = 1;
                            break;
                        case 1:
                            // The Files wrapper follows the same pattern as TaskTemplateIds. Its
                            // item elements are named TaskFile and are read as objects, not as
                            // strings.
                            if (((object)(Reader.LocalName) == (object)(this.id54_Files)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                if (ReadNull()) {
                                    break;
                                }
                                if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Files == null)) {
                                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Files = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile> a_5_0_0 = ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Files;
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations2 = 0;
                                int readerCount2 = ReaderCount;
                                while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id81_TaskFile)) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            if ((a_5_0_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Each TaskFile is read as a non-nullable element
                                                // with its xsi:type checked. Read17_TaskFile must
                                                // consume the whole item, or the reader position
                                                // check below sees no progress.
                                                a_5_0_0.Add(Read17_TaskFile(false, true));
                                            }
                                        }
                                        else {
                                            // Elements other than TaskFile inside Files are handed
                                            // to UnknownNode and are left out of the list.
                                            UnknownNode(null, ":TaskFile");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":TaskFile");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations2, ref readerCount2);
                                }
                                // Closes the Files wrapper. The following break keeps state at 1,
                                // so a repeated Files wrapper adds to the same list.
                                ReadEndElement();
                                break;
                            }
                            // With no Files match, control moves to the OutputFiles test for the
                            // same element.
                            state = 2;
                            break;
                        case 2:
                            // The OutputFiles wrapper accepts only OutputFile items, read by
                            // Read18_OutputFile.
                            if (((object)(Reader.LocalName) == (object)(this.id82_OutputFiles)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                if (ReadNull()) {
                                    break;
                                }
                                if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).OutputFiles == null)) {
                                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).OutputFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile> a_7_0_0 = ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).OutputFiles;
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations3 = 0;
                                int readerCount3 = ReaderCount;
                                while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id83_OutputFile)) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            if ((a_7_0_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Items are appended in document order, so the list
                                                // keeps the XML order.
                                                a_7_0_0.Add(Read18_OutputFile(false, true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":OutputFile");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":OutputFile");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations3, ref readerCount3);
                                }
                                // Closes the OutputFiles wrapper and keeps state at 2 for any
                                // repeated wrapper.
                                ReadEndElement();
                                break;
                            }
                            // The state moves on to Reports without consuming anything.
                            state = 3;
                            break;
                        case 3:
                            // The Reports wrapper's items are elements named Report, not
                            // TaskReport, although they are read into TaskReport objects.
                            if (((object)(Reader.LocalName) == (object)(this.id84_Reports)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                if (ReadNull()) {
                                    break;
                                }
                                if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Reports == null)) {
                                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Reports = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport> a_9_0_0 = ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Reports;
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations4 = 0;
                                int readerCount4 = ReaderCount;
                                while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id85_Report)) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            if ((a_9_0_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Read12_TaskReport is called with nullable false
                                                // and type checking on, the same flags as the other
                                                // collection item readers.
                                                a_9_0_0.Add(Read12_TaskReport(false, true));
                                            }
                                        }
                                        else {
                                            // An element named TaskReport inside Reports does not
                                            // match the Report name and goes to UnknownNode.
                                            UnknownNode(null, ":Report");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":Report");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations4, ref readerCount4);
                                }
                                // Closes the Reports wrapper. The state stays at 3.
                                ReadEndElement();
                                break;
                            }
                            // The state moves on to Parameters.
                            state = 4;
                            break;
                        case 4:
                            // The Parameters wrapper holds TaskParameter items, read by
                            // Read19_TaskParameter.
                            if (((object)(Reader.LocalName) == (object)(this.id86_Parameters)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                if (ReadNull()) {
                                    break;
                                }
                                if ((((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Parameters == null)) {
                                    ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Parameters = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter> a_11_0_0 = ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Parameters;
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations5 = 0;
                                int readerCount5 = ReaderCount;
                                while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id87_TaskParameter)) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            if ((a_11_0_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Each parameter is appended in the order it appears
                                                // in the XML.
                                                a_11_0_0.Add(Read19_TaskParameter(false, true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":TaskParameter");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":TaskParameter");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations5, ref readerCount5);
                                }
                                // Closes the Parameters wrapper. The state stays at 4.
                                ReadEndElement();
                                break;
                            }
                            // The state moves on to the single Result slot.
                            state = 5;
                            break;
                        case 5:
                            // Result is a single element, not a list, and has no wrapper.
                            // Read15_ExecutionResult reads it as non-nullable with its xsi:type
                            // checked.
                            if (((object)(Reader.LocalName) == (object)(this.id56_Result)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                ((Garletor.ProjectApi.Implementation.Xml.Task)(o)).Result = Read15_ExecutionResult(false, true);
                            }
                            // The state becomes 6 whether or not Result matched. A second Result
                            // therefore reaches the default case and is reported as unknown
                            // instead of overwriting the first.
                            state = 6;
                            break;
                        default:
                            // Once past state 5, every remaining child element goes to UnknownNode
                            // with the task as context. An element out of order also ends up here:
                            // Files after Reports moves state through 4 and 5 to 6 and is then
                            // treated as unknown.
                            UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    // Text, comments and other non-element nodes directly inside the task are
                    // passed to UnknownNode so the loop still advances.
                    UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                // This progress check on the outer loop covers passes that consumed nothing and
                // only changed state. Each such pass raises state, so it can happen at most six
                // times in a row.
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the task's end tag. The caller's reader then sits on whatever follows the
            // task.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a task element whose declared type is Task. It is the entry point for polymorphic
        /// tasks: an xsi:type naming ManualTask or AutomaticTask sends the element to that
        /// subtype's reader. Otherwise the element is read as a plain Task with the same attributes
        /// and child layout as Read21_AutomaticTask.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.Task Read23_Task(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            // With checkType false, xsiType is null, the block is skipped, and no subtype dispatch
            // takes place even if the element carries an xsi:type.
            if (checkType) {
                // An absent xsi:type or one naming Task itself, in the same namespace instance as
                // id2_Item, continues with the plain Task reading below.
                if (((xsiType == null) 
                            || (((object)xsiType.Name == (object)this.id120_Task) 
                            && ((object)xsiType.Namespace == (object)this.id2_Item)))) {
                }
                else {
                    // Subtypes are matched before the nil check. A ManualTask element returns that
                    // reader's result as a Task, and that result is never touched by the code
                    // below.
                    if ((((object)xsiType.Name == (object)this.id66_ManualTask) 
                                && ((object)xsiType.Namespace == (object)this.id2_Item))) {
                        // checkType is passed as false because the xsi:type has just been matched
                        // here. isNullable is passed through unchanged.
                        return Read22_ManualTask(isNullable, false);
                    }
                    if ((((object)xsiType.Name == (object)this.id65_AutomaticTask) 
                                && ((object)xsiType.Namespace == (object)this.id2_Item))) {
                        // AutomaticTask is sent to Read21_AutomaticTask in the same way, so one
                        // call site can return either subtype.
                        return Read21_AutomaticTask(isNullable, false);
                    }
                    // Any other xsi:type, including a known name in a different namespace, throws
                    // rather than being read as a base Task.
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            // Only plain Task elements reach this nil check, because subtype elements have already
            // returned.
            if (isNull) {
                return null;
            }
            // A base Task instance is created. Subtype-only data never applies on this path.
            Garletor.ProjectApi.Implementation.Xml.Task o = new Garletor.ProjectApi.Implementation.Xml.Task();
            // As in the AutomaticTask reader, all five lists start out non-null, so a task with no
            // collection children still exposes empty lists.
            if ((o.TaskTemplateIds == null)) {
                o.TaskTemplateIds = new System.Collections.Generic.List<string>();
            }
            System.Collections.Generic.List<string> a_3_0 = o.TaskTemplateIds;
            if ((o.Files == null)) {
                o.Files = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile> a_5_0 = o.Files;
            if ((o.OutputFiles == null)) {
                o.OutputFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile> a_7_0 = o.OutputFiles;
            if ((o.Reports == null)) {
                o.Reports = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport> a_9_0 = o.Reports;
            if ((o.Parameters == null)) {
                o.Parameters = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter> a_11_0 = o.Parameters;
            // The slot layout matches Read21_AutomaticTask. Slot 0 is Guid, slot 1 is ExternalId,
            // and slots 8 through 18 are the Task attributes in the order tested below.
            bool[] paramsRead = new bool[19];
            while (Reader.MoveToNextAttribute()) {
                if (((((object)(Reader.LocalName) == (object)(this.id3_Guid)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[0] == false))) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id4_ExternalId)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[1] == false))) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id67_ComplexTaskTemplateId)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[8] == false))) {
                    // Stored as text, and only when its flag at slot 8 is still clear.
                    o.ComplexTaskTemplateId = Reader.Value;
                    paramsRead[8] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id52_PercentComplete)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[9] == false))) {
                    // Same conversion as in the AutomaticTask reader: "75" gives 75, and
                    // out-of-range values such as "200" are kept, not clamped.
                    o.PercentComplete = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[9] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id13_Comment)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[10] == false))) {
                    o.Comment = Reader.Value;
                    paramsRead[10] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id68_Description)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[11] == false))) {
                    o.Description = Reader.Value;
                    paramsRead[11] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id69_Name)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[12] == false))) {
                    o.Name = Reader.Value;
                    paramsRead[12] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id51_Status)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[13] == false))) {
                    // Status goes through the same Read20_TaskStatus conversion as in the
                    // AutomaticTask reader.
                    o.Status = Read20_TaskStatus(Reader.Value);
                    paramsRead[13] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id70_CreatedAt)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[14] == false))) {
                    // CreatedAt comes from the base-class ToDateTime, so its format rules are set
                    // by that method, not by this one.
                    o.CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    paramsRead[14] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id71_PredecessorTaskGuid)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[15] == false))) {
                    o.PredecessorTaskGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[15] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id72_CreatedBy)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[16] == false))) {
                    o.CreatedBy = Reader.Value;
                    paramsRead[16] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id73_CompletedAt)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[17] == false))) {
                    o.CompletedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    // The Specified flag is set only together with the value, so code reading
                    // CompletedAt can use the flag to tell a parsed date from an untouched field.
                    o.CompletedAtSpecified = true;
                    paramsRead[17] = true;
                }
                else if (((((object)(Reader.LocalName) == (object)(this.id74_StartedAt)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) 
                            && (paramsRead[18] == false))) {
                    o.StartedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    // StartedAtSpecified follows the same pairing as CompletedAtSpecified.
                    o.StartedAtSpecified = true;
                    paramsRead[18] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    // The expected list passed to UnknownNode matches the AutomaticTask reader's,
                    // because both read the same thirteen attributes.
                    UnknownNode(((object)(o)), ":Guid, :ExternalId, :ComplexTaskTemplateId, :PercentComplete, :Comment, :Description, :Name, :Status, :CreatedAt, :PredecessorTaskGuid, :CreatedBy, :CompletedAt, :StartedAt");
                }
            }
            // The reader returns from the last attribute to the task element before its emptiness
            // is checked.
            Reader.MoveToElement();
            // A self-closing Task returns at once with empty lists and Result not set.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            // This is the same six-step ordering as in the AutomaticTask reader. Its counters are
            // numbered 6 through 11, so each loop keeps its own snapshot.
            int state = 0;
            Reader.MoveToContent();
            int whileIterations6 = 0;
            int readerCount6 = ReaderCount;
            while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        case 0:
                            // TaskTemplateIds may appear several times in a row, and all its items
                            // collect into one list.
                            if (((object)(Reader.LocalName) == (object)(this.id79_TaskTemplateIds)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                if (ReadNull()) {
                                    break;
                                }
                                if ((o.TaskTemplateIds == null)) {
                                    o.TaskTemplateIds = new System.Collections.Generic.List<string>();
                                }
                                System.Collections.Generic.List<string> a_3_0_0 = o.TaskTemplateIds;
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations7 = 0;
                                int readerCount7 = ReaderCount;
                                while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id80_TaskTemplateId)) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            // Each TaskTemplateId contributes its text content as
                                            // one string, in document order.
                                            a_3_0_0.Add(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, ":TaskTemplateId");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":TaskTemplateId");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations7, ref readerCount7);
                                }
                                ReadEndElement();
                                break;
                            }
                            // When state 0 does not match, the element is left for the Files test
                            // on the next pass.
                            state = 1;
                            break;
                        case 1:
                            if (((object)(Reader.LocalName) == (object)(this.id54_Files)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                if (ReadNull()) {
                                    break;
                                }
                                if ((o.Files == null)) {
                                    o.Files = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile> a_5_0_0 = o.Files;
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations8 = 0;
                                int readerCount8 = ReaderCount;
                                while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id81_TaskFile)) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            if ((a_5_0_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // TaskFile items are read by the same
                                                // Read17_TaskFile call used for AutomaticTask.
                                                a_5_0_0.Add(Read17_TaskFile(false, true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":TaskFile");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":TaskFile");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations8, ref readerCount8);
                                }
                                ReadEndElement();
                                break;
                            }
                            state = 2;
                            break;
                        case 2:
                            if (((object)(Reader.LocalName) == (object)(this.id82_OutputFiles)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                if (ReadNull()) {
                                    break;
                                }
                                if ((o.OutputFiles == null)) {
                                    o.OutputFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile> a_7_0_0 = o.OutputFiles;
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations9 = 0;
                                int readerCount9 = ReaderCount;
                                while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id83_OutputFile)) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            if ((a_7_0_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // OutputFile items are read by Read18_OutputFile and
                                                // appended in order.
                                                a_7_0_0.Add(Read18_OutputFile(false, true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":OutputFile");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":OutputFile");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations9, ref readerCount9);
                                }
                                ReadEndElement();
                                break;
                            }
                            state = 3;
                            break;
                        case 3:
                            if (((object)(Reader.LocalName) == (object)(this.id84_Reports)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                if (ReadNull()) {
                                    break;
                                }
                                if ((o.Reports == null)) {
                                    o.Reports = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport> a_9_0_0 = o.Reports;
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations10 = 0;
                                int readerCount10 = ReaderCount;
                                while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id85_Report)) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            if ((a_9_0_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Report elements become TaskReport objects through
                                                // Read12_TaskReport.
                                                a_9_0_0.Add(Read12_TaskReport(false, true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":Report");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":Report");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations10, ref readerCount10);
                                }
                                ReadEndElement();
                                break;
                            }
                            state = 4;
                            break;
                        case 4:
                            if (((object)(Reader.LocalName) == (object)(this.id86_Parameters)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                if (ReadNull()) {
                                    break;
                                }
                                if ((o.Parameters == null)) {
                                    o.Parameters = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>();
                                }
                                System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter> a_11_0_0 = o.Parameters;
                                if (Reader.IsEmptyElement) {
                                    Reader.Skip();
                                    break;
                                }
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations11 = 0;
                                int readerCount11 = ReaderCount;
                                while ((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None)) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id87_TaskParameter)) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            if ((a_11_0_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // TaskParameter items are read by
                                                // Read19_TaskParameter and appended in order.
                                                a_11_0_0.Add(Read19_TaskParameter(false, true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":TaskParameter");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":TaskParameter");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations11, ref readerCount11);
                                }
                                ReadEndElement();
                                break;
                            }
                            state = 5;
                            break;
                        case 5:
                            if (((object)(Reader.LocalName) == (object)(this.id56_Result)) 
                                        && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // At most one Result is read, because state 5 is left right after
                                // this test.
                                o.Result = Read15_ExecutionResult(false, true);
                            }
                            // State 6 means every ordered slot has been used or passed. From now
                            // on only the default case runs.
                            state = 6;
                            break;
                        default:
                            // Elements that are late, duplicated or unexpected go to UnknownNode
                            // with the task as context and do not change it.
                            UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    UnknownNode(((object)(o)), null);
                }
                Reader.MoveToContent();
                // The base class checks that each outer pass moved the reader, so a child reader
                // that failed to consume its element does not spin here forever.
                CheckReaderCount(ref whileIterations6, ref readerCount6);
            }
            // Consumes the Task end tag before the object is returned, leaving the reader on the
            // next sibling.
            ReadEndElement();
            return o;
        }
    }
}

#pragma warning restore 1591
