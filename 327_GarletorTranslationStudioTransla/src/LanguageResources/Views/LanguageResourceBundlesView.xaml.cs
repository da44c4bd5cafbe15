/*
 * Shows language resource bundles in a grid, one row per bundle, with columns built in code from
 * the view model's Headers. Five dependency properties, created through a shared Register helper,
 * bind two-way and copy each new value into the view model held in resources. Columns are built
 * once in the constructor and rebuilt whenever Headers changes. Each resource column holds a "..."
 * button that finds its cell and runs the row's EditCommand with that column's display index.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.UI.Helpers;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels;
using System;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views;

/// <summary>
/// Interaction logic for LanguageResourceBundlesView.xaml
/// </summary>
public partial class LanguageResourceBundlesView : UserControl
{
	public bool HasErrors => ViewModel.HasErrors;

	public static readonly DependencyProperty AvailableLanguagesProperty =
		Register<Language[]>("AvailableLanguages", (s, v) => s.ViewModel.AvailableLanguages = v);

	public Language[] AvailableLanguages
	{
		get => (Language[])GetValue(AvailableLanguagesProperty);
		set => SetValue(AvailableLanguagesProperty, value);
	}

	public static readonly DependencyProperty DefaultLanguageProperty =
		Register<Language>("DefaultLanguage", (s, v) => s.ViewModel.DefaultLanguage = v);

	public Language DefaultLanguage
	{
		get => (Language)GetValue(DefaultLanguageProperty);
		set => SetValue(DefaultLanguageProperty, value);
	}

	public static readonly DependencyProperty LanguageResourceBundlesProperty =
		Register<LanguageResourceBundleCollection>("LanguageResourceBundles", (s, v) => s.ViewModel.LanguageResourceBundles = v);

	public LanguageResourceBundleCollection LanguageResourceBundles
	{
		get => (LanguageResourceBundleCollection)GetValue(LanguageResourceBundlesProperty);
		set => SetValue(LanguageResourceBundlesProperty, value);
	}

	public static readonly DependencyProperty RecognizersProperty =
		Register<BuiltinRecognizers?>("Recognizers", (s, v) => s.ViewModel.Recognizers = v);

	public BuiltinRecognizers? Recognizers
	{
		get => (BuiltinRecognizers?)GetValue(RecognizersProperty);
		set => SetValue(RecognizersProperty, value);
	}

	public static readonly DependencyProperty ResourcesReadOnlyProperty =
		Register<bool>("ResourcesReadOnly", (s, v) => s.ViewModel.ResourcesReadOnly = v);

	public bool ResourcesReadOnly
	{
		get => (bool)GetValue(ResourcesReadOnlyProperty);
		set => SetValue(ResourcesReadOnlyProperty, value);
	}

	/// <summary>
	/// Registers a property of type T whose default is default(T): null for Language[] and for
	/// BuiltinRecognizers?, false for bool. The callback casts the new value to T and hands it to
	/// onChange. It does not run for the default, so the view model keeps its own value until a
	/// different one is set.
	/// </summary>
	static DependencyProperty Register<T>(string name, Action<LanguageResourceBundlesView, T> onChange)
		=> DependencyProperty.Register(name, typeof(T), typeof(LanguageResourceBundlesView),
									new FrameworkPropertyMetadata(default(T), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
																(d, e) => onChange((LanguageResourceBundlesView)d, (T)e.NewValue)));

	public LanguageResourceBundlesView()
	{
		InitializeComponent();
		// Subscribed before the first CreateColumns call, so any later replacement of Headers
		// rebuilds the grid's columns.
		ViewModel.PropertyChanged += (s, e) =>
		{
			if (e.PropertyName == nameof(LanguageResourceBundlesViewModel.Headers))
			{
				CreateColumns();
			}
		};
		CreateColumns();
	}

	/// <summary>
	/// The language column, then a column for each resource type the view model heads, whose cells' buttons open the
	/// resource's editor on the row's bundle.
	/// </summary>
	void CreateColumns()
	{
		var columns = LanguageResourceBundlesGrid.Columns;
		// Clearing first keeps a rebuild from duplicating columns.
		columns.Clear();
		columns.Add(new DataGridTextColumn { Binding = new Binding(nameof(LanguageResourceBundleViewModel.LanguageDisplayName)), IsReadOnly = true });
		// When Headers is null, only the language column is created.
		foreach (LanguageResourceColumnViewModel header in ViewModel.Headers ?? new LanguageResourceColumnViewModel[0])
		{
			// A factory rather than a Button instance, because the cell template has to produce a
			// separate button for each row.
			var button = new FrameworkElementFactory(typeof(Button));
			button.SetValue(ContentControl.ContentProperty, "...");
			// The handler is attached to the factory, so every generated button routes its click
			// to EditButton_Click.
			button.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(EditButton_Click));
			// Header number i lands at display index i + 1, because the language column sits at 0.
			// With two headers, their buttons pass 1 and 2 to EditCommand.
			columns.Add(new DataGridTemplateColumn { Header = header.ResourceType.ToString(), CellTemplate = new DataTemplate { VisualTree = button } });
		}
	}

	void EditButton_Click(object sender, RoutedEventArgs e)
	{
		DependencyObject element = (DependencyObject)sender;
		// Walks up the visual tree from the button to the nearest DataGridCell, and ends at null
		// if there is none.
		while (element != null && !(element is DataGridCell))
		{
			element = VisualTreeHelper.GetParent(element);
		}
		// The row view model is taken from the button's DataContext, and the command runs only if
		// CanExecute accepts the column's display index.
		if (element is DataGridCell cell && ((Button)sender).DataContext is LanguageResourceBundleViewModel row
			&& row.EditCommand.CanExecute(cell.Column.DisplayIndex))
		{
			row.EditCommand.Execute(cell.Column.DisplayIndex);
		}
	}

	LanguageResourceBundlesViewModel ViewModel => (LanguageResourceBundlesViewModel)Resources["ViewModel"];

	void DataGrid_CurrentCellChanged(object sender, EventArgs e)
	{
		var currentCell = LanguageResourceBundlesGrid.CurrentCell;
		// Column is null-checked because the current cell may have no column, and then there is no
		// content to look at.
		var cellContent = currentCell.Column?.GetCellContent(currentCell.Item);
		if (cellContent != null)
		{
			// Focuses a Button inside the new current cell. The language column's cells have none,
			// so nothing receives focus there.
			var visualChild = VisualTreeService.FindVisualChild<Button>(cellContent);
			visualChild?.Focus();
		}
	}

	void LanguageResourceBundlesGridMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
		if (sender is DataGrid dataGrid)
		{
			// Any mouse down on the grid clears its selected item.
			dataGrid.SelectedItem = null;
		}
	}
}
