/*
 * Edits a list of currency formats in a grid, with the view model held in the control's resources
 * under the key "ViewModel". A list bound to Formats is passed straight to that view model.
 * ApplyChanges and HasErrors forward to it, and the Add button asks the grid's placeholder
 * behavior for a new empty row.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels;
using Garletor.Platform.UI.Behaviors.DataGridPlaceholder;
using Microsoft.Xaml.Behaviors;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views;

/// <summary>
/// Interaction logic for CurrencyFormatsView.xaml
/// </summary>
public partial class CurrencyFormatsView : UserControl
{
	/// <summary>
	/// The change callback passes every new list to the view model, including null, and the
	/// property binds two-way by default.
	/// </summary>
	public static readonly DependencyProperty FormatsProperty =
		DependencyProperty.Register("Formats", typeof(List<CurrencyFormat>), typeof(CurrencyFormatsView),
	                            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) =>
									{
										((CurrencyFormatsView)d).ViewModel.Formats = (List<CurrencyFormat>)e.NewValue;
									}));

	public List<CurrencyFormat> Formats
	{
		get => (List<CurrencyFormat>)GetValue(FormatsProperty);
		set => SetValue(FormatsProperty, value);
	}

	public CurrencyFormatsView()
	{
		InitializeComponent();
	}

	public void ApplyChanges()
	{
		ViewModel.ApplyChanges();
	}

	void Add_Click(object sender, RoutedEventArgs e)
	{
		// The click does something only when the grid has exactly one behavior and that behavior
		// is the placeholder behavior. With no behavior or with several, nothing happens.
		var behaviors = Interaction.GetBehaviors(CurrencyFormatsGrid);

		if (behaviors.Count == 1 && behaviors[0] is DataGridNewItemPlaceholderBehavior placeholderBehavior)
		{
			placeholderBehavior.AddPlaceholder();
		}
	}

	/// <summary>
	/// Looked up in the resources on every access rather than cached in a field.
	/// </summary>
	protected CurrencyFormatsViewModel ViewModel => (CurrencyFormatsViewModel)Resources["ViewModel"];

	public bool HasErrors => ViewModel.HasErrors;
}
