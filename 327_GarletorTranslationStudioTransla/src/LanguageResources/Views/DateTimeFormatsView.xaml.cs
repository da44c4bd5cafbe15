/*
 * Edits, in a grid, a list of date/time format strings for one culture, backed by a view model
 * read from the control's resources. Formats, Culture, FormatSpecifiers and AcceptedPatternTypes
 * are dependency properties whose change callbacks copy each new value into that view model.
 * ApplyChanges and HasErrors forward to the view model, and the Add button appends an empty row
 * through the grid's placeholder behavior.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.Platform.UI.Behaviors.DataGridPlaceholder;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Model;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views;

/// <summary>
/// Interaction logic for DateTimeFormatsView.xaml
/// </summary>
public partial class DateTimeFormatsView : UserControl
{
	/// <summary>
	/// Unlike the other three properties, which use plain PropertyMetadata, this one binds two-way
	/// by default.
	/// </summary>
	public static readonly DependencyProperty FormatsProperty =
		DependencyProperty.Register("Formats", typeof(List<string>), typeof(DateTimeFormatsView),
	                            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) =>
									{
										((DateTimeFormatsView)d).ViewModel.Formats = (List<string>)e.NewValue;
									}));

	public List<string> Formats
	{
		get => (List<string>)GetValue(FormatsProperty);
		set => SetValue(FormatsProperty, value);
	}

	/// <summary>
	/// Null is allowed and reaches the view model unchanged.
	/// </summary>
	public static readonly DependencyProperty CultureProperty =
		DependencyProperty.Register("Culture", typeof(System.Globalization.CultureInfo), typeof(DateTimeFormatsView),
									new PropertyMetadata(null,
														(d, e) => ((DateTimeFormatsView)d).ViewModel.Culture = (System.Globalization.CultureInfo)e.NewValue));

	public System.Globalization.CultureInfo Culture
	{
		get => (System.Globalization.CultureInfo)GetValue(CultureProperty);
		set => SetValue(CultureProperty, value);
	}

	public IEnumerable<DateTimeFormatSpecifier> FormatSpecifiers
	{
		get => (IEnumerable<DateTimeFormatSpecifier>)GetValue(FormatSpecifiersProperty);
		set => SetValue(FormatSpecifiersProperty, value);
	}

	public static readonly DependencyProperty FormatSpecifiersProperty =
		DependencyProperty.Register("FormatSpecifiers", typeof(IEnumerable<DateTimeFormatSpecifier>), typeof(DateTimeFormatsView),
									new PropertyMetadata(null,
														(d, e) => ((DateTimeFormatsView)d).ViewModel.FormatSpecifiers = (IEnumerable<DateTimeFormatSpecifier>)e.NewValue));

	public DateTimePatternType AcceptedPatternTypes
	{
		get => (DateTimePatternType)GetValue(AcceptedPatternTypesProperty);
		set => SetValue(AcceptedPatternTypesProperty, value);
	}

	/// <summary>
	/// Defaults to LongDate | ShortDate. A change callback does not fire for the default, so the
	/// view model only hears of this property once a value different from the current one is set.
	/// </summary>
	public static readonly DependencyProperty AcceptedPatternTypesProperty =
		DependencyProperty.Register("AcceptedPatternTypes", typeof(DateTimePatternType), typeof(DateTimeFormatsView),
									new PropertyMetadata(DateTimePatternType.LongDate | DateTimePatternType.ShortDate,
														(d, e) => ((DateTimeFormatsView)d).ViewModel.AcceptedPatternTypes = (DateTimePatternType)e.NewValue));

	public DateTimeFormatsView()
	{
		InitializeComponent();
	}

	public void ApplyChanges()
	{
		// Only forwards to the view model; the view keeps no edit state of its own.
		ViewModel.ApplyChanges();
	}

	protected DateTimeFormatsViewModel ViewModel => (DateTimeFormatsViewModel)Resources["ViewModel"];

	public bool HasErrors => ViewModel.HasErrors;

	void Add_Click(object sender, RoutedEventArgs e)
	{
		// Acts only when the grid has exactly one behavior and that behavior is the placeholder
		// behavior; otherwise the click is ignored.
		var behaviors = Microsoft.Xaml.Behaviors.Interaction.GetBehaviors(CurrencyFormatsGrid);

		if (behaviors.Count == 1 && behaviors[0] is DataGridNewItemPlaceholderBehavior placeholderBehavior)
		{
			placeholderBehavior.AddPlaceholder();
		}
	}
}
