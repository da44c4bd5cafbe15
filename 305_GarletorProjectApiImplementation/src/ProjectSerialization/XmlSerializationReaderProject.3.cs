/*
 * Turns XML elements into Task and AutomaticTask objects by walking one XmlReader through the
 * helpers of the XmlSerializationReader base class. Read23_Task checks the xsi:type attribute
 * first. It either reads a plain Task itself or hands the element to Read22_ManualTask or
 * Read21_AutomaticTask. Both readers shown here then make two passes: they loop over the start
 * tag's attributes to fill scalar properties, then step through child elements with a state
 * counter that expects TaskTemplateIds, Files, OutputFiles, Reports, Parameters and Result in that
 * order. Each list entry goes to its own Read method. Every name test compares string references
 * against the id fields, and anything that does not match goes to UnknownNode.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace Garletor.ProjectApi.Implementation.XmlSerialization.ProjectSerialization
{
    /// <summary>
    /// Reader, ReaderCount, ReadNull, GetXsiType, UnknownNode and CheckReaderCount come from the
    /// base class, so every method here shares one reader position. Each Read method starts with
    /// the reader on the start tag of its element. It leaves the reader just past that element,
    /// through Skip, ReadNull or the final ReadEndElement.
    /// </summary>
    public class XmlSerializationReaderProject : System.Xml.Serialization.XmlSerializationReader
    {
        /// <summary>
        /// These name fields are compared with reference equality, (object)a == (object)b, not
        /// string equality. Each one must therefore hold the same string instance the reader
        /// returns for that name. An equal but separate string would never match, and the node
        /// would be reported as unknown.
        /// </summary>
        string id46_Files;
        string id67_StartedAt;
        string id75_OutputFiles;
        /// <summary>
        /// Used only by Read23_Task, as the xsi:type name that makes it build a plain Task itself
        /// rather than dispatch to a subclass reader.
        /// </summary>
        string id112_Task;
        /// <summary>
        /// Serves twice: Read21_AutomaticTask accepts this xsi:type name, and Read23_Task uses it
        /// to choose Read21_AutomaticTask over building a plain Task.
        /// </summary>
        string id58_AutomaticTask;
        string id72_TaskTemplateIds;
        string id62_Name;
        string id80_TaskParameter;
        string id76_OutputFile;
        string id74_TaskFile;
        string id78_Report;
        string id60_ComplexTaskTemplateId;
        string id63_CreatedAt;
        string id48_Result;
        string id4_ExternalId;
        string id64_PredecessorTaskGuid;
        string id3_Guid;
        string id79_Parameters;
        string id40_Comment;
        string id42_Status;
        /// <summary>
        /// Every element, attribute and xsi:type match in both methods also requires the namespace
        /// to be this same instance. A node whose local name matches but whose namespace does not
        /// is handled as unknown.
        /// </summary>
        string id2_Item;
        string id43_PercentComplete;
        string id73_TaskTemplateId;
        string id61_Description;
        string id65_CreatedBy;
        /// <summary>
        /// Only Read23_Task tests this name; a match sends the element to Read22_ManualTask with
        /// type checking already done.
        /// </summary>
        string id59_ManualTask;
        string id66_CompletedAt;
        string id77_Reports;
        /// <summary>
        /// Reads one AutomaticTask element. isNullable lets an xsi:nil element yield null, and
        /// checkType makes the method verify xsi:type first. Read23_Task passes false for checkType
        /// because it has already matched the type. The attribute and child handling below is
        /// identical to Read23_Task's, so only members reachable through the Task and GenericItem
        /// casts are filled.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.AutomaticTask Read21_AutomaticTask(bool isNullable, bool checkType)
        {
            // GetXsiType runs only when checkType is set. With checkType false, the element is
            // read as an AutomaticTask whatever xsi:type it carries.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // With isNullable set, ReadNull consumes an element marked xsi:nil and reports true.
            // The method then returns null later without building an object or reading attributes.
            if (isNullable)
                isNull = ReadNull();
            if (checkType)
            {
                // Two cases pass: no xsi:type at all, or AutomaticTask in the id2_Item namespace.
                // Any other type throws the exception built by CreateUnknownTypeException, for
                // example a ManualTask type sent straight to this method, so the element is never
                // read into the wrong class.
                if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id58_AutomaticTask &&
                                        (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item))
                { }
                else
                    throw CreateUnknownTypeException(((System.Xml.XmlQualifiedName)xsiType));
            }
            // The null return comes after the type test, so a nil element with an unexpected
            // xsi:type still throws rather than returning null.
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.AutomaticTask o;
            o = new Garletor.ProjectApi.Implementation.Xml.AutomaticTask();
            // Each list property is created up front if the constructor left it null. A caller
            // then gets empty lists rather than null ones, even when the element is self-closing
            // or has no children for that list.
            if (((Garletor.ProjectApi.Implementation.Xml.Task)o).TaskTemplateIds == null)
            {
                ((Garletor.ProjectApi.Implementation.Xml.Task)o).TaskTemplateIds = new System.Collections.Generic.List<string>();
            }
            System.Collections.Generic.List<string> a_2 = (System.Collections.Generic.List<string>)((Garletor.ProjectApi.Implementation.Xml.Task)o).TaskTemplateIds;
            if (((Garletor.ProjectApi.Implementation.Xml.Task)o).Files == null)
            {
                ((Garletor.ProjectApi.Implementation.Xml.Task)o).Files = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile> a_5 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile>)((Garletor.ProjectApi.Implementation.Xml.Task)o).Files;
            if (((Garletor.ProjectApi.Implementation.Xml.Task)o).OutputFiles == null)
            {
                ((Garletor.ProjectApi.Implementation.Xml.Task)o).OutputFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile> a_12 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile>)((Garletor.ProjectApi.Implementation.Xml.Task)o).OutputFiles;
            if (((Garletor.ProjectApi.Implementation.Xml.Task)o).Reports == null)
            {
                ((Garletor.ProjectApi.Implementation.Xml.Task)o).Reports = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport> a_19 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport>)((Garletor.ProjectApi.Implementation.Xml.Task)o).Reports;
            if (((Garletor.ProjectApi.Implementation.Xml.Task)o).Parameters == null)
            {
                ((Garletor.ProjectApi.Implementation.Xml.Task)o).Parameters = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter> a_23 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>)((Garletor.ProjectApi.Implementation.Xml.Task)o).Parameters;
            // One flag per attribute slot. A slot is marked after its first match, so a second
            // attribute of the same name no longer matches its own branch. It falls through to
            // UnknownNode instead of overwriting the first value. Attribute order in the tag does
            // not matter.
            bool[] paramsRead = new bool[19];
            // MoveToNextAttribute visits each attribute of the start tag once. Each branch needs
            // both the local name and the namespace to match by reference before it assigns
            // anything.
            while (Reader.MoveToNextAttribute())
            {
                // XmlConvert.ToGuid throws a FormatException for text that is not a GUID, which
                // ends the whole read with no partial object returned.
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)o).Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    // Guid and ExternalId are assigned through the GenericItem cast, and the rest
                    // through the Task cast. AutomaticTask reaches all of them by inheritance.
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)o).ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[8] && (object)Reader.LocalName == (object)id60_ComplexTaskTemplateId && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).ComplexTaskTemplateId = Reader.Value;
                    // ComplexTaskTemplateId is stored as the raw attribute text with no
                    // conversion, so an empty attribute gives an empty string, not null.
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && (object)Reader.LocalName == (object)id43_PercentComplete && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).PercentComplete = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    // PercentComplete is parsed with XmlConvert.ToInt32: "50" gives 50. "50%" or a
                    // number past Int32.MaxValue throws and aborts the read. No range is enforced,
                    // so "-5" or "250" is stored as given.
                    paramsRead[9] = true;
                }
                else if (!paramsRead[10] && (object)Reader.LocalName == (object)id40_Comment && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).Comment = Reader.Value;
                    paramsRead[10] = true;
                }
                else if (!paramsRead[11] && (object)Reader.LocalName == (object)id61_Description && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).Description = Reader.Value;
                    paramsRead[11] = true;
                }
                else if (!paramsRead[12] && (object)Reader.LocalName == (object)id62_Name && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).Name = Reader.Value;
                    paramsRead[12] = true;
                }
                else if (!paramsRead[13] && (object)Reader.LocalName == (object)id42_Status && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).Status = Read20_TaskStatus(Reader.Value);
                    // The raw Status text goes to Read20_TaskStatus. Which status strings are
                    // accepted is decided entirely by that method.
                    paramsRead[13] = true;
                }
                else if (!paramsRead[14] && (object)Reader.LocalName == (object)id63_CreatedAt && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    // CreatedAt is parsed by the base class's static ToDateTime. It has no
                    // Specified flag, so when the attribute is absent the property keeps whatever
                    // the constructor set.
                    paramsRead[14] = true;
                }
                else if (!paramsRead[15] && (object)Reader.LocalName == (object)id64_PredecessorTaskGuid && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).PredecessorTaskGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    // PredecessorTaskGuid uses the same GUID parsing as Guid, and malformed text
                    // throws in the same way.
                    paramsRead[15] = true;
                }
                else if (!paramsRead[16] && (object)Reader.LocalName == (object)id65_CreatedBy && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).CreatedBy = Reader.Value;
                    paramsRead[16] = true;
                }
                else if (!paramsRead[17] && (object)Reader.LocalName == (object)id66_CompletedAt && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).CompletedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).CompletedAtSpecified = true;
                    // Unlike CreatedAt, CompletedAt and StartedAt also raise their Specified
                    // flags, and only in these branches. A task read without these attributes
                    // keeps the flags as its constructor left them.
                    paramsRead[17] = true;
                }
                else if (!paramsRead[18] && (object)Reader.LocalName == (object)id67_StartedAt && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).StartedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).StartedAtSpecified = true;
                    // After StartedAt, namespace declarations such as xmlns or xmlns:p are passed
                    // over silently. Any other unmatched attribute goes to UnknownNode along with
                    // the list of expected attribute names.
                    paramsRead[18] = true;
                }
                else if (IsXmlnsAttribute(Reader.Name))
                {
                }
                else
                    UnknownNode((object)o, @":Guid, :ExternalId, :ComplexTaskTemplateId, :PercentComplete, :Comment, :Description, :Name, :Status, :CreatedAt, :PredecessorTaskGuid, :CreatedBy, :CompletedAt, :StartedAt");
            }
            // Walking attributes leaves the reader on the last attribute. Moving back to the
            // element node is required before IsEmptyElement and ReadStartElement, which only work
            // on the element itself.
            Reader.MoveToElement();
            // A self-closing tag has no content or end tag. Skip consumes it, and the object is
            // returned with only its attribute values and the empty lists created earlier.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }
            // ReadStartElement consumes the start tag. MoveToContent then skips whitespace,
            // comments and processing instructions so the loop sees the first real child or the
            // end tag.
            Reader.ReadStartElement();
            // state tracks progress through the fixed child order: 0 TaskTemplateIds, 1 Files, 2
            // OutputFiles, 3 Reports, 4 Parameters, 5 Result, 6 nothing more expected. It only
            // moves forward, so a child appearing after a later one in that order cannot be read
            // into the object.
            int state = 0;
            Reader.MoveToContent();
            // This counter and the saved ReaderCount feed CheckReaderCount at the end of each
            // pass. That lets the base class detect a loop that has stopped moving the reader
            // forward.
            int whileIterations31 = 0;
            int readerCount32 = ReaderCount;
            // The loop ends at the task's own end tag, or at NodeType None when the input runs
            // out.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                // Only element nodes go through the state switch; stray text or CDATA at this
                // level goes straight to UnknownNode.
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    switch (state)
                    {
                        case 0:
                            // state stays 0 while TaskTemplateIds elements keep matching. Two
                            // consecutive TaskTemplateIds wrappers are both read, and their
                            // entries are appended to the same list.
                            if ((object)Reader.LocalName == (object)id72_TaskTemplateIds && (object)Reader.NamespaceURI == (object)id2_Item)
                            {
                                // A wrapper marked xsi:nil is consumed by ReadNull and leaves the
                                // list as it is: empty, or holding entries from an earlier
                                // wrapper, never null.
                                if (ReadNull()) { }
                                else
                                {
                                    // The list is re-fetched here rather than relying on the one
                                    // prepared before the attribute pass, so the entries are added
                                    // to whatever list the property holds at this point.
                                    if (((Garletor.ProjectApi.Implementation.Xml.Task)o).TaskTemplateIds == null)
                                    {
                                        ((Garletor.ProjectApi.Implementation.Xml.Task)o).TaskTemplateIds = new System.Collections.Generic.List<string>();
                                    }
                                    System.Collections.Generic.List<string> a_2_0 = (System.Collections.Generic.List<string>)((Garletor.ProjectApi.Implementation.Xml.Task)o).TaskTemplateIds;
                                    // An empty wrapper such as <TaskTemplateIds/> contributes no
                                    // entries; Skip moves past it.
                                    if (Reader.IsEmptyElement) { Reader.Skip(); }
                                    else
                                    {
                                        // Inside the wrapper, the same loop shape repeats one
                                        // level down, with its own counters for CheckReaderCount.
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations33 = 0;
                                        int readerCount34 = ReaderCount;
                                        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                                        {
                                            if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                            {
                                                if ((object)Reader.LocalName == (object)id73_TaskTemplateId && (object)Reader.NamespaceURI == (object)id2_Item)
                                                {
                                                    // ReadElementString returns the element's text and
                                                    // moves past it, so
                                                    // <TaskTemplateId>abc</TaskTemplateId> adds "abc".
                                                    // Entries keep document order and duplicates are
                                                    // kept. A TaskTemplateId holding child elements
                                                    // makes ReadElementString throw.
                                                    a_2_0.Add(Reader.ReadElementString());
                                                }
                                                else
                                                {
                                                    // A foreign element inside the wrapper is reported
                                                    // with no target object and does not end the list.
                                                    // Later TaskTemplateId entries are still read.
                                                    UnknownNode(null, @":TaskTemplateId");
                                                }
                                            }
                                            else
                                            {
                                                // Non-element nodes inside the wrapper, such as
                                                // loose text, are reported the same way.
                                                UnknownNode(null, @":TaskTemplateId");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations33, ref readerCount34);
                                        }
                                        // Consumes the wrapper's end tag, so the outer loop
                                        // resumes at the element after TaskTemplateIds.
                                        ReadEndElement();
                                    }
                                }
                            }
                            else
                            {
                                // A different element is not consumed here. state advances and the
                                // next pass examines the same element at state 1. For the order
                                // Files, TaskTemplateIds: Files moves state from 0 to 1 and is
                                // read. TaskTemplateIds then pushes state through 2, 3, 4 and 5 to
                                // 6 and reaches UnknownNode in the default branch.
                                state = 1;
                            }
                            break;
                        case 1:
                            // Files is handled with the same wrapper pattern as TaskTemplateIds,
                            // but each entry is a full object read by its own method.
                            if ((object)Reader.LocalName == (object)id46_Files && (object)Reader.NamespaceURI == (object)id2_Item)
                            {
                                if (ReadNull()) { }
                                else
                                {
                                    if (((Garletor.ProjectApi.Implementation.Xml.Task)o).Files == null)
                                    {
                                        ((Garletor.ProjectApi.Implementation.Xml.Task)o).Files = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile>();
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile> a_5_0 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile>)((Garletor.ProjectApi.Implementation.Xml.Task)o).Files;
                                    if (Reader.IsEmptyElement) { Reader.Skip(); }
                                    else
                                    {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations35 = 0;
                                        int readerCount36 = ReaderCount;
                                        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                                        {
                                            if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                            {
                                                if ((object)Reader.LocalName == (object)id74_TaskFile && (object)Reader.NamespaceURI == (object)id2_Item)
                                                {
                                                    // Read17_TaskFile reads each TaskFile child with
                                                    // type checking on and non-nullable, and its result
                                                    // is appended in document order.
                                                    if (a_5_0 == null) Reader.Skip();
                                                    else a_5_0.Add(Read17_TaskFile(false, true));
                                                }
                                                else
                                                {
                                                    // Any element other than TaskFile inside Files is
                                                    // reported, and reading continues with the next
                                                    // child.
                                                    UnknownNode(null, @":TaskFile");
                                                }
                                            }
                                            else
                                            {
                                                UnknownNode(null, @":TaskFile");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations35, ref readerCount36);
                                        }
                                        // Consumes the Files end tag before control returns to the
                                        // outer loop at state 1.
                                        ReadEndElement();
                                    }
                                }
                            }
                            else
                            {
                                // No Files here, so state moves on without consuming the element;
                                // a missing Files leaves the list empty.
                                state = 2;
                            }
                            break;
                        case 2:
                            // OutputFiles follows the same wrapper rules: nil or self-closing
                            // wrappers add nothing, and repeats at state 2 append to one list.
                            if ((object)Reader.LocalName == (object)id75_OutputFiles && (object)Reader.NamespaceURI == (object)id2_Item)
                            {
                                if (ReadNull()) { }
                                else
                                {
                                    if (((Garletor.ProjectApi.Implementation.Xml.Task)o).OutputFiles == null)
                                    {
                                        ((Garletor.ProjectApi.Implementation.Xml.Task)o).OutputFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile>();
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile> a_12_0 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile>)((Garletor.ProjectApi.Implementation.Xml.Task)o).OutputFiles;
                                    if (Reader.IsEmptyElement) { Reader.Skip(); }
                                    else
                                    {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations37 = 0;
                                        int readerCount38 = ReaderCount;
                                        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                                        {
                                            if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                            {
                                                if ((object)Reader.LocalName == (object)id76_OutputFile && (object)Reader.NamespaceURI == (object)id2_Item)
                                                {
                                                    // Read18_OutputFile reads each OutputFile child;
                                                    // entries are appended in the order they appear.
                                                    if (a_12_0 == null) Reader.Skip();
                                                    else a_12_0.Add(Read18_OutputFile(false, true));
                                                }
                                                else
                                                {
                                                    UnknownNode(null, @":OutputFile");
                                                }
                                            }
                                            else
                                            {
                                                UnknownNode(null, @":OutputFile");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations37, ref readerCount38);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else
                            {
                                // Skipping past OutputFiles means any OutputFiles element found
                                // later in the task body can no longer be matched.
                                state = 3;
                            }
                            break;
                        case 3:
                            // Reports uses Report as its entry element name, not TaskReport, even
                            // though entries are TaskReport objects.
                            if ((object)Reader.LocalName == (object)id77_Reports && (object)Reader.NamespaceURI == (object)id2_Item)
                            {
                                if (ReadNull()) { }
                                else
                                {
                                    if (((Garletor.ProjectApi.Implementation.Xml.Task)o).Reports == null)
                                    {
                                        ((Garletor.ProjectApi.Implementation.Xml.Task)o).Reports = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport>();
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport> a_19_0 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport>)((Garletor.ProjectApi.Implementation.Xml.Task)o).Reports;
                                    if (Reader.IsEmptyElement) { Reader.Skip(); }
                                    else
                                    {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations39 = 0;
                                        int readerCount40 = ReaderCount;
                                        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                                        {
                                            if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                            {
                                                if ((object)Reader.LocalName == (object)id78_Report && (object)Reader.NamespaceURI == (object)id2_Item)
                                                {
                                                    // Read12_TaskReport reads each Report entry and
                                                    // returns the object that is appended.
                                                    if (a_19_0 == null) Reader.Skip();
                                                    else a_19_0.Add(Read12_TaskReport(false, true));
                                                }
                                                else
                                                {
                                                    UnknownNode(null, @":Report");
                                                }
                                            }
                                            else
                                            {
                                                UnknownNode(null, @":Report");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations39, ref readerCount40);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else
                            {
                                // Moving from state 3 to 4 without reading leaves Reports empty if
                                // the element never appeared.
                                state = 4;
                            }
                            break;
                        case 4:
                            // Parameters is the last list-valued child; its entries are
                            // TaskParameter elements.
                            if ((object)Reader.LocalName == (object)id79_Parameters && (object)Reader.NamespaceURI == (object)id2_Item)
                            {
                                if (ReadNull()) { }
                                else
                                {
                                    if (((Garletor.ProjectApi.Implementation.Xml.Task)o).Parameters == null)
                                    {
                                        ((Garletor.ProjectApi.Implementation.Xml.Task)o).Parameters = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>();
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter> a_23_0 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>)((Garletor.ProjectApi.Implementation.Xml.Task)o).Parameters;
                                    if (Reader.IsEmptyElement) { Reader.Skip(); }
                                    else
                                    {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations41 = 0;
                                        int readerCount42 = ReaderCount;
                                        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                                        {
                                            if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                            {
                                                if ((object)Reader.LocalName == (object)id80_TaskParameter && (object)Reader.NamespaceURI == (object)id2_Item)
                                                {
                                                    // Read19_TaskParameter reads each TaskParameter
                                                    // entry, appended in document order.
                                                    if (a_23_0 == null) Reader.Skip();
                                                    else a_23_0.Add(Read19_TaskParameter(false, true));
                                                }
                                                else
                                                {
                                                    UnknownNode(null, @":TaskParameter");
                                                }
                                            }
                                            else
                                            {
                                                UnknownNode(null, @":TaskParameter");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations41, ref readerCount42);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else
                            {
                                // After Parameters, only Result remains in the expected order.
                                state = 5;
                            }
                            break;
                        case 5:
                            // Result is the only single-valued child. When it matches,
                            // Read15_ExecutionResult reads it with type checking on, and the
                            // returned object is assigned to Result.
                            if ((object)Reader.LocalName == (object)id48_Result && (object)Reader.NamespaceURI == (object)id2_Item)
                            {
                                ((Garletor.ProjectApi.Implementation.Xml.Task)o).Result = Read15_ExecutionResult(false, true);
                            }
                            // state moves to 6 whether or not Result matched. When it did not
                            // match, the element stays unread and the next pass sends it to
                            // UnknownNode under the default branch. Any element after Result,
                            // including a second Result, is therefore reported as unknown.
                            state = 6;
                            break;
                        default:
                            // From state 6 on, every further child element is reported; the object
                            // receives nothing more.
                            UnknownNode((object)o, null);
                            break;
                    }
                }
                else
                {
                    // Text or other non-element nodes directly inside the task element are
                    // reported with the task as the target object.
                    UnknownNode((object)o, null);
                }
                Reader.MoveToContent();
                // Runs once per outer pass, including passes that only advanced state without
                // moving the reader.
                CheckReaderCount(ref whileIterations31, ref readerCount32);
            }
            // Consumes the task's own end tag, so the caller's reader sits just after this
            // element.
            ReadEndElement();
            return o;
        }
        /// <summary>
        /// Reads a Task element. When xsi:type names ManualTask or AutomaticTask, it returns that
        /// reader's result instead, so callers typed to Task can get a subclass object back. For a
        /// plain Task or a missing xsi:type, it repeats Read21_AutomaticTask's steps on a new Task
        /// instance.
        /// </summary>
        Garletor.ProjectApi.Implementation.Xml.Task Read23_Task(bool isNullable, bool checkType)
        {
            // The xsi:type is needed here for dispatch, not just validation, so with checkType
            // false the element is always read as a plain Task.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // With isNullable set and an xsi:type of Task or none, a nil element is consumed here
            // and the method returns null at the check after the type test.
            if (isNullable)
                isNull = ReadNull();
            if (checkType)
            {
                // Three types are recognised. Task, or no xsi:type, falls through to the code
                // below. ManualTask and AutomaticTask in the id2_Item namespace are dispatched
                // with checkType false, so the callee does not test the type again. Anything else
                // throws. For example, an AutomaticTask type returns Read21_AutomaticTask's
                // object, and nothing below runs.
                if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id112_Task &&
                    (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item))
                {
                }
                else if ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id59_ManualTask &&
                         (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)
                    return Read22_ManualTask(isNullable, false);
                else if ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id58_AutomaticTask &&
                         (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)
                    return Read21_AutomaticTask(isNullable, false);
                else
                    throw CreateUnknownTypeException(((System.Xml.XmlQualifiedName)xsiType));
            }
            // Reached only for the plain Task case, because both subclass cases have already
            // returned.
            if (isNull) return null;
            Garletor.ProjectApi.Implementation.Xml.Task o;
            // A plain Task instance is built here, so fields that exist only on the subclasses are
            // never set by this path.
            o = new Garletor.ProjectApi.Implementation.Xml.Task();
            // As with AutomaticTask, every list starts non-null, so consumers can enumerate
            // TaskTemplateIds, Files, OutputFiles, Reports and Parameters without null checks
            // after any successful read.
            if (((Garletor.ProjectApi.Implementation.Xml.Task)o).TaskTemplateIds == null)
            {
                ((Garletor.ProjectApi.Implementation.Xml.Task)o).TaskTemplateIds = new System.Collections.Generic.List<string>();
            }
            System.Collections.Generic.List<string> a_2 = (System.Collections.Generic.List<string>)((Garletor.ProjectApi.Implementation.Xml.Task)o).TaskTemplateIds;
            if (((Garletor.ProjectApi.Implementation.Xml.Task)o).Files == null)
            {
                ((Garletor.ProjectApi.Implementation.Xml.Task)o).Files = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile> a_5 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile>)((Garletor.ProjectApi.Implementation.Xml.Task)o).Files;
            if (((Garletor.ProjectApi.Implementation.Xml.Task)o).OutputFiles == null)
            {
                ((Garletor.ProjectApi.Implementation.Xml.Task)o).OutputFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile> a_12 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile>)((Garletor.ProjectApi.Implementation.Xml.Task)o).OutputFiles;
            if (((Garletor.ProjectApi.Implementation.Xml.Task)o).Reports == null)
            {
                ((Garletor.ProjectApi.Implementation.Xml.Task)o).Reports = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport> a_19 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport>)((Garletor.ProjectApi.Implementation.Xml.Task)o).Reports;
            if (((Garletor.ProjectApi.Implementation.Xml.Task)o).Parameters == null)
            {
                ((Garletor.ProjectApi.Implementation.Xml.Task)o).Parameters = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>();
            }
            System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter> a_23 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>)((Garletor.ProjectApi.Implementation.Xml.Task)o).Parameters;
            // Same slot scheme as in Read21_AutomaticTask: each flag blocks only a repeat of its
            // own attribute name, and attribute order is free.
            bool[] paramsRead = new bool[19];
            while (Reader.MoveToNextAttribute())
            {
                // A Guid that fails ToGuid throws before any later attribute is looked at.
                if (!paramsRead[0] && (object)Reader.LocalName == (object)id3_Guid && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)o).Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    // Guid and ExternalId live at the GenericItem level and are reached through
                    // that cast.
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)Reader.LocalName == (object)id4_ExternalId && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)o).ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[8] && (object)Reader.LocalName == (object)id60_ComplexTaskTemplateId && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).ComplexTaskTemplateId = Reader.Value;
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && (object)Reader.LocalName == (object)id43_PercentComplete && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).PercentComplete = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    // PercentComplete="75" stores 75. Non-numeric or out-of-Int32 text throws, and
                    // no 0 to 100 range is applied.
                    paramsRead[9] = true;
                }
                else if (!paramsRead[10] && (object)Reader.LocalName == (object)id40_Comment && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).Comment = Reader.Value;
                    paramsRead[10] = true;
                }
                else if (!paramsRead[11] && (object)Reader.LocalName == (object)id61_Description && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).Description = Reader.Value;
                    paramsRead[11] = true;
                }
                else if (!paramsRead[12] && (object)Reader.LocalName == (object)id62_Name && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).Name = Reader.Value;
                    paramsRead[12] = true;
                }
                else if (!paramsRead[13] && (object)Reader.LocalName == (object)id42_Status && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).Status = Read20_TaskStatus(Reader.Value);
                    // Status text is converted by Read20_TaskStatus, exactly as in the
                    // AutomaticTask reader.
                    paramsRead[13] = true;
                }
                else if (!paramsRead[14] && (object)Reader.LocalName == (object)id63_CreatedAt && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    // CreatedAt has no Specified flag; absence leaves the constructed value.
                    paramsRead[14] = true;
                }
                else if (!paramsRead[15] && (object)Reader.LocalName == (object)id64_PredecessorTaskGuid && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).PredecessorTaskGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    // PredecessorTaskGuid must be GUID text; it is stored as parsed.
                    paramsRead[15] = true;
                }
                else if (!paramsRead[16] && (object)Reader.LocalName == (object)id65_CreatedBy && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).CreatedBy = Reader.Value;
                    // CreatedBy is stored as raw attribute text.
                    paramsRead[16] = true;
                }
                else if (!paramsRead[17] && (object)Reader.LocalName == (object)id66_CompletedAt && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).CompletedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).CompletedAtSpecified = true;
                    // CompletedAtSpecified becomes true only when CompletedAt is present and
                    // parses.
                    paramsRead[17] = true;
                }
                else if (!paramsRead[18] && (object)Reader.LocalName == (object)id67_StartedAt && (object)Reader.NamespaceURI == (object)id2_Item)
                {
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).StartedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    ((Garletor.ProjectApi.Implementation.Xml.Task)o).StartedAtSpecified = true;
                    // The same holds for StartedAt and StartedAtSpecified. After this, xmlns
                    // declarations are ignored, and any other attribute is reported with the
                    // expected-name list.
                    paramsRead[18] = true;
                }
                else if (IsXmlnsAttribute(Reader.Name))
                {
                }
                else
                    UnknownNode((object)o, @":Guid, :ExternalId, :ComplexTaskTemplateId, :PercentComplete, :Comment, :Description, :Name, :Status, :CreatedAt, :PredecessorTaskGuid, :CreatedBy, :CompletedAt, :StartedAt");
            }
            // Returns the reader from the last attribute to the element before testing whether it
            // is self-closing.
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                // A self-closing Task is complete after its attributes; Skip moves past it.
                Reader.Skip();
                return o;
            }
            // Enters the task body; MoveToContent then skips whitespace, comments and processing
            // instructions.
            Reader.ReadStartElement();
            // Same forward-only child order as in Read21_AutomaticTask: TaskTemplateIds, Files,
            // OutputFiles, Reports, Parameters, Result.
            int state = 0;
            Reader.MoveToContent();
            // Loop counters for CheckReaderCount, separate from those of the nested list loops.
            int whileIterations43 = 0;
            int readerCount44 = ReaderCount;
            // Stops at the Task end tag or when the input is exhausted.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    switch (state)
                    {
                        case 0:
                            // Repeated TaskTemplateIds wrappers at state 0 all append to one list.
                            if ((object)Reader.LocalName == (object)id72_TaskTemplateIds && (object)Reader.NamespaceURI == (object)id2_Item)
                            {
                                // A nil wrapper is consumed and leaves the list unchanged.
                                if (ReadNull()) { }
                                else
                                {
                                    if (((Garletor.ProjectApi.Implementation.Xml.Task)o).TaskTemplateIds == null)
                                    {
                                        ((Garletor.ProjectApi.Implementation.Xml.Task)o).TaskTemplateIds = new System.Collections.Generic.List<string>();
                                    }
                                    System.Collections.Generic.List<string> a_2_0 = (System.Collections.Generic.List<string>)((Garletor.ProjectApi.Implementation.Xml.Task)o).TaskTemplateIds;
                                    if (Reader.IsEmptyElement) { Reader.Skip(); }
                                    else
                                    {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations45 = 0;
                                        int readerCount46 = ReaderCount;
                                        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                                        {
                                            if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                            {
                                                if ((object)Reader.LocalName == (object)id73_TaskTemplateId && (object)Reader.NamespaceURI == (object)id2_Item)
                                                {
                                                    // Each TaskTemplateId's text is appended; an empty
                                                    // <TaskTemplateId/> adds an empty string.
                                                    a_2_0.Add(Reader.ReadElementString());
                                                }
                                                else
                                                {
                                                    // Unexpected elements inside the wrapper are
                                                    // reported but do not stop the list.
                                                    UnknownNode(null, @":TaskTemplateId");
                                                }
                                            }
                                            else
                                            {
                                                UnknownNode(null, @":TaskTemplateId");
                                            }
                                            Reader.MoveToContent();
                                            // Guards the inner loop against passes that leave the
                                            // reader in place.
                                            CheckReaderCount(ref whileIterations45, ref readerCount46);
                                        }
                                        // Consumes the TaskTemplateIds end tag.
                                        ReadEndElement();
                                    }
                                }
                            }
                            else
                            {
                                // Not TaskTemplateIds, so the element is re-examined as a possible
                                // Files at state 1 without being consumed.
                                state = 1;
                            }
                            break;
                        case 1:
                            // Files wrapper, read only while state is 1.
                            if ((object)Reader.LocalName == (object)id46_Files && (object)Reader.NamespaceURI == (object)id2_Item)
                            {
                                if (ReadNull()) { }
                                else
                                {
                                    if (((Garletor.ProjectApi.Implementation.Xml.Task)o).Files == null)
                                    {
                                        ((Garletor.ProjectApi.Implementation.Xml.Task)o).Files = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile>();
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile> a_5_0 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile>)((Garletor.ProjectApi.Implementation.Xml.Task)o).Files;
                                    if (Reader.IsEmptyElement) { Reader.Skip(); }
                                    else
                                    {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations47 = 0;
                                        int readerCount48 = ReaderCount;
                                        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                                        {
                                            if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                            {
                                                if ((object)Reader.LocalName == (object)id74_TaskFile && (object)Reader.NamespaceURI == (object)id2_Item)
                                                {
                                                    // Each TaskFile is read by Read17_TaskFile and
                                                    // appended.
                                                    if (a_5_0 == null) Reader.Skip();
                                                    else a_5_0.Add(Read17_TaskFile(false, true));
                                                }
                                                else
                                                {
                                                    UnknownNode(null, @":TaskFile");
                                                }
                                            }
                                            else
                                            {
                                                UnknownNode(null, @":TaskFile");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations47, ref readerCount48);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else
                            {
                                // Once state passes 1, a later Files element can only end up in
                                // UnknownNode.
                                state = 2;
                            }
                            break;
                        case 2:
                            if ((object)Reader.LocalName == (object)id75_OutputFiles && (object)Reader.NamespaceURI == (object)id2_Item)
                            {
                                if (ReadNull()) { }
                                else
                                {
                                    if (((Garletor.ProjectApi.Implementation.Xml.Task)o).OutputFiles == null)
                                    {
                                        ((Garletor.ProjectApi.Implementation.Xml.Task)o).OutputFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile>();
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile> a_12_0 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile>)((Garletor.ProjectApi.Implementation.Xml.Task)o).OutputFiles;
                                    if (Reader.IsEmptyElement) { Reader.Skip(); }
                                    else
                                    {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations49 = 0;
                                        int readerCount50 = ReaderCount;
                                        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                                        {
                                            if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                            {
                                                if ((object)Reader.LocalName == (object)id76_OutputFile && (object)Reader.NamespaceURI == (object)id2_Item)
                                                {
                                                    // Each OutputFile is read by Read18_OutputFile and
                                                    // appended.
                                                    if (a_12_0 == null) Reader.Skip();
                                                    else a_12_0.Add(Read18_OutputFile(false, true));
                                                }
                                                else
                                                {
                                                    UnknownNode(null, @":OutputFile");
                                                }
                                            }
                                            else
                                            {
                                                UnknownNode(null, @":OutputFile");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations49, ref readerCount50);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else
                            {
                                // The same advance-without-consuming step as the earlier states.
                                state = 3;
                            }
                            break;
                        case 3:
                            if ((object)Reader.LocalName == (object)id77_Reports && (object)Reader.NamespaceURI == (object)id2_Item)
                            {
                                if (ReadNull()) { }
                                else
                                {
                                    if (((Garletor.ProjectApi.Implementation.Xml.Task)o).Reports == null)
                                    {
                                        ((Garletor.ProjectApi.Implementation.Xml.Task)o).Reports = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport>();
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport> a_19_0 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport>)((Garletor.ProjectApi.Implementation.Xml.Task)o).Reports;
                                    if (Reader.IsEmptyElement) { Reader.Skip(); }
                                    else
                                    {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations51 = 0;
                                        int readerCount52 = ReaderCount;
                                        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                                        {
                                            if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                            {
                                                if ((object)Reader.LocalName == (object)id78_Report && (object)Reader.NamespaceURI == (object)id2_Item)
                                                {
                                                    // Each Report entry is read by Read12_TaskReport and
                                                    // appended.
                                                    if (a_19_0 == null) Reader.Skip();
                                                    else a_19_0.Add(Read12_TaskReport(false, true));
                                                }
                                                else
                                                {
                                                    UnknownNode(null, @":Report");
                                                }
                                            }
                                            else
                                            {
                                                UnknownNode(null, @":Report");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations51, ref readerCount52);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else
                            {
                                // Reports is absent or finished; state moves to Parameters.
                                state = 4;
                            }
                            break;
                        case 4:
                            if ((object)Reader.LocalName == (object)id79_Parameters && (object)Reader.NamespaceURI == (object)id2_Item)
                            {
                                if (ReadNull()) { }
                                else
                                {
                                    if (((Garletor.ProjectApi.Implementation.Xml.Task)o).Parameters == null)
                                    {
                                        ((Garletor.ProjectApi.Implementation.Xml.Task)o).Parameters = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>();
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter> a_23_0 = (System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>)((Garletor.ProjectApi.Implementation.Xml.Task)o).Parameters;
                                    if (Reader.IsEmptyElement) { Reader.Skip(); }
                                    else
                                    {
                                        Reader.ReadStartElement();
                                        Reader.MoveToContent();
                                        int whileIterations53 = 0;
                                        int readerCount54 = ReaderCount;
                                        while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                                        {
                                            if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                            {
                                                if ((object)Reader.LocalName == (object)id80_TaskParameter && (object)Reader.NamespaceURI == (object)id2_Item)
                                                {
                                                    // Each TaskParameter is read by Read19_TaskParameter
                                                    // and appended.
                                                    if (a_23_0 == null) Reader.Skip();
                                                    else a_23_0.Add(Read19_TaskParameter(false, true));
                                                }
                                                else
                                                {
                                                    UnknownNode(null, @":TaskParameter");
                                                }
                                            }
                                            else
                                            {
                                                UnknownNode(null, @":TaskParameter");
                                            }
                                            Reader.MoveToContent();
                                            CheckReaderCount(ref whileIterations53, ref readerCount54);
                                        }
                                        ReadEndElement();
                                    }
                                }
                            }
                            else
                            {
                                // Leaves only Result as a readable child.
                                state = 5;
                            }
                            break;
                        case 5:
                            // A matching Result is read into the single Result property.
                            if ((object)Reader.LocalName == (object)id48_Result && (object)Reader.NamespaceURI == (object)id2_Item)
                            {
                                ((Garletor.ProjectApi.Implementation.Xml.Task)o).Result = Read15_ExecutionResult(false, true);
                            }
                            // state becomes 6 whether or not Result was present, so an unmatched
                            // element here is reported on the next pass.
                            state = 6;
                            break;
                        default:
                            // Any child element after the expected sequence, or out of order, is
                            // reported with the task as target.
                            UnknownNode((object)o, null);
                            break;
                    }
                }
                else
                {
                    // Non-element content directly inside the Task is reported the same way.
                    UnknownNode((object)o, null);
                }
                Reader.MoveToContent();
                // Per-pass progress check for the outer loop.
                CheckReaderCount(ref whileIterations43, ref readerCount44);
            }
            // Consumes the Task end tag, leaving the reader on the following node for the caller.
            ReadEndElement();
            // Returns the plain Task; subclass instances only come from the dispatch at the start
            // of the method.
            return o;
        }
    }
}
