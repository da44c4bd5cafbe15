/*
 * Keeps an editable list of strings in step, in both directions, with the view model held in the
 * control's resources. Bound values go into the view model through the property-changed callback.
 * Changes to the view model's list are copied back into TextList by the constructor's handler.
 * Enter in the new-text box adds an entry, and Escape anywhere in the control raises
 * CloseRequested.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Garletor.TranslationStudio.TranslationMemoryManager.Fields.ViewModels;
using System;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Fields.Views;

public partial class EditableTextListView
{
    public static readonly DependencyProperty TextListProperty = DependencyProperty.Register(
        nameof(TextList),
        typeof(List<string>),
        typeof(EditableTextListView),
        new FrameworkPropertyMetadata(
            new List<string>(),
            FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
            (d, e) => ((EditableTextListView)d).ViewModel.TextList = (List<string>)e.NewValue
        ));

    public EditableTextListView()
    {
        InitializeComponent();
        ViewModel.PropertyChanged += (s, e) =>
        {
            if (e.PropertyName == nameof(ViewModel.TextList))
            {
                TextList = ViewModel.TextList;
            }
        };
    }

    public List<string> TextList
    {
        get => (List<string>)GetValue(TextListProperty);
        set => SetValue(TextListProperty, value);
    }

    public event EventHandler CloseRequested;

    protected EditableTextListViewModel ViewModel => (EditableTextListViewModel)Resources["ViewModel"];

    private void NewText_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Return)
        {
            if (ViewModel.AddCommand.CanExecute(null))
            {
                ViewModel.AddCommand.Execute(null);
            }

            // The key is marked handled even when AddCommand cannot run, so Enter in this box
            // never reaches other handlers.
            e.Handled = true;
        }
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
        NewText.Focus();
    }

    private void UserControl_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Escape)
        {
            CloseRequested?.Invoke(this, null);
            e.Handled = true;
        }
    }
}
