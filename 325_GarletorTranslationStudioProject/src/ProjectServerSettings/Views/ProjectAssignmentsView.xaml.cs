/*
 * Exposes bindable properties for assignments, server, due-date visibility and target languages,
 * and copies each change into the view model stored in the control's resources. Each property is
 * registered through RegisterProperty, and its callback calls a private handler that sets the
 * matching view model property. The spin handlers let repeat buttons inside a date editor step its
 * value: a button gets its name from its grid row when it loads, and a click spins the editor up
 * or down.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Infragistics.Windows;
using Infragistics.Windows.Editors;
using Garletor.Core.Globalization;
using Garletor.Platform.UI.FlagsControls;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Views
{
	/// <summary>
	/// Interaction logic for ProjectAssignmentsView.xaml
	/// </summary>
	[ExcludeFromCodeCoverage]
	public partial class ProjectAssignmentsView : UserControl
	{
		/// <summary>
		/// Registered with two-way binding by default and a null default, so OnAssignmentsChanged
		/// first runs when a collection is set.
		/// </summary>
		public static readonly DependencyProperty AssignmentsProperty = RegisterProperty<ObservableCollection<ProjectAssignment>>("Assignments", (s, e) => s.OnAssignmentsChanged(e));
		public static readonly DependencyProperty ServerProperty = RegisterProperty<string>("Server", (s, e) => s.OnServerChanged(e));
		/// <summary>
		/// The default is false, so no callback fires while the value stays false, and the view
		/// model keeps its own value until true is set.
		/// </summary>
		public static readonly DependencyProperty ShowDueDateProperty = RegisterProperty<bool>("ShowDueDate", (s, e) => s.OnShowDueDateChanged(e));
		public static readonly DependencyProperty TargetLanguagesProperty = RegisterProperty<IEnumerable<Language>>("TargetLanguages", (s, e) => s.OnTargetLanguagesChanged(e));

		#region Construction
		
		public ProjectAssignmentsView()
		{
			InitializeComponent();
		}

		#endregion

		#region Dependency properties

		public ObservableCollection<ProjectAssignment> Assignments
		{
			get { return (ObservableCollection<ProjectAssignment>)GetValue(AssignmentsProperty); }
			set { SetValue(AssignmentsProperty, value); }
		}

		public string Server
		{
			get { return (string)GetValue(ServerProperty); }
			set { SetValue(ServerProperty, value); }
		}

		public bool ShowDueDate
		{
		    get { return (bool) GetValue(ShowDueDateProperty); }
		    set { SetValue(ShowDueDateProperty, value); }
		}

		public IEnumerable<Language> TargetLanguages
		{
			get { return (IEnumerable<Language>)GetValue(TargetLanguagesProperty); }
			set { SetValue(TargetLanguagesProperty, value); }
		}

		#endregion

		#region Object model

		/// <summary>
		/// Model
		/// </summary>
		protected ProjectAssignmentsViewModel Model => (ProjectAssignmentsViewModel)Resources["ProjectAssignmentsViewModel"];

		/// <summary>
		/// On Target languages changed
		/// </summary>
		/// <param name="languages">Target languages</param>
		public void OnTargetLanguagesChanged(IEnumerable<Language> languages)
		{
			// Select is deferred, so Flags receives a lazy query that creates new Flag objects
			// each time it is enumerated; a null sequence makes Select throw
			// ArgumentNullException.
			Model.Flags = languages.Select(l => new Flag(l));
		}

		/// <summary>
		/// Assignments changed
		/// </summary>
		/// <param name="newValue"></param>
		private void OnAssignmentsChanged(ObservableCollection<ProjectAssignment> newValue)
		{
			Model.Assignments = newValue;
		}

		/// <summary>
		/// Server changed
		/// </summary>
		/// <param name="newValue"></param>
		private void OnServerChanged(string newValue)
		{
			Model.Server = newValue;
		}

        /// <summary>
        /// OnShowDueDateChanged
        /// </summary>
        /// <param name="newValue"></param>
        private void OnShowDueDateChanged(bool newValue)
        {
            Model.ShowDueDate = newValue;
        }

	    /// <summary>
		/// Register property
		/// </summary>
		/// <typeparam name="T">Property type</typeparam>
		/// <param name="name">Property name</param>
		/// <param name="onChanged">Property changed action</param>
		/// <returns>Dependency property</returns>
		private static DependencyProperty RegisterProperty<T>(string name, Action<ProjectAssignmentsView, T> onChanged)
		{
			// WPF passes the changed object and the change arguments; the object is cast to this
			// view and the new value to T, so T must match the registered property type.
			PropertyChangedCallback callback = (s, e) => onChanged(s as ProjectAssignmentsView, (T)e.NewValue);
			return DependencyProperty.Register(name, typeof(T), typeof(ProjectAssignmentsView), new FrameworkPropertyMetadata(default(T), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, callback));
		}

		/// <summary>
		/// Spin
		///  - for date time pickers, to change date value with the keys
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void Spin_Click(object sender, RoutedEventArgs e)
		{
			// Walks up from the clicked button to the date editor that hosts it; if there is none,
			// editor is null and the click is ignored.
			var editor = Utilities.GetAncestorFromType(sender as DependencyObject, typeof(XamDateTimeEditor), true) as XamDateTimeEditor;

			// The editor spins only when it is not already in edit mode, so a click during editing
			// does nothing here.
			if (null != editor && !editor.IsInEditMode)
			{
				editor.StartEditMode();

				// Spin_Loaded sets the name from the button's grid row: row 0 gives "UP" and any
				// other row gives "DOWN", so the direction depends on where the button sits.
				if ((sender as RepeatButton).Name == "UP") 
				{
					editor.ExecuteCommand(MaskedEditorCommands.SpinUp);
				}
				else
				{
					editor.ExecuteCommand(MaskedEditorCommands.SpinDown);
				}
			}
		}

		/// <summary>
		/// Spin Loaded : Initialize the button name with the position of the button in the grid
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void Spin_Loaded(object sender, RoutedEventArgs e)
		{
			(sender as RepeatButton).Name = (Grid.GetRow(sender as UIElement) == 0 ? "UP" : "DOWN");
		}

		#endregion
	}
}
