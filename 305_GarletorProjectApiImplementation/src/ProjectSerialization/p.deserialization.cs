/*
 * Reads XML into ManualTask and TaskParameter objects, taking attributes first and then child
 * elements in one fixed order. Read22_ManualTask fills scalar fields from attributes. It then
 * walks the child collections TaskTemplateIds, Files, OutputFiles, Reports and Parameters, plus
 * one Result element, and passes each entry to a matching Read method of the same class;
 * TaskParameter entries go to Read19_TaskParameter. Both methods work on the reader state
 * inherited from XmlSerializationReader and compare names against fields such as id2_Item, which
 * hold the expected local names and namespace. Each method expects the reader on its element's
 * start tag and, on success, leaves it past that element's end.
 */
namespace Garletor.ProjectApi.Implementation.XmlSerialization.ProjectSerialization {
    
    public partial class XmlSerializationReaderProject : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Reads one ManualTask element at the reader's current position. When isNullable is true,
        /// an element marked xsi:nil yields null. When checkType is true, a declared xsi:type other
        /// than ManualTask in the expected namespace throws. On the non-nil path the returned task
        /// always has its five list properties set to list instances.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.ManualTask Read22_ManualTask(bool isNullable, bool checkType) {
            // The xsi:type attribute is looked up only when checkType is true; otherwise xsiType
            // stays null and the type test below cannot fail.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            // The type test runs before the nil test, so an element with xsi:nil and a foreign
            // xsi:type still throws instead of returning null. An element with no xsi:type passes.
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != this.id59_ManualTask) 
                        || (xsiType.Namespace != this.id2_Item)))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            // The lists are created before any child is read. A task whose XML omits a collection
            // element, or marks it nil, therefore ends with an empty list rather than null. The
            // collection branches below append into these same instances.
            Garletor.ProjectApi.Implementation.Xml.ManualTask o = new Garletor.ProjectApi.Implementation.Xml.ManualTask();
            if ((o.TaskTemplateIds == null)) {
                o.TaskTemplateIds = new System.Collections.Generic.List<string>() ;
            }
            if ((o.Files == null)) {
                o.Files = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile>() ;
            }
            if ((o.OutputFiles == null)) {
                o.OutputFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile>() ;
            }
            if ((o.Reports == null)) {
                o.Reports = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport>() ;
            }
            if ((o.Parameters == null)) {
                o.Parameters = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>() ;
            }
            // Each flag records that one attribute has already been taken. A repeated attribute
            // fails its flag test, falls through every branch and reaches UnknownNode unless it is
            // an xmlns declaration, so the first occurrence wins. For example, two Name attributes
            // leave Name set from the first one.
            bool[] paramsRead = new bool[23];
            while (this.Reader.MoveToNextAttribute()) {
                // Each attribute is tested against the expected names in turn, on both local name
                // and namespace URI, so an attribute with the right local name in a different
                // namespace does not match any branch.
                if (((!paramsRead[0] && (this.Reader.LocalName == this.id3_Guid)) 
                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                    ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).Guid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                    paramsRead[0] = true;
                }
                else {
                    // ExternalId, like Comment, Description, Name and the user fields below, is
                    // stored as the raw attribute text with no conversion.
                    if (((!paramsRead[1] && (this.Reader.LocalName == this.id4_ExternalId)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        ((Garletor.ProjectApi.Implementation.Xml.GenericItem)(o)).ExternalId = this.Reader.Value;
                        paramsRead[1] = true;
                    }
                    else {
                        if (((!paramsRead[8] && (this.Reader.LocalName == this.id60_ComplexTaskTemplateId)) 
                                    && (this.Reader.NamespaceURI == this.id2_Item))) {
                            o.ComplexTaskTemplateId = this.Reader.Value;
                            paramsRead[8] = true;
                        }
                        else {
                            if (((!paramsRead[9] && (this.Reader.LocalName == this.id43_PercentComplete)) 
                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                // XmlConvert.ToInt32 throws on text that is not an integer or does
                                // not fit in an int, such as "12.5" or "99999999999", and the
                                // exception ends the whole read.
                                o.PercentComplete = System.Xml.XmlConvert.ToInt32(this.Reader.Value);
                                paramsRead[9] = true;
                            }
                            else {
                                if (((!paramsRead[10] && (this.Reader.LocalName == this.id40_Comment)) 
                                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                                    o.Comment = this.Reader.Value;
                                    paramsRead[10] = true;
                                }
                                else {
                                    if (((!paramsRead[11] && (this.Reader.LocalName == this.id61_Description)) 
                                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                                        o.Description = this.Reader.Value;
                                        paramsRead[11] = true;
                                    }
                                    else {
                                        if (((!paramsRead[12] && (this.Reader.LocalName == this.id62_Name)) 
                                                    && (this.Reader.NamespaceURI == this.id2_Item))) {
                                            o.Name = this.Reader.Value;
                                            paramsRead[12] = true;
                                        }
                                        else {
                                            if (((!paramsRead[13] && (this.Reader.LocalName == this.id42_Status)) 
                                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                                // The Status text is converted by Read20_TaskStatus
                                                // before it is assigned, so Status is not kept as a
                                                // raw string.
                                                o.Status = this.Read20_TaskStatus(this.Reader.Value);
                                                paramsRead[13] = true;
                                            }
                                            else {
                                                if (((!paramsRead[14] && (this.Reader.LocalName == this.id63_CreatedAt)) 
                                                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                                                    // CreatedAt has no Specified flag, so when the
                                                    // attribute is absent it keeps the value it had
                                                    // right after construction.
                                                    o.CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                                                    paramsRead[14] = true;
                                                }
                                                else {
                                                    if (((!paramsRead[15] && (this.Reader.LocalName == this.id64_PredecessorTaskGuid)) 
                                                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                                                        // PredecessorTaskGuid, like Guid above, goes through
                                                        // XmlConvert.ToGuid, which throws FormatException on
                                                        // malformed text.
                                                        o.PredecessorTaskGuid = System.Xml.XmlConvert.ToGuid(this.Reader.Value);
                                                        paramsRead[15] = true;
                                                    }
                                                    else {
                                                        if (((!paramsRead[16] && (this.Reader.LocalName == this.id65_CreatedBy)) 
                                                                    && (this.Reader.NamespaceURI == this.id2_Item))) {
                                                            o.CreatedBy = this.Reader.Value;
                                                            paramsRead[16] = true;
                                                        }
                                                        else {
                                                            if (((!paramsRead[17] && (this.Reader.LocalName == this.id66_CompletedAt)) 
                                                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                                                // Setting CompletedAtSpecified with the value
                                                                // follows the XmlSerializer convention for optional
                                                                // value-type members: the flag records that the
                                                                // attribute was present, and it stays false when the
                                                                // attribute is absent. StartedAt, AssignedAt and
                                                                // DueDate below follow the same pattern.
                                                                o.CompletedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                                                                o.CompletedAtSpecified = true;
                                                                paramsRead[17] = true;
                                                            }
                                                            else {
                                                                if (((!paramsRead[18] && (this.Reader.LocalName == this.id67_StartedAt)) 
                                                                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                                                                    o.StartedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                                                                    o.StartedAtSpecified = true;
                                                                    paramsRead[18] = true;
                                                                }
                                                                else {
                                                                    if (((!paramsRead[19] && (this.Reader.LocalName == this.id68_AssignedBy)) 
                                                                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                                                                        o.AssignedBy = this.Reader.Value;
                                                                        paramsRead[19] = true;
                                                                    }
                                                                    else {
                                                                        if (((!paramsRead[20] && (this.Reader.LocalName == this.id69_AssignedTo)) 
                                                                                    && (this.Reader.NamespaceURI == this.id2_Item))) {
                                                                            o.AssignedTo = this.Reader.Value;
                                                                            paramsRead[20] = true;
                                                                        }
                                                                        else {
                                                                            if (((!paramsRead[21] && (this.Reader.LocalName == this.id70_AssignedAt)) 
                                                                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                                                                o.AssignedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                                                                                o.AssignedAtSpecified = true;
                                                                                paramsRead[21] = true;
                                                                            }
                                                                            else {
                                                                                if (((!paramsRead[22] && (this.Reader.LocalName == this.id71_DueDate)) 
                                                                                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                                                                                    o.DueDate = System.Xml.Serialization.XmlSerializationReader.ToDateTime(this.Reader.Value);
                                                                                    o.DueDateSpecified = true;
                                                                                    paramsRead[22] = true;
                                                                                }
                                                                                else {
                                                                                    // Namespace declarations also arrive as attributes
                                                                                    // and are ignored here. Any other attribute that is
                                                                                    // unrecognized or repeated goes to UnknownNode with
                                                                                    // the list of accepted attribute names, and reading
                                                                                    // continues.
                                                                                    if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                                                                                        this.UnknownNode(((object)(o)), @":Guid, :ExternalId, :ComplexTaskTemplateId, :PercentComplete, :Comment, :Description, :Name, :Status, :CreatedAt, :PredecessorTaskGuid, :CreatedBy, :CompletedAt, :StartedAt, :AssignedBy, :AssignedTo, :AssignedAt, :DueDate");
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The reader must return from the attribute walk to the element node before
            // IsEmptyElement and ReadStartElement, because both act on the element and not on an
            // attribute.
            this.Reader.MoveToElement();
            // A self-closing task element has no children. Skip moves past it, and the task keeps
            // only its attribute data and empty lists.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            // Consumes the task's start tag so the loop below starts at its first child.
            this.Reader.ReadStartElement();
            // state records which child element may come next: 0 TaskTemplateIds, 1 Files, 2
            // OutputFiles, 3 Reports, 4 Parameters, 5 Result, and 6 nothing more. An element that
            // does not match moves state on without being consumed, so the following pass tests
            // that same element against the next state.
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations3 = 0;
            int readerCount3 = this.ReaderCount;
            // Runs until the task's closing tag or the end of input. Non-element content such as
            // text is sent to UnknownNode in the outer else branch.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    switch (state) {
                        // State 0 stays at 0 after a match, so consecutive TaskTemplateIds
                        // elements all append to one list. Example: TaskTemplateIds,
                        // TaskTemplateIds, Files puts the entries of both lists into
                        // o.TaskTemplateIds; Files then fails the state 0 test, state becomes 1,
                        // and Files is read on the next pass.
                        case 0:
                            if (((this.Reader.LocalName == this.id72_TaskTemplateIds) 
                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                // ReadNull returns true and moves past the element when it has
                                // xsi:nil="true". The list then stays as created above, so a nil
                                // collection reads as empty, not null.
                                if (!this.ReadNull()) {
                                    if ((o.TaskTemplateIds == null)) {
                                        o.TaskTemplateIds = new System.Collections.Generic.List<string>() ;
                                    }
                                    System.Collections.Generic.List<string> templateIds = o.TaskTemplateIds;
                                    if (this.Reader.IsEmptyElement) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations5 = 0;
                                        int readerCount5 = this.ReaderCount;
                                        while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((this.Reader.LocalName == this.id73_TaskTemplateId) 
                                                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                                                    // ReadElementString returns the text of one
                                                    // TaskTemplateId element and moves past it. The text
                                                    // is added unchanged, so duplicate ids are kept in
                                                    // document order.
                                                    templateIds.Add(this.Reader.ReadElementString());
                                                }
                                                else {
                                                    // Children with other names, and non-element content
                                                    // in the else branch, go to UnknownNode with the
                                                    // expected element name, and the read carries on.
                                                    this.UnknownNode(null, @":TaskTemplateId");
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, @":TaskTemplateId");
                                            }
                                            this.Reader.MoveToContent();
                                            // CheckReaderCount guards the loop against running on
                                            // without moving the reader. Each nested loop keeps
                                            // its own counter pair, so the inner and outer checks
                                            // stay separate.
                                            this.CheckReaderCount(ref whileIterations5, ref readerCount5);
                                        }
                                        // Consumes the closing TaskTemplateIds tag so the outer
                                        // loop continues at the next sibling.
                                        this.ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state = 1;
                            }
                            break;
                        case 1:
                            if (((this.Reader.LocalName == this.id46_Files) 
                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                if (!this.ReadNull()) {
                                    if ((o.Files == null)) {
                                        o.Files = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile>() ;
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskFile> files = o.Files;
                                    if (this.Reader.IsEmptyElement) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations6 = 0;
                                        int readerCount6 = this.ReaderCount;
                                        while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((this.Reader.LocalName == this.id74_TaskFile) 
                                                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                                                    if ((files == null)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        // Each TaskFile entry is read by Read17_TaskFile
                                                        // with isNullable false and checkType true, and the
                                                        // results are appended in document order.
                                                        files.Add(this.Read17_TaskFile(false, true));
                                                    }
                                                }
                                                else {
                                                    this.UnknownNode(null, @":TaskFile");
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, @":TaskFile");
                                            }
                                            this.Reader.MoveToContent();
                                            this.CheckReaderCount(ref whileIterations6, ref readerCount6);
                                        }
                                        this.ReadEndElement();
                                    }
                                }
                            }
                            else {
                                // A task with no Files element reaches this line on its first
                                // later child, so skipping a section only advances state.
                                state = 2;
                            }
                            break;
                        case 2:
                            if (((this.Reader.LocalName == this.id75_OutputFiles) 
                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                if (!this.ReadNull()) {
                                    if ((o.OutputFiles == null)) {
                                        o.OutputFiles = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile>() ;
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.OutputFile> outputFiles = o.OutputFiles;
                                    if (this.Reader.IsEmptyElement) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations7 = 0;
                                        int readerCount7 = this.ReaderCount;
                                        while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((this.Reader.LocalName == this.id76_OutputFile) 
                                                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                                                    if ((outputFiles == null)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        // OutputFiles, Reports and Parameters use the same
                                                        // list pattern as Files, each with its own entry
                                                        // name and Read method, and each keeps entries in
                                                        // document order.
                                                        outputFiles.Add(this.Read18_OutputFile(false, true));
                                                    }
                                                }
                                                else {
                                                    this.UnknownNode(null, @":OutputFile");
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, @":OutputFile");
                                            }
                                            this.Reader.MoveToContent();
                                            this.CheckReaderCount(ref whileIterations7, ref readerCount7);
                                        }
                                        this.ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state = 3;
                            }
                            break;
                        case 3:
                            if (((this.Reader.LocalName == this.id77_Reports) 
                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                if (!this.ReadNull()) {
                                    if ((o.Reports == null)) {
                                        o.Reports = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport>() ;
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskReport> reports = o.Reports;
                                    if (this.Reader.IsEmptyElement) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations8 = 0;
                                        int readerCount8 = this.ReaderCount;
                                        while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((this.Reader.LocalName == this.id78_Report) 
                                                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                                                    if ((reports == null)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        // Report entries are read by Read12_TaskReport into
                                                        // the Reports list created at the top.
                                                        reports.Add(this.Read12_TaskReport(false, true));
                                                    }
                                                }
                                                else {
                                                    this.UnknownNode(null, @":Report");
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, @":Report");
                                            }
                                            this.Reader.MoveToContent();
                                            this.CheckReaderCount(ref whileIterations8, ref readerCount8);
                                        }
                                        this.ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state = 4;
                            }
                            break;
                        case 4:
                            if (((this.Reader.LocalName == this.id79_Parameters) 
                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                if (!this.ReadNull()) {
                                    if ((o.Parameters == null)) {
                                        o.Parameters = new System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter>() ;
                                    }
                                    System.Collections.Generic.List<Garletor.ProjectApi.Implementation.Xml.TaskParameter> parameters = o.Parameters;
                                    if (this.Reader.IsEmptyElement) {
                                        this.Reader.Skip();
                                    }
                                    else {
                                        this.Reader.ReadStartElement();
                                        this.Reader.MoveToContent();
                                        int whileIterations9 = 0;
                                        int readerCount9 = this.ReaderCount;
                                        while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                    && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                if (((this.Reader.LocalName == this.id80_TaskParameter) 
                                                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                                                    if ((parameters == null)) {
                                                        this.Reader.Skip();
                                                    }
                                                    else {
                                                        // TaskParameter entries are read by
                                                        // Read19_TaskParameter below, which takes each
                                                        // entry's Name attribute and optional Value child.
                                                        parameters.Add(this.Read19_TaskParameter(false, true));
                                                    }
                                                }
                                                else {
                                                    this.UnknownNode(null, @":TaskParameter");
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, @":TaskParameter");
                                            }
                                            this.Reader.MoveToContent();
                                            this.CheckReaderCount(ref whileIterations9, ref readerCount9);
                                        }
                                        this.ReadEndElement();
                                    }
                                }
                            }
                            else {
                                state = 5;
                            }
                            break;
                        // State 5 accepts at most one Result element. state becomes 6 whether or
                        // not the element matched, so a second Result, or an earlier section
                        // arriving late, reaches the default branch. Example: a Reports element
                        // after Result goes to UnknownNode and adds nothing to the list.
                        case 5:
                            if (((this.Reader.LocalName == this.id48_Result) 
                                        && (this.Reader.NamespaceURI == this.id2_Item))) {
                                // Without a Result element, Result keeps the value it had after
                                // construction. With one, Result is replaced by what
                                // Read15_ExecutionResult returns.
                                o.Result = this.Read15_ExecutionResult(false, true);
                            }
                            state = 6;
                            break;
                        // UnknownNode gets the task object, so any unknown-node handling sees
                        // which ManualTask was being filled. The element is not added to the task.
                        default:
                            this.UnknownNode(((object)(o)), null);
                            break;
                    }
                }
                else {
                    // Non-element content between children, such as stray text, is reported
                    // against the task and not stored.
                    this.UnknownNode(((object)(o)), null);
                }
                this.Reader.MoveToContent();
                // This check covers the outer loop. An element that advances state without being
                // consumed starts an extra pass that does not move the reader.
                this.CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            // Consumes the task's closing tag, which leaves the caller's reader on the node after
            // this element.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one TaskParameter element: the Name attribute and at most one leading Value child.
        /// isNullable and checkType work as in Read22_ManualTask, with TaskParameter as the
        /// expected xsi:type.
        /// </summary>
        private Garletor.ProjectApi.Implementation.Xml.TaskParameter Read19_TaskParameter(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != this.id80_TaskParameter) 
                        || (xsiType.Namespace != this.id2_Item)))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            Garletor.ProjectApi.Implementation.Xml.TaskParameter o = new Garletor.ProjectApi.Implementation.Xml.TaskParameter();
            // The flag for Name makes a repeated Name attribute fail its test and go to
            // UnknownNode, so the first Name wins.
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if (((!paramsRead[1] && (this.Reader.LocalName == this.id62_Name)) 
                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                    o.Name = this.Reader.Value;
                    paramsRead[1] = true;
                }
                else {
                    // xmlns declarations are ignored. Any other attribute is reported with Name as
                    // the only accepted attribute.
                    if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                        this.UnknownNode(((object)(o)), @":Name");
                    }
                }
            }
            this.Reader.MoveToElement();
            // An empty TaskParameter element stops here, with Value left as it was after
            // construction.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            // state 0 means the first child element has not yet been seen. Only that first child
            // may supply Value.
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations11 = 0;
            int readerCount11 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // After the first child, whether it matched or not, state is 1 and every later
                    // element goes to UnknownNode.
                    if ((state == 0)) {
                        if (((this.Reader.LocalName == this.id81_Value) 
                                    && (this.Reader.NamespaceURI == this.id2_Item))) {
                            // Value is filled by Read1_Object with isNullable false and checkType
                            // true.
                            o.Value = this.Read1_Object(false, true);
                        }
                        // Example: in a TaskParameter with children Other and then Value, Other
                        // moves state to 1 without being consumed. The next pass sends Other to
                        // UnknownNode, then Value as well, so Value stays unset.
                        state = 1;
                    }
                    else {
                        this.UnknownNode(((object)(o)), null);
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), null);
                }
                this.Reader.MoveToContent();
                // CheckReaderCount guards this loop in the same way. The pass that only changes
                // state does not move the reader.
                this.CheckReaderCount(ref whileIterations11, ref readerCount11);
            }
            // Consumes the parameter's closing tag, so the Parameters loop in Read22_ManualTask
            // continues at the next entry.
            this.ReadEndElement();
            return o;
        }
    }
}
