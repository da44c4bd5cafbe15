/*
 * Exposes a bindable ServerLocation property and copies each new value onto the view model held in
 * the control's resources, so the view model follows whatever location is bound to the control.
 */
using System.Windows;
using System.Windows.Controls;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Views
{
	/// <summary>
	/// Interaction logic for ProjectServerLocationView.xaml
	/// </summary>
	public partial class ProjectServerLocationView : UserControl
	{
		/// <summary>
		/// Registered under the name "ServerLocation", the same name as the CLR wrapper, even
		/// though the field is named LocationProperty; bindings in markup use the registered name.
		/// </summary>
		public static readonly DependencyProperty LocationProperty = RegisterProperty<ProjectServerLocation>("ServerLocation", (s, e) => s.OnServerLocationChanged(e));

		#region Construction
		public ProjectServerLocationView()
		{
			InitializeComponent();
		}
		#endregion

		#region Dependency properties
		public ProjectServerLocation ServerLocation
		{
			get { return (ProjectServerLocation)GetValue(LocationProperty); }
			set { SetValue(LocationProperty, value); }
		}
		#endregion

		#region Object model
		/// <summary>
		/// Model
		/// </summary>
		protected ProjectServerLocationViewModel Model => (ProjectServerLocationViewModel)Resources["ProjectServerLocationViewModel"];

		/// <summary>
		/// Server location changed
		/// </summary>
		/// <param name="newValue">Server locatio</param>
		private void OnServerLocationChanged(ProjectServerLocation newValue)
		{
			// Runs only when the bound value changes, and passes the new location on unchanged.
			Model.ServerLocation = newValue;
		}

		/// <summary>
		/// Register property
		/// </summary>
		/// <typeparam name="T">Property type</typeparam>
		/// <param name="name">Property name</param>
		/// <param name="onChanged">Property changed action</param>
		/// <returns>Dependency property</returns>
		private static DependencyProperty RegisterProperty<T>(string name, System.Action<ProjectServerLocationView, T> onChanged)
		{
		    PropertyChangedCallback callback = (s, e) => onChanged(s as ProjectServerLocationView, (T)e.NewValue);
		    // Two-way binding by default lets changes made through the control flow back to the
		    // bound source.
		    return DependencyProperty.Register(name, typeof(T), typeof(ProjectServerLocationView), new FrameworkPropertyMetadata(default(T), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, callback));
		}
		#endregion
	}
}
