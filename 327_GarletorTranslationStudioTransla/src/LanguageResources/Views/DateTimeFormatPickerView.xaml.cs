/*
 * Provides a text box for a date/time format string plus a popup, kept in step with a view model
 * read from the control's resources. Changes to the dependency properties flow into the view
 * model. Changes the view model makes to Format and SelectionStart flow back into the Format
 * property and the text box caret, so an edit made by the view model moves both the text and the
 * cursor. Down arrow opens the popup, Escape closes it, and closing returns focus to the text box.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Model;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views;

/// <summary>
/// Interaction logic for DateTimeFormatPickerView.xaml
/// </summary>
public partial class DateTimeFormatPickerView : UserControl
{
	/// <summary>
	/// Binds two-way by default, so when the constructor's handler copies the view model's Format
	/// here, the bound source is updated too. Setting a value equal to the current one raises no
	/// callback, which keeps the two from echoing each other without end.
	/// </summary>
	public static readonly DependencyProperty FormatProperty =
		DependencyProperty.Register("Format", typeof(string), typeof(DateTimeFormatPickerView),
	                            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) =>
									{
										((DateTimeFormatPickerView)d).ViewModel.Format = (string)e.NewValue;
									}));

	public string Format
	{
		get => (string)GetValue(FormatProperty);
		set => SetValue(FormatProperty, value);
	}

	/// <summary>
	/// Uses plain PropertyMetadata, so this property does not bind two-way by default. Each new
	/// sequence is handed to the view model as is.
	/// </summary>
	public static readonly DependencyProperty FormatSpecifiersProperty =
		DependencyProperty.Register("FormatSpecifiers", typeof(IEnumerable<DateTimeFormatSpecifier>), typeof(DateTimeFormatPickerView),
	                            new PropertyMetadata(null,
													(d, e) => ((DateTimeFormatPickerView)d).ViewModel.FormatSpecifiers = (IEnumerable<DateTimeFormatSpecifier>)e.NewValue));

	public string FormatSpecifiers
	{
		get => (string)GetValue(FormatSpecifiersProperty);
		set => SetValue(FormatSpecifiersProperty, value);
	}

	/// <summary>
	/// Defaults to an empty string rather than null. Because the callback runs only when the value
	/// changes, the view model keeps its own initial text until a different one is set.
	/// </summary>
	public static readonly DependencyProperty PlaceholderTextProperty =
		DependencyProperty.Register("PlaceholderText", typeof(string), typeof(DateTimeFormatPickerView),
	                            new PropertyMetadata(string.Empty,
													(d, e) => ((DateTimeFormatPickerView)d).ViewModel.PlaceholderText = (string)e.NewValue));

	public string PlaceholderText
	{
		get => (string)GetValue(PlaceholderTextProperty);
		set => SetValue(PlaceholderTextProperty, value);
	}

	public DateTimeFormatPickerView()
	{
		InitializeComponent();

		// Must come after InitializeComponent, because ViewModel and FormatTextBox exist only once
		// the XAML has loaded.
		ViewModel.PropertyChanged += (s, e) =>
									{
										if (e.PropertyName == nameof(DateTimeFormatPickerViewModel.Format))
										{
											Format = ViewModel.Format;
										}

										if (e.PropertyName == nameof(DateTimeFormatPickerViewModel.SelectionStart))
										{
											// Moves the caret wherever the view model puts the
											// selection start. The text box's SelectionChanged
											// then reports the position back.
											FormatTextBox.SelectionStart = ViewModel.SelectionStart;
										}
									};
	}

	void FormatTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
	{
		if (e.Key == Key.Down)
		{
			// Marking the key handled keeps the text box from also acting on Down.
			Popup.IsOpen = true;

			// Focus moves into the popup so that its KeyDown handler receives Escape.
			Popup.Focus();

			e.Handled = true;
		}
	}

	void Popup_Closed(object sender, EventArgs e)
	{
		FormatTextBox.Focus();
	}

	void Popup_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.Key == Key.Escape)
		{
			Popup.IsOpen = false;
			e.Handled = true;
		}
	}

	void FormatTextBox_SelectionChanged(object sender, RoutedEventArgs e)
	{
		// Reports every caret move to the view model, which the constructor's handler mirrors in
		// the other direction.
		ViewModel.SelectionStart = FormatTextBox.SelectionStart;
	}

	public DateTimeFormatPickerViewModel ViewModel => (DateTimeFormatPickerViewModel)Resources["ViewModel"];
}
