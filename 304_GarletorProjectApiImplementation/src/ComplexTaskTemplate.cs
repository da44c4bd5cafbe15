/*
 * Wraps the workflow's XML record of a complex task and reads its id, name and description
 * straight from it. Its sub-tasks are stored only as template ids, which are looked up through the
 * workflow each time they are read. The file type it generates and the file types it accepts come
 * from the last and the first of those looked-up templates.
 */
using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A task template that runs other task templates one after another.
    /// </summary>
    public class ComplexTaskTemplate : AbstractTaskTemplate, IComplexTaskTemplate
    {
        /// <summary>
        /// Shared with XmlComplexTaskTemplate, so a change made through the SubTaskTemplates setter
        /// shows there too.
        /// </summary>
        private readonly Xml.ComplexTaskTemplate _xml;

        internal ComplexTaskTemplate(Workflow workflow, Xml.ComplexTaskTemplate xml)
            : base(workflow)
        {
            _xml = xml;
        }

        internal Xml.ComplexTaskTemplate XmlComplexTaskTemplate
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

        /// <summary>
        /// The templates the workflow knows under the sub-task ids; ids it does not know are left
        /// out.
        /// </summary>
        public ITaskTemplate[] SubTaskTemplates
        {
            get
            {
                return _xml.SubTaskTemplates
                    .Select(s => Workflow.GetTaskTemplateById(s.TaskTemplateId))
                    .Where(t => t != null)
                    .ToArray();
            }
            set
            {
                // Keeps the order and stores ids only. A null value empties the list, and null
                // entries are dropped: [A, null, B] stores the ids of A and B.
                _xml.SubTaskTemplates = (value ?? new ITaskTemplate[0])
                    .Where(t => t != null)
                    .Select(t => new Xml.SubTaskTemplate { TaskTemplateId = t.Id })
                    .ToList();
            }
        }

        public override TaskFileType GeneratedFileType
        {
            get
            {
                // The list is looked up once into a local. The output is that of the last step:
                // sub-tasks [A, B] give B's generated type, and none give None.
                ITaskTemplate[] subTemplates = SubTaskTemplates;
                return subTemplates.Length == 0 ? TaskFileType.None : subTemplates[subTemplates.Length - 1].GeneratedFileType;
            }
        }

        public override TaskFileType[] SupportedFileTypes
        {
            get
            {
                ITaskTemplate[] subTemplates = SubTaskTemplates;
                // Only the first step's accepted types count. With no sub-tasks this returns a new
                // empty array.
                return subTemplates.Length == 0 ? new TaskFileType[0] : subTemplates[0].SupportedFileTypes;
            }
        }
    }
}
