/*
 * Presents a manual task template backed by its XML record. Every property reads the wrapped
 * Xml.ManualTaskTemplate, and setting the stage writes back to it, so all changes live in that
 * record.
 */
using System;
using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The template of a task done by a person.
    /// </summary>
    public class ManualTaskTemplate : AbstractTaskTemplate, IManualTaskTemplate
    {
        private readonly Xml.ManualTaskTemplate _xml;

        internal ManualTaskTemplate(Workflow workflow, Xml.ManualTaskTemplate xml)
            : base(workflow)
        {
            _xml = xml;
        }

        internal Xml.ManualTaskTemplate XmlManualTaskTemplate
        {
            get { return _xml; }
        }

        public override string Id
        {
            get { return _xml.Id; }
        }

        public override string Name
        {
            get { return _xml.Name; }
        }

        public override string Description
        {
            get { return _xml.Description; }
        }

        public WorkflowStage WorkflowStage
        {
            get { return (WorkflowStage)Enum.Parse(typeof(WorkflowStage), _xml.WorkflowStageType.ToString()); }
            // The stage is mapped between the two enums by member name, so both enums must share
            // names; a name missing from the target enum makes Enum.Parse throw.
            set { _xml.WorkflowStageType = (Xml.WorkflowStageType)Enum.Parse(typeof(Xml.WorkflowStageType), value.ToString()); }
        }

        public override bool IsImported
        {
            get { return _xml.IsImported; }
        }

        public override bool IsLocallyExecutable
        {
            get { return _xml.IsLocallyExecutable; }
        }

        public override TaskFileType GeneratedFileType
        {
            // Unless GeneratedFileTypeSpecified is set, the XML value is ignored and None is
            // returned. File types map by number, so XML value 2 becomes TaskFileType 2.
            get { return _xml.GeneratedFileTypeSpecified ? (TaskFileType)(int)_xml.GeneratedFileType : TaskFileType.None; }
        }

        public override TaskFileType[] SupportedFileTypes
        {
            get { return _xml.SupportedFileTypes.Select(t => (TaskFileType)(int)t.FileType).ToArray(); }
        }
    }
}
