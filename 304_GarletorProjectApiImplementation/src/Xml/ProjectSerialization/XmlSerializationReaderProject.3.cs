/*
 * Rebuilds FileStatus, Task and TaskParameter objects from an XmlReader that is positioned on
 * their elements. Each method follows the same pattern: it optionally checks xsi:nil and xsi:type,
 * creates the object, copies the recognized attributes into properties, and then walks the child
 * nodes until the matching end element. Read44_Task passes each TaskFile, Report and TaskParameter
 * child to Read41_TaskFile, Read39_TaskReport and Read42_TaskParameter. Read42_TaskParameter in
 * turn passes its Value child to Read1_Object. All of these methods share the base reader's Reader
 * cursor, so each must leave it just past its own element for the caller's loop to continue.
 */
namespace Garletor.ProjectApi.Implementation.Xml.ProjectSerialization {
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    public partial class XmlSerializationReaderProject : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Reads one FileStatus element whose data lives entirely in attributes. Child nodes are
        /// passed to UnknownNode and never stored. When isNullable is true, an xsi:nil element
        /// yields null. When checkType is true, a mismatching xsi:type throws.
        /// </summary>
        FileStatus Read25_FileStatus(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                // An absent xsi:type is accepted. A present one must match both name and
                // namespace, otherwise the empty branch is bypassed and the exception below is
                // thrown.
                if ((xsiType == null) || (((object)xsiType.Name == (object)this.id63_FileStatus) && ((object)xsiType.Namespace == (object)this.id2_Item))) {
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // Null is returned only after the type check, so an xsi:nil element that also carries
            // a wrong xsi:type still throws.
            if ((isNull == true)) {
                return null;
            }
            FileStatus o = new FileStatus();
            // There is one flag per recognized attribute. Once a flag is set, a second attribute
            // with the same name no longer matches its branch and falls through to the xmlns check
            // and UnknownNode.
            bool[] paramsRead = new bool[9];
            while (this.Reader.MoveToNextAttribute()) {
                // Names are compared with (object) casts, so this is reference equality on the
                // string instances, not a comparison of their text.
                if (!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)this.id3_Guid) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    // XmlConvert.ToGuid throws a FormatException on text that is not a GUID, which
                    // aborts the whole read.
                    o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)this.id4_ExternalId) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && ((object)(this.Reader.LocalName) == (object)this.id69_Name) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.Name = Reader.Value;
                    paramsRead[2] = true;
                }
                else if (!paramsRead[3] && ((object)(this.Reader.LocalName) == (object)this.id68_Description) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.Description = Reader.Value;
                    paramsRead[3] = true;
                }
                else if (!paramsRead[4] && ((object)(this.Reader.LocalName) == (object)this.id76_IsBilingual) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    // XmlConvert.ToBoolean accepts "true", "false", "1" and "0". For example,
                    // IsBilingual="1" sets true, while "yes" throws. IsBilingual gets no Specified
                    // flag, so an omitted attribute and "false" leave the same value.
                    o.IsBilingual = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    paramsRead[4] = true;
                }
                else if (!paramsRead[5] && ((object)(this.Reader.LocalName) == (object)this.id77_IsConstant) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.IsConstant = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    // The Specified flag records that the attribute was present, so a missing
                    // IsConstant leaves the flag false instead of looking like an explicit false.
                    o.IsConstantSpecified = true;
                    paramsRead[5] = true;
                }
                else if (!paramsRead[6] && ((object)(this.Reader.LocalName) == (object)this.id78_IsOriginal) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.IsOriginal = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    o.IsOriginalSpecified = true;
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && ((object)(this.Reader.LocalName) == (object)this.id79_IsReviewed) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.IsReviewed = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    o.IsReviewedSpecified = true;
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && ((object)(this.Reader.LocalName) == (object)this.id80_IsAutomatic) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.IsAutomatic = System.Xml.XmlConvert.ToBoolean(Reader.Value);
                    o.IsAutomaticSpecified = true;
                    paramsRead[8] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :Name, :Description, :IsBilingual, :IsConstant, :IsOriginal, :IsReviewed, :IsAutomatic");
                }
            }
            // Returns the cursor from the last attribute to the element itself, which
            // IsEmptyElement and the reads below depend on.
            this.Reader.MoveToElement();
            // A self-closing element has no end tag to consume, so Skip moves past it and the
            // object is returned with only its attribute values.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // whileIterations1 and readerCount1 are handed to CheckReaderCount on each pass, so
            // the loop's passes can be checked against ReaderCount.
            int whileIterations1 = 0;
            int readerCount1 = this.ReaderCount;
            // The loop stops at this element's end tag. The XmlNodeType.None test also ends it
            // when the input runs out.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && ((System.Xml.XmlNodeType.None) != Reader.NodeType))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // FileStatus expects no child content, so elements and other nodes alike go to
                    // UnknownNode.
                    this.UnknownNode(((object)(o)), "");
                }
                else {
                    this.UnknownNode(((object)(o)), "");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // Consumes the closing tag so the caller's loop resumes at the next sibling.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a Task. Twelve attributes map to scalar properties, and up to four wrapper
        /// elements (AssignedTo, Files, Reports and Parameters) fill lists, expected in that order.
        /// </summary>
        Task Read44_Task(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if ((xsiType == null) || (((object)xsiType.Name == (object)this.id27_Task) && ((object)xsiType.Namespace == (object)this.id2_Item))) {
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            Task o = new Task();
            // The four lists are created before any reading, so a Task read from an empty element
            // still has non-null collections. A list the constructor has already created is kept.
            if ((o.AssignedTo == null)) {
                o.AssignedTo = new List<string>();
            }
            if ((o.Files == null)) {
                o.Files = new List<TaskFile>();
            }
            if ((o.Reports == null)) {
                o.Reports = new List<TaskReport>();
            }
            if ((o.Parameters == null)) {
                o.Parameters = new List<TaskParameter>();
            }
            bool[] paramsRead = new bool[16];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && ((object)(this.Reader.LocalName) == (object)this.id3_Guid) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)this.id4_ExternalId) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.ExternalId = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!paramsRead[6] && ((object)(this.Reader.LocalName) == (object)this.id41_PercentComplete) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    // XmlConvert.ToInt32 throws on non-integer text and on values outside the
                    // Int32 range. Nothing here limits the value to a percentage range.
                    o.PercentComplete = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[6] = true;
                }
                else if (!paramsRead[7] && ((object)(this.Reader.LocalName) == (object)this.id40_Status) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    // The Status attribute text is converted by Read43_TaskStatus, and its result
                    // is stored directly.
                    o.Status = Read43_TaskStatus(Reader.Value);
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && ((object)(this.Reader.LocalName) == (object)this.id81_Result) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.Result = Reader.Value;
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && ((object)(this.Reader.LocalName) == (object)this.id82_ComplexTaskTemplateGuid) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.ComplexTaskTemplateGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[9] = true;
                }
                else if (!paramsRead[10] && ((object)(this.Reader.LocalName) == (object)this.id72_TaskTemplateGuid) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.TaskTemplateGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[10] = true;
                }
                else if (!paramsRead[11] && ((object)(this.Reader.LocalName) == (object)this.id83_CreatedAt) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    // ToDateTime parses the XML date-time text. CreatedAt has no Specified flag,
                    // unlike CompletedAt and StartedAt below.
                    o.CreatedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    paramsRead[11] = true;
                }
                else if (!paramsRead[12] && ((object)(this.Reader.LocalName) == (object)this.id84_PredecessorTaskGuid) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.PredecessorTaskGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
                    paramsRead[12] = true;
                }
                else if (!paramsRead[13] && ((object)(this.Reader.LocalName) == (object)this.id85_CreatedBy) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.CreatedBy = Reader.Value;
                    paramsRead[13] = true;
                }
                else if (!paramsRead[14] && ((object)(this.Reader.LocalName) == (object)this.id86_CompletedAt) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.CompletedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    // CompletedAtSpecified and StartedAtSpecified separate an omitted timestamp
                    // from one that was actually read.
                    o.CompletedAtSpecified = true;
                    paramsRead[14] = true;
                }
                else if (!paramsRead[15] && ((object)(this.Reader.LocalName) == (object)this.id87_StartedAt) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.StartedAt = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.Value);
                    o.StartedAtSpecified = true;
                    paramsRead[15] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)), ":Guid, :ExternalId, :PercentComplete, :Status, :Result, :ComplexTaskTemplateGuid, :TaskTemplateGuid, :CreatedAt, :PredecessorTaskGuid, :CreatedBy, :CompletedAt, :StartedAt");
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            // state enforces the order AssignedTo, Files, Reports, Parameters. Each case reads its
            // wrapper while the current element matches. Otherwise it advances state without
            // consuming the element, so the same element is retested against the next case on the
            // next pass.
            int state = 0;
            this.Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && ((System.Xml.XmlNodeType.None) != this.Reader.NodeType))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    {
                        switch (state) {
                            // Worked trace: with children AssignedTo, AssignedTo, Reports, state
                            // stays 0 for both AssignedTo elements. Reports then fails cases 0 and
                            // 1 before case 2 reads it. With Files before AssignedTo, the later
                            // AssignedTo reaches state 4 and goes to UnknownNode.
                            case 0:
                                if (((object)(this.Reader.LocalName) == (object)this.id88_AssignedTo) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item)) {
                                    // An xsi:nil wrapper breaks out here, leaving the list as
                                    // already built and state unchanged.
                                    if (this.ReadNull()) {
                                        break;
                                    }
                                    if ((o.AssignedTo == null)) {
                                        o.AssignedTo = new List<string>();
                                    }
                                    // Items are appended to the existing list, so repeated
                                    // AssignedTo wrappers accumulate into one list instead of
                                    // replacing it.
                                    System.Collections.Generic.List<string> assignedTo = (o.AssignedTo);
                                    // An empty <AssignedTo/> is skipped and adds no items.
                                    if ((this.Reader.IsEmptyElement)) {
                                        this.Reader.Skip();
                                        break;
                                    }
                                    this.Reader.ReadStartElement();
                                    this.Reader.MoveToContent();
                                    int whileIterations2 = 0;
                                    int readerCount2 = this.ReaderCount;
                                    while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                && ((System.Xml.XmlNodeType.None) != this.Reader.NodeType))) {
                                        if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                            if (((object)(this.Reader.LocalName) == (object)this.id89_AssignedToUser) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item)) {
                                                // ReadElementString returns the text of one
                                                // AssignedToUser element and moves past it. An
                                                // AssignedToUser that contains child elements makes
                                                // it throw.
                                                assignedTo.Add(Reader.ReadElementString());
                                            }
                                            else {
                                                // Any other child inside the wrapper goes to
                                                // UnknownNode, with AssignedToUser given as the
                                                // expected name.
                                                this.UnknownNode(null, ":AssignedToUser");
                                            }
                                        }
                                        else {
                                            this.UnknownNode(null, ":AssignedToUser");
                                        }
                                        this.Reader.MoveToContent();
                                        this.CheckReaderCount(ref whileIterations2, ref readerCount2);
                                    }
                                    // Closes the wrapper. The outer loop then sees the next
                                    // sibling with state still 0, so another AssignedTo may
                                    // follow.
                                    this.ReadEndElement();
                                    break;
                                }
                                // Reaching this line means the current element is not AssignedTo.
                                // The state moves on, and the break leaves the reader on the same
                                // element.
                                state = 1;
                                break;
                            case 1:
                                if (((object)(this.Reader.LocalName) == (object)this.id47_Files) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item)) {
                                    if (this.ReadNull()) {
                                        break;
                                    }
                                    if ((o.Files == null)) {
                                        o.Files = new List<TaskFile>();
                                    }
                                    System.Collections.Generic.List<TaskFile> files = (o.Files);
                                    if ((this.Reader.IsEmptyElement)) {
                                        this.Reader.Skip();
                                        break;
                                    }
                                    this.Reader.ReadStartElement();
                                    this.Reader.MoveToContent();
                                    int whileIterations3 = 0;
                                    int readerCount3 = this.ReaderCount;
                                    while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                && ((System.Xml.XmlNodeType.None) != this.Reader.NodeType))) {
                                        if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                            if (((object)(this.Reader.LocalName) == (object)this.id90_TaskFile) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item)) {
                                                if ((files == null)) {
                                                    Reader.Skip();
                                                }
                                                else {
                                                    // Each TaskFile element becomes one entry, read by
                                                    // Read41_TaskFile with checkType true and added in
                                                    // document order.
                                                    files.Add(Read41_TaskFile(false, true));
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, ":TaskFile");
                                            }
                                        }
                                        else {
                                            this.UnknownNode(null, ":TaskFile");
                                        }
                                        this.Reader.MoveToContent();
                                        this.CheckReaderCount(ref whileIterations3, ref readerCount3);
                                    }
                                    this.ReadEndElement();
                                    break;
                                }
                                state = 2;
                                break;
                            case 2:
                                if (((object)(this.Reader.LocalName) == (object)this.id91_Reports) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item)) {
                                    if (this.ReadNull()) {
                                        break;
                                    }
                                    if ((o.Reports == null)) {
                                        o.Reports = new List<TaskReport>();
                                    }
                                    System.Collections.Generic.List<TaskReport> reports = (o.Reports);
                                    if ((this.Reader.IsEmptyElement)) {
                                        this.Reader.Skip();
                                        break;
                                    }
                                    this.Reader.ReadStartElement();
                                    this.Reader.MoveToContent();
                                    int whileIterations4 = 0;
                                    int readerCount4 = this.ReaderCount;
                                    while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                && ((System.Xml.XmlNodeType.None) != this.Reader.NodeType))) {
                                        if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                            if (((object)(this.Reader.LocalName) == (object)this.id92_Report) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item)) {
                                                if ((reports == null)) {
                                                    Reader.Skip();
                                                }
                                                else {
                                                    // Each Report element yields one TaskReport via
                                                    // Read39_TaskReport, appended in document order.
                                                    reports.Add(Read39_TaskReport(false, true));
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, ":Report");
                                            }
                                        }
                                        else {
                                            this.UnknownNode(null, ":Report");
                                        }
                                        this.Reader.MoveToContent();
                                        this.CheckReaderCount(ref whileIterations4, ref readerCount4);
                                    }
                                    this.ReadEndElement();
                                    break;
                                }
                                state = 3;
                                break;
                            case 3:
                                // Parameters is the last expected wrapper. Any element that fails
                                // this test moves state to 4 and is then handled by the default
                                // case.
                                if (((object)(this.Reader.LocalName) == (object)this.id93_Parameters) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item)) {
                                    if (this.ReadNull()) {
                                        break;
                                    }
                                    if ((o.Parameters == null)) {
                                        o.Parameters = new List<TaskParameter>();
                                    }
                                    System.Collections.Generic.List<TaskParameter> parameters = (o.Parameters);
                                    if ((this.Reader.IsEmptyElement)) {
                                        this.Reader.Skip();
                                        break;
                                    }
                                    this.Reader.ReadStartElement();
                                    this.Reader.MoveToContent();
                                    int whileIterations5 = 0;
                                    int readerCount5 = this.ReaderCount;
                                    while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                && ((System.Xml.XmlNodeType.None) != this.Reader.NodeType))) {
                                        if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                            if (((object)(this.Reader.LocalName) == (object)this.id94_TaskParameter) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item)) {
                                                if ((parameters == null)) {
                                                    Reader.Skip();
                                                }
                                                else {
                                                    // Each TaskParameter element is read by
                                                    // Read42_TaskParameter below and appended in
                                                    // document order.
                                                    parameters.Add(Read42_TaskParameter(false, true));
                                                }
                                            }
                                            else {
                                                this.UnknownNode(null, ":TaskParameter");
                                            }
                                        }
                                        else {
                                            this.UnknownNode(null, ":TaskParameter");
                                        }
                                        this.Reader.MoveToContent();
                                        this.CheckReaderCount(ref whileIterations5, ref readerCount5);
                                    }
                                    this.ReadEndElement();
                                    break;
                                }
                                state = 4;
                                break;
                            default:
                                // Elements after Parameters, or elements that arrive after their
                                // own case has been passed, go to UnknownNode.
                                this.UnknownNode(((object)(o)));
                                break;
                        }
                    }
                }
                else {
                    // Text and other non-element content directly inside Task also goes to
                    // UnknownNode.
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // Consumes </Task> so the caller continues with the node after it.
            this.ReadEndElement();
            return o;
        }    
        
        /// <summary>
        /// Reads a TaskParameter: one Name attribute plus at most one Value child element, whose
        /// content is read by Read1_Object.
        /// </summary>
        TaskParameter Read42_TaskParameter(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                if ((xsiType == null) || (((object)xsiType.Name == (object)this.id94_TaskParameter) && ((object)xsiType.Namespace == (object)this.id2_Item))) {
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            TaskParameter o = new TaskParameter();
            // Name is tracked in slot 1 of the flag array, so a second Name attribute falls
            // through to the UnknownNode branch.
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if (!paramsRead[1] && ((object)(this.Reader.LocalName) == (object)this.id69_Name) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item))
                {
                    o.Name = Reader.Value;
                    paramsRead[1] = true;
                }
                else if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)), ":Name");
                }
            }
            this.Reader.MoveToElement();
            // A self-closing TaskParameter is returned with only Name set, and Value is left as
            // the constructor set it.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            int state0 = 0;
            this.Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && ((System.Xml.XmlNodeType.None) != this.Reader.NodeType))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    {
                        switch (state0) {
                            case 0:
                                // Only the first child element can be Value, because state0
                                // becomes 1 whether or not it matched. For example, in
                                // <Other/><Value/> the Other element moves state0 to 1 without
                                // being consumed. It is then passed to UnknownNode, and so is the
                                // Value after it.
                                if (((object)(this.Reader.LocalName) == (object)this.id95_Value) && ((object)(this.Reader.NamespaceURI) == (object)this.id2_Item)) {
                                    // Read1_Object is called with isNullable false and checkType
                                    // true, and whatever it returns becomes Value.
                                    o.Value = Read1_Object(false, true);
                                }
                                state0 = 1;
                                break;
                            default:
                                this.UnknownNode(((object)(o)));
                                break;
                        }
                    }
                }
                else {
                    // Text and other non-element content inside TaskParameter is passed to
                    // UnknownNode.
                    this.UnknownNode(((object)(o)));
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes </TaskParameter> so the Parameters loop in Read44_Task resumes at the next
            // sibling.
            this.ReadEndElement();
            return o;
        }
    }
}
