/*
 * Wraps a task template as a bindable selection item. It copies the template's id, name and
 * description, and recursively builds a child item for each subtask of a complex template. The
 * parameterless constructor gives an enabled item with no template, whose values are filled in
 * through the setters. Subclasses can override GetTemplate and ValidateInput, which by default
 * return the wrapped template and true.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using ITaskTemplate = Garletor.ProjectApi.ITaskTemplate;

namespace Garletor.TranslationStudio.Common.Tasks.SelectTaskTemplate
{
    internal class TaskTemplateItem : Desktop.Platform.MVVM.ViewModelBase
    {
        private readonly ITaskTemplate _taskTemplate;

        public TaskTemplateItem() : this(null)
        {
        }

        public TaskTemplateItem(ITaskTemplate taskTemplate)
        {
            IsEnabled = true;
            _taskTemplate = taskTemplate;

            // A null template leaves Id, Name, Description and ChildTasks unassigned by this
            // constructor.
            if (taskTemplate == null) return;

            Id = taskTemplate.Id;
            Name = taskTemplate.Name;
            Description = taskTemplate.Description;

            // A template that is not complex gets an empty child list rather than none.
            var subTasks = (taskTemplate as IComplexTaskTemplate)?.SubTaskTemplates.ToList() ?? new List<ITaskTemplate>();

            ChildTasks = new ObservableCollection<TaskTemplateItem>(subTasks.Select(t => new TaskTemplateItem(t)));
        }

        public ObservableCollection<TaskTemplateItem> ChildTasks
        {
            get => Get<ObservableCollection<TaskTemplateItem>>();
            set => Set(value);
        }

        public string CustomToolTip
        {
            get => Get<string>();
            set => Set(value);
        }

        public string Description
        {
            get => Get<string>();
            set => Set(value);
        }

        public string Id
        {
            get => Get<string>();
            set => Set(value);
        }

        public bool IsEnabled
        {
            get => Get<bool>();
            set => Set(value);
        }

        public string Name
        {
            get => Get<string>();
            set => Set(value);
        }

        public virtual ITaskTemplate GetTemplate()
        {
            return _taskTemplate;
        }

        public virtual bool ValidateInput()
        {
            return true;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
