/*
 * Wizard page control that exposes a server name, target languages and an assignment collection as
 * WPF dependency properties and forwards each new value to a view model kept in its own XAML
 * resources. Bindings or code set a property, its registered change callback fires, and the
 * callback writes the value onto the matching view model property, so the view model sees a value
 * only after it has changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Views
{
    /// <summary>
    /// Interaction logic for ProjectPlanningAndAssignmentsView.xaml
    /// </summary>
    public partial class ProjectPlanningAndAssignmentsView : UserControl, IWizardControl, IDisposable
    {
        /// <summary>
        /// Registered during type initialization with a null default, so the callback first runs
        /// when a non-null value is set, never for the default itself.
        /// </summary>
        public static readonly DependencyProperty ServerProperty = RegisterProperty<string>("Server", (s, e) => s.OnServerChanged(e));
        public static readonly DependencyProperty TargetLanguagesProperty = RegisterProperty<IEnumerable<Language>>("TargetLanguages", (s, e) => s.OnTargetLanguagesChanged(e));
        public static readonly DependencyProperty AssignmentsProperty = RegisterProperty<ObservableCollection<ProjectAssignment>>("Assignments", (s, e) => s.OnAssignmentsChanged(e));

        public ProjectPlanningAndAssignmentsView()
        {
            InitializeComponent();

            // Runs after InitializeComponent because the change callback reaches the view model
            // through Resources, which the XAML load fills; this gives the view model an empty,
            // non-null collection from the start.
            this.Assignments = new ObservableCollection<ProjectAssignment>();
        }

        public string Server
        {
            get { return (string) GetValue(ServerProperty); }
            set { SetValue(ServerProperty, value); }
        }

        public IEnumerable<Language> TargetLanguages
        {
            get { return (IEnumerable<Language>)GetValue(TargetLanguagesProperty); }
            set { SetValue(TargetLanguagesProperty, value); }
        }

        public ObservableCollection<ProjectAssignment> Assignments
        {
            get { return (ObservableCollection<ProjectAssignment>) GetValue(AssignmentsProperty); }
            set { SetValue(AssignmentsProperty, value); }
        }

        protected ProjectPlanningAndAssignmentsViewModel Model
        {
            // Looked up on every access rather than cached, so the key must match the resource
            // declared in the XAML.
            get { return (ProjectPlanningAndAssignmentsViewModel)Resources["ProjectPlanningAndAssignmentsViewModel"]; }
        }

        void OnServerChanged(string newValue)
        {
            this.Model.Server = newValue;
        }

        void OnTargetLanguagesChanged(IEnumerable<Language> newValue)
        {
            this.Model.TargetLanguages = newValue;
        }

        void OnAssignmentsChanged(ObservableCollection<ProjectAssignment> newValue)
        {
            this.Model.Assignments = newValue;
        }

        static DependencyProperty RegisterProperty<T>(string name, Action<ProjectPlanningAndAssignmentsView, T> onChanged)
        {
            // Wraps the typed callback so each property gets its sender cast to this view and
            // NewValue cast to T; WPF invokes it only when the stored value actually changes.
            return DependencyProperty.Register(name, typeof(T), typeof(ProjectPlanningAndAssignmentsView), new FrameworkPropertyMetadata(default(T), FrameworkPropertyMetadataOptions.AffectsRender, (s, e) => onChanged(((ProjectPlanningAndAssignmentsView)s), (T)e.NewValue)));
        }

        public void Dispose() { }
    }
}
