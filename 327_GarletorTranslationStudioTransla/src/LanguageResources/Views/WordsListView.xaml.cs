/*
 * User control that connects its host to a WordsListViewModel held in its resources. TextList and
 * CanFinish are dependency properties that bind two-way by default and push changes into the view
 * model. The constructor copies the view model's CanFinish back out, so the host also sees changes
 * the view model makes. Add_Click shows a new-item placeholder row in the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;
using Garletor.Platform.UI.Behaviors.DataGridPlaceholder;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views
{
	public partial class WordsListView : UserControl
	{
		#region Dependency properties

		public static readonly DependencyProperty TextListProperty = WordsListView.Register<List<string>>("TextList", (s, v) => s.ViewModel.TextList = v);

		public static readonly DependencyProperty CanFinishProperty = WordsListView.Register<bool>("CanFinish", (s, v) => s.ViewModel.CanFinish = v);

		#endregion

		public WordsListView()
		{
			InitializeComponent();
			// WPF raises a property-changed callback only when the value actually changes, so
			// copying the same value back ends the round trip.
			ViewModel.PropertyChanged += (s, e) =>
			{
				if (e.PropertyName == nameof(ViewModel.CanFinish))
				{
					CanFinish = ViewModel.CanFinish;
				}
			};
		}

		#region Properties

		public bool HasErrors => ViewModel.HasErrors;

		public bool CanFinish
		{
			get => (bool)GetValue(CanFinishProperty);
			set => SetValue(CanFinishProperty, value);
		}

		public List<string> TextList
		{
			get => (List<string>)GetValue(TextListProperty);
			set => SetValue(TextListProperty, value);
		}

		protected WordsListViewModel ViewModel => (WordsListViewModel)Resources["ViewModel"];

		#endregion

		#region Private Methods

		private static DependencyProperty Register<T>(string name, Action<WordsListView, T> onChange)
		{
			return Register(name, default(T), onChange);
		}

		private static DependencyProperty Register<T>(string name, T defaultValue, Action<WordsListView, T> onChange)
		{
			// BindsTwoWayByDefault lets host bindings receive values that the control sets, such
			// as CanFinish.
			return DependencyProperty.Register(name, typeof(T), typeof(WordsListView), new FrameworkPropertyMetadata(defaultValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => onChange((WordsListView)d, (T)e.NewValue)));
		}

		#endregion

		#region Events

		private void Add_Click(object sender, RoutedEventArgs e)
		{
			// ValuesGrid must have at least one attached behavior. The placeholder is added only
			// if the first one is the placeholder behavior, and otherwise the click does nothing.
			if (Interaction.GetBehaviors(ValuesGrid)[0] is DataGridNewItemPlaceholderBehavior behavior)
			{
				ViewModel.ShowPlaceholderInGrid = true;
				behavior.AddPlaceholder();
			}
		}

		#endregion
	}
}
