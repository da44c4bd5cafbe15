/*
 * Holds one task history detail row: a label, its text and a status icon, all set by the
 * constructor and changeable through plain setters. ToString returns SelectedCellString instead of
 * either text, so string conversion shows whichever cell text was last stored.
 */
using MideLix.ProjectManagement.UI.Interfaces.Model;
using System.ComponentModel;

namespace MideLix.ProjectManagement.UI.Model.TaskHistory
{
    public class TaskDetailsModel : INotifyPropertyChanged, ITaskDetailsModel
    {
        private string _detailName;
        private string _detail;
        private ITaskStatusIcon _taskStatusIcon;
        /// <summary>
        /// The constructor never sets this, so ToString returns null until something assigns it.
        /// </summary>
        private string _selectedCellString;

        public event PropertyChangedEventHandler PropertyChanged;

        public TaskDetailsModel(string detailName, string detail, ITaskStatusIcon taskStatusIcon)
        {
            DetailName = detailName;
            Detail = detail;
            TaskStatusIcon = taskStatusIcon;
        }

        public string DetailName
        {
            get => _detailName;
            set => _detailName = value;
        }

        public string Detail
        {
            get => _detail;
            set => _detail = value;
        }

        public ITaskStatusIcon TaskStatusIcon
        {
            get => _taskStatusIcon;
            set => _taskStatusIcon = value;
        }

        public string SelectedCellString
        {
            get => _selectedCellString;
            set => _selectedCellString = value;
        }

        public override string ToString()
        {
            return SelectedCellString;
        }
    }
}
