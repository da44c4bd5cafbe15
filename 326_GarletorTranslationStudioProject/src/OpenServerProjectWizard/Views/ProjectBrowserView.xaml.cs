/*
 * Code-behind for a project browser control that keeps its bindable properties in step with a view
 * model held in its resources. Changes to SelectedProject, Server and ServerConnectionService
 * reach the view model through property-changed callbacks. The view model's own SelectedProject
 * and SearchTerm changes are copied back to the control and the search box. Typing in the search
 * box is debounced: each text change restarts a one-second timer created on load, and the tick or
 * a Return key press pushes the box text into SearchTerm.
 */
namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.Views
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Threading;
	using Garletor.Desktop.Platform.ServerConnectionPlugin;
	using Garletor.ProjectApi.Server.Model;
	using ViewModels;

	/// <summary>
	/// Interaction logic for ProjectBrowserView.xaml
	/// </summary>
	public partial class ProjectBrowserView : UserControl
	{
		public ProjectBrowserView()
		{
			InitializeComponent();
			// The search timer is only created here, so the search box handlers rely on Loaded
			// having run first.
			Loaded += OnWindowLoaded;
			// Mirrors view-model changes back onto the control: the selected project flows out
			// through the two-way dependency property, and a new search term replaces the search
			// box text.
			ViewModel.PropertyChanged += (_, e) =>
			{
				if (e.PropertyName == nameof(Views.ProjectBrowserView.SelectedProject))
				{
					SelectedProject = ViewModel.SelectedProject;
				}

				if (e.PropertyName == nameof(ViewModel.SearchTerm))
				{
					SearchBox.Text = ViewModel.SearchTerm;
				}
			};
		}

		/// <summary>
		/// The selected project
		/// </summary>
		public static readonly DependencyProperty SelectedProjectProperty = Register<ServerProject>(
			"SelectedProject", (s, v) => s.ViewModel.SelectedProject = v);

		/// <summary>
		/// The selected project from the project browser
		/// </summary>
		public ServerProject SelectedProject
		{
			get => (ServerProject)GetValue(SelectedProjectProperty);
			set => SetValue(SelectedProjectProperty, value);
		}

		/// <summary>
		/// The project server
		/// </summary>
		public static readonly DependencyProperty ServerProperty = Register<Uri>(
			"Server", (s, v) => s.ViewModel.Server = v);

		/// <summary>
		/// The address of the server
		/// </summary>
		public Uri Server
		{
			get => (Uri)GetValue(ServerProperty);
			set => SetValue(ServerProperty, value);
		}

		public static readonly DependencyProperty ServerConnectionServiceProperty = Register<IServerConnectionService>(
			"ServerConnectionService", (s, v) => s.ViewModel.ServerConnectionService = v);

		public IServerConnectionService ServerConnectionService
		{
			get => (IServerConnectionService)GetValue(ServerConnectionServiceProperty);
			set => SetValue(ServerConnectionServiceProperty, value);
		}

		/// <summary>
		/// Looked up in the resource dictionary on each access; the as cast yields null if the
		/// resource is missing or of another type.
		/// </summary>
		protected ProjectBrowserViewModel ViewModel => Resources["ViewModel"] as ProjectBrowserViewModel;

		private static DependencyProperty Register<T>(string name, Action<ProjectBrowserView, T> onChange)
		{
			return Register(name, default(T), onChange);
		}

		/// <summary>
		/// Each property registered here binds two-way by default, and on every value change hands
		/// the new value, cast to T, to onChange together with the owning view.
		/// </summary>
		private static DependencyProperty Register<T>(string name, T defaultValue, Action<ProjectBrowserView, T> onChange)
			=> DependencyProperty.Register(
				name,
				typeof(T),
				typeof(ProjectBrowserView),
				new FrameworkPropertyMetadata(
					defaultValue,
					FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
					(d, e) =>
						onChange((ProjectBrowserView)d, (T)e.NewValue)));

		/// <summary>
		/// The newly selected tree item is cast directly, so the tree's items must be resource
		/// group view models or null.
		/// </summary>
		private void Location_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			ViewModel.SelectedResourceGroupViewModel = (Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.ViewModels.ResourceGroupViewModel)e.NewValue;
		}

		private void OnWindowLoaded(object sender, RoutedEventArgs e)
		{
			_timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
			_timer.Tick += OnTimerTick;
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			_timer.Stop();
			ViewModel.SearchTerm = SearchBox.Text;
		}

		/// <summary>
		/// Stopping before starting resets the countdown, so the search runs one second after the
		/// last keystroke rather than the first.
		/// </summary>
		private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			_timer.Stop();
			_timer.Start();
		}

		private void SearchBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				e.Handled = true;
				// Applies the search at once instead of waiting, and the tick handler also stops
				// any pending countdown.
				OnTimerTick(sender, e);
			}
		}

		private void Location_TextInput(object sender, TextCompositionEventArgs e)
		{
			var shiftModifier = ModifierKeys.Shift;
			// Text typed while Shift is held goes to the view model's SearchText and is marked
			// handled so no other handler processes it.
			if ((Keyboard.Modifiers & shiftModifier) == shiftModifier)
			{
				ViewModel.SearchText = e.Text;
				e.Handled = true;
			}
		}

		private DispatcherTimer _timer = null;
	}
}
