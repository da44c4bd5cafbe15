/*
 * Exposes the field definition editor's settings as plain properties that forward to the view
 * model held in the control's resources, so a hosting dialog can configure it. That dialog can
 * then call ValidateInput and ApplyChanges. In the grid, moving to a cell focuses an editor inside
 * it. Leaving a field-name box, or pressing Enter in it, adds a field only when the box carries
 * placeholder text and its text differs from it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.Desktop.Platform.WPF.Behaviors.DataGridPlaceholder;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.UI.Helpers;
using Garletor.TranslationStudio.TranslationMemoryManager.Fields.ViewModels;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Fields.Views;

public partial class FieldsView
{
    public FieldsView()
    {
        InitializeComponent();
    }

    public IList<FieldDefinition> Fields
    {
        get => ViewModel.FieldsDefinitionList;
        set => ViewModel.FieldsDefinitionList = value;
    }

    public ServerBasedFieldsTemplate FieldsTemplate
    {
        // Returns null when the view model holds a template that is not server-based.
        get => ViewModel.FieldsTemplate as ServerBasedFieldsTemplate;
        set => ViewModel.FieldsTemplate = value;
    }

    public bool ReadOnly
    {
        get => ViewModel.ReadOnly;
        set => ViewModel.ReadOnly = value;
    }

    public string ReadOnlyMessage
    {
        get => ViewModel.ReadOnlyMessage;
        set => ViewModel.ReadOnlyMessage = value;
    }

    public bool SettingsMode
    {
        get => ViewModel.SettingsMode;
        set => ViewModel.SettingsMode = value;
    }

    public TranslationProviderServer TranslationProviderServer
    {
        get => ViewModel.TranslationProviderServer;
        set => ViewModel.TranslationProviderServer = value;
    }

    protected FieldsViewModel ViewModel => (FieldsViewModel)Resources["ViewModel"];

    internal void ApplyChanges()
    {
        ViewModel.ApplyChanges();
    }

    /// <summary>
    /// Errors are checked first, so the warning question is never asked while errors remain. Errors
    /// show a message and return false. With warnings only, the result is true just when the user
    /// answers Yes, and with neither it is true.
    /// </summary>
    internal bool ValidateInput()
    {
        if (ViewModel.HasErrors)
        {
            GlobalServices.MessageService.ShowError(StringResources.TranslationMemoryFieldDefinitionsControl_CorrectErrors);
            return false;
        }

        if (ViewModel.HasFieldWarnings)
        {
            return GlobalServices.MessageService
                .AskYesNoQuestion(StringResources.TranslationMemoryFieldDefinitionsControl_FieldChangesWarningMessage) ==
                   Garletor.Platform.Interfaces.UI.Buttons.Yes;
        }

        return true;
    }

    private void DataGrid_CurrentCellChanged(object sender, EventArgs e)
    {
        var cellInfo = FieldsGrid.CurrentCell;
        if (cellInfo.Column?.GetCellContent(cellInfo.Item) is { } element)
        {
            // Searches the cell content for a text box, then a combo box, then a button. A cell
            // holding both a text box and a button focuses the text box, and nothing is focused if
            // none is found.
            var control =
                (Control)VisualTreeService.FindVisualChild<TextBox>(element) ??
                VisualTreeService.FindVisualChild<ComboBox>(element) ??
                VisualTreeService.FindVisualChild<Button>(element);
            control?.Focus();
        }
    }

    private void FieldName_LostFocus(object sender, RoutedEventArgs e)
    {
        if (sender is TextBox textBox)
        {
            AddField(textBox);
        }
    }

    private void FieldName_KeyDown(object sender, KeyEventArgs e)
    {
        if (sender is TextBox textBox && e.Key == Key.Return)
        {
            AddField(textBox);
            e.Handled = true;
        }
    }

    private void AddField(TextBox textBox)
    {
        var placeholder = (string)textBox.GetValue(TextBoxPlaceholderBehavior.PlaceholderProperty);
        // Does nothing if the box has no placeholder set, or if its text still equals the
        // placeholder, so an unchanged box never adds a field.
        if (placeholder is not null && textBox.Text != placeholder)
        {
            ViewModel.AddCommand.Execute(null);
        }
    }
}
