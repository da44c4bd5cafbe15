/*
 * Exposes one bindable Server property and copies each new value onto the view model stored in the
 * control's resources under "ProjectPhasesHeaderViewModel".
 */
using System.Windows;
using System.Windows.Controls;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.ViewModels;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Views
{
	/// <summary>
	/// Interaction logic for ProjectPhasesHeaderView.xaml
	/// </summary>
	public partial class ProjectPhasesHeaderView : UserControl
	{
		/// <summary>
		/// Registered with two-way binding by default and a null default, so the callback first
		/// fires when a non-null server is set.
		/// </summary>
		public static readonly DependencyProperty ServerProperty = RegisterProperty<string>("Server", (s, e) => s.OnServerChanged(e));

		#region Construction
		public ProjectPhasesHeaderView()
		{
			InitializeComponent();
		}
		#endregion

		#region Dependency properties

		public string Server
		{
			get { return (string)GetValue(ServerProperty); }
			set { SetValue(ServerProperty, value); }
		}

		#endregion

		#region Object model
		/// <summary>
		/// Model
		/// </summary>
		protected ProjectPhasesHeaderViewModel Model => (ProjectPhasesHeaderViewModel)Resources["ProjectPhasesHeaderViewModel"];

		/// <summary>
		/// Server changed
		/// </summary>
		/// <param name="newValue"></param>
		private void OnServerChanged(string newValue)
		{
			// The view model is looked up in Resources on every call and not cached, so replacing
			// that resource entry sends later updates to the new instance.
			Model.Server = newValue;
		}
		/// <summary>
		/// Register property
		/// </summary>
		/// <typeparam name="T">Property type</typeparam>
		/// <param name="name">Property name</param>
		/// <param name="onChanged">Property changed action</param>
		/// <returns>Dependency property</returns>
		private static DependencyProperty RegisterProperty<T>(string name, System.Action<ProjectPhasesHeaderView, T> onChanged)
		{
			// The sender is cast to this view and the new value to T, and the handler then runs as
			// an instance call on that view.
			PropertyChangedCallback callback = (s, e) => onChanged(s as ProjectPhasesHeaderView, (T)e.NewValue);
			return DependencyProperty.Register(name, typeof(T), typeof(ProjectPhasesHeaderView), new FrameworkPropertyMetadata(default(T), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, callback));
		}

		#endregion
	}
}
