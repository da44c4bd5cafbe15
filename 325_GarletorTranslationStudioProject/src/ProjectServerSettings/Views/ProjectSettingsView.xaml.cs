/*
 * Wizard page control for project server settings that forwards five dependency properties
 * (assignments, server location, the publish-on-server and show-due-date flags, and target
 * languages) to a view model taken from its XAML resources. Each property's change callback writes
 * the new value onto the view model, and every time the control raises Loaded it asks the view
 * model to refresh. A click handler opens a target read from application settings through the
 * shell.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.Properties;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Views
{
    /// <summary>
    /// Interaction logic for ProjectSettingsView.xaml
    /// </summary>
    public partial class ProjectSettingsView : UserControl, IWizardControl, IDisposable
    {
        /// <summary>
        /// Each registration uses a name matching its CLR wrapper, which XAML bindings rely on; the
        /// callback runs only when the stored value changes, so setting the same instance again
        /// does nothing.
        /// </summary>
        public static readonly DependencyProperty AssignmentsProperty = RegisterProperty<ObservableCollection<ProjectAssignment>>("Assignments", (s, e) => s.OnAssignmentsChanged(e));
        public static readonly DependencyProperty ProjectServerLocationProperty = RegisterProperty<ProjectServerLocation>("ProjectServerLocation", (s, e) => s.OnProjectServerLocationChanged(e));
        public static readonly DependencyProperty PublishOnServerProperty = RegisterProperty<Ref<bool>>("PublishOnServer", (s, e) => s.OnPublishOnServerChanged(e));
        public static readonly DependencyProperty TargetLanguagesProperty = RegisterProperty<IEnumerable<Language>>("TargetLanguages", (s, e) => s.OnTargetLanguagesChanged(e));
        public static readonly DependencyProperty ShowDueDateProperty = RegisterProperty<Ref<bool>>("ShowDueDate", (s, e) => s.OnShowDueDateChanged(e));

        public ProjectSettingsView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since the callback reaches the view model through
            // Resources; the view model receives an empty collection before anything external is
            // bound.
            this.Assignments = new ObservableCollection<ProjectAssignment>();

            // Loaded can fire more than once, for example when the control leaves and re-enters
            // the visual tree, so TriggerRefresh may run repeatedly over the control's life.
            this.Loaded += (s, e) => Model.TriggerRefresh();
        }

        public ObservableCollection<ProjectAssignment> Assignments
        {
            get
            {
                return (ObservableCollection<ProjectAssignment>) GetValue(AssignmentsProperty);
            }
            set
            {
                SetValue(AssignmentsProperty, value);
            }
        }

        public ProjectServerLocation ProjectServerLocation
        {
            get
            {
                return (ProjectServerLocation) GetValue(ProjectServerLocationProperty);
            }
            set
            {
                SetValue(ProjectServerLocationProperty, value);
            }
        }

        public Ref<bool> PublishOnServer
        {
            get
            {
                return (Ref<bool>)GetValue(PublishOnServerProperty);
            }
            set
            {
                SetValue(PublishOnServerProperty, value);
            }
        }

        public Ref<bool> ShowDueDate
        {
            get
            {
                return (Ref<bool>)GetValue(ShowDueDateProperty);
            }
            set
            {
                SetValue(ShowDueDateProperty, value);
            }
        }

        public IEnumerable<Language> TargetLanguages
        {
            get { return (IEnumerable<Language>)GetValue(TargetLanguagesProperty); }
            set { SetValue(TargetLanguagesProperty, value); }
        }

        protected ProjectSettingsViewModel Model
        {
            // Fetched from Resources on every access; the key must match the resource declared in
            // the XAML.
            get { return (ProjectSettingsViewModel) Resources["ProjectSettingsViewModel"]; }
        }

        private void GroupShareLearnMore_Click(object sender, RoutedEventArgs e)
        {
            // UseShellExecute is set explicitly because its default is false on .NET Core; with
            // it, the setting's value is opened by whatever program the shell associates with it
            // instead of being started as an executable.
            Process.Start(new ProcessStartInfo(Properties.Settings.Default.AboutGroupShare) { UseShellExecute = true });
        }

        private void OnAssignmentsChanged(ObservableCollection<ProjectAssignment> newValue)
        {
            Model.Assignments = newValue;
        }

        private void OnProjectServerLocationChanged(ProjectServerLocation newValue)
        {
            Model.ProjectServerLocation = newValue;
        }

        private void OnPublishOnServerChanged(Ref<bool> newValue)
        {
            Model.PublishOnServer = newValue;
        }

        private void OnTargetLanguagesChanged(IEnumerable<Language> newValue)
        {
            Model.TargetLanguages = newValue;
        }

        private void OnShowDueDateChanged(Ref<bool> newValue)
        {
            Model.ShowDueDate = newValue;
        }

        static DependencyProperty RegisterProperty<T>(string name, Action<ProjectSettingsView, T> onChanged)
        {
            // Adapts the typed callback to WPF's untyped one by casting the sender and NewValue;
            // AffectsRender makes every change invalidate the control's rendering.
            return DependencyProperty.Register(name, typeof(T), typeof(ProjectSettingsView), new FrameworkPropertyMetadata(default(T), FrameworkPropertyMetadataOptions.AffectsRender, (s, e) => onChanged((ProjectSettingsView)s, (T)e.NewValue)));
        }

        /// <summary>
        /// Empty body, so calling it has no effect.
        /// </summary>
        public void Dispose()
        { }
    }
}
