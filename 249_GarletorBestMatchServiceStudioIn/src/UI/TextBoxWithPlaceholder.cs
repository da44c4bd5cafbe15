/*
 * A text box that shows a placeholder while it is empty and not focused. It holds the Placeholder
 * text and a computed PlaceholderVisibility as dependency properties. CheckPlaceholder recomputes
 * the visibility when the placeholder changes, the template is applied, the control loads, the
 * text changes or focus moves. Text and focus handlers are attached on Loaded and detached on
 * Unloaded.
 */
using System.Windows;
using System.Windows.Controls;

namespace Garletor.BestMatchServiceStudioIntegration.Common.UI;

public class TextBoxWithPlaceholder : TextBox
{
    /// <summary>
    /// Has a default value, and any change re-runs the visibility check through PlaceholderChanged.
    /// </summary>
    public static readonly DependencyProperty PlaceholderProperty =
        DependencyProperty.Register("Placeholder",
            typeof(string),
            typeof(TextBoxWithPlaceholder),
            new UIPropertyMetadata("Text input required", PlaceholderChanged));

    /// <summary>
    /// Starts as Hidden and is only assigned by CheckPlaceholder, through the private setter.
    /// </summary>
    public static readonly DependencyProperty PlaceholderVisibilityProperty =
        DependencyProperty.Register("PlaceholderVisibility",
            typeof(Visibility),
            typeof(TextBoxWithPlaceholder),
            new UIPropertyMetadata(Visibility.Hidden));

    static TextBoxWithPlaceholder()
    {
        // Makes WPF look up a default style keyed to this type instead of the TextBox style.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(TextBoxWithPlaceholder),
            new FrameworkPropertyMetadata(typeof(TextBoxWithPlaceholder)));
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        Loaded += TextBoxWithPlaceholder_Loaded;
        Unloaded += TextBoxWithPlaceholder_Unloaded;
        // Sets the initial visibility before the text and focus handlers are attached.
        CheckPlaceholder();
    }

    private void TextBoxWithPlaceholder_Loaded(object sender, RoutedEventArgs e)
    {
        TextChanged += TextBoxWithPlaceholder_TextChanged;
        GotFocus += TextBoxWithPlaceholder_GotFocus;
        LostFocus += TextBoxWithPlaceholder_LostFocus;
        CheckPlaceholder();
    }

    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
    }

    public Visibility PlaceholderVisibility
    {
        get => (Visibility)GetValue(PlaceholderVisibilityProperty);
        private set => SetValue(PlaceholderVisibilityProperty, value);
    }

    private static void PlaceholderChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
    {
        if (target is TextBoxWithPlaceholder box)
        {
            box.CheckPlaceholder();
        }
    }

    private void CheckPlaceholder()
    {
        // For example, empty text while the box has focus gives Hidden, so the placeholder
        // disappears as soon as the user clicks in.
        PlaceholderVisibility = string.IsNullOrEmpty(Text) && !IsFocused ? Visibility.Visible : Visibility.Hidden;
    }

    private void TextBoxWithPlaceholder_Unloaded(object sender, RoutedEventArgs e)
    {
        TextChanged -= TextBoxWithPlaceholder_TextChanged;
        // This also removes the Unloaded handler itself, but Loaded stays subscribed, so loading
        // the control again re-attaches the text and focus handlers.
        Unloaded -= TextBoxWithPlaceholder_Unloaded;
        GotFocus -= TextBoxWithPlaceholder_GotFocus;
        LostFocus -= TextBoxWithPlaceholder_LostFocus;

    }
    private void TextBoxWithPlaceholder_TextChanged(object sender, TextChangedEventArgs e)
    {
        CheckPlaceholder();
    }
    private void TextBoxWithPlaceholder_LostFocus(object sender, RoutedEventArgs e)
    {
        CheckPlaceholder();
    }

    private void TextBoxWithPlaceholder_GotFocus(object sender, RoutedEventArgs e)
    {
        // Gives the caret the same brush as the text.
        CaretBrush = Foreground;
        CheckPlaceholder();
    }
}
