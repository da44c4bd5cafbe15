/*
 * Hosts a popup editor for picklist values behind a PicklistValues dependency property that stays
 * in step with the resource-held view model. Bound values go into the view model through the
 * property-changed callback, and view model changes are copied back by the constructor's handler.
 * When the popup closes, the view model's sanitize command runs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Garletor.TranslationStudio.TranslationMemoryManager.Fields.ViewModels;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Fields.Views;

public partial class PicklistValuesView
{
    public static readonly DependencyProperty PicklistValuesProperty = DependencyProperty.Register(
        nameof(PicklistValues),
        typeof(List<string>),
        typeof(PicklistValuesView),
        new FrameworkPropertyMetadata(
            null,
            FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
            (d, e) => ((PicklistValuesView)d).ViewModel.PicklistValues = (List<string>)e.NewValue
        ));

    public PicklistValuesView()
    {
        InitializeComponent();
        ViewModel.PropertyChanged += (s, e) =>
        {
            if (e.PropertyName == nameof(ViewModel.PicklistValues))
            {
                PicklistValues = ViewModel.PicklistValues;
            }
        };
    }

    public List<string> PicklistValues
    {
        get => (List<string>)GetValue(PicklistValuesProperty);
        set => SetValue(PicklistValuesProperty, value);
    }

    protected PicklistValuesViewModel ViewModel => (PicklistValuesViewModel)Resources["ViewModel"];

    private void PopupClosed(object sender, EventArgs e)
    {
        ViewModel.SanitizePicklistValuesCommand.Execute(null);
    }

    private void ClosePopupRequested(object sender, EventArgs e)
    {
        Popup.IsOpen = false;
    }
}
