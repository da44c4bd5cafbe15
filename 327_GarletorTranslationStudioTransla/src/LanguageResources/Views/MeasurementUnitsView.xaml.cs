/*
 * Wraps a grid of custom measurement units. The string-keyed Units dictionary binds two-way by
 * default and is handed to MeasurementUnitsViewModel whenever a different dictionary is assigned.
 * HasErrors and ApplyChanges pass straight through to that view model.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Xaml.Behaviors;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.Platform.UI.Behaviors.DataGridPlaceholder;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views
{
    public partial class MeasurementUnitsView : UserControl
    {
        /// <summary>
        /// The field name differs from the registered name "Units", so bindings and GetValue
        /// lookups go by Units.
        /// </summary>
        public static readonly DependencyProperty FormatsProperty =
            DependencyProperty.Register(nameof(Units), typeof(Dictionary<string, CustomUnitDefinition>),
                typeof(MeasurementUnitsView),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((MeasurementUnitsView)d).ViewModel.Units = (Dictionary<string, CustomUnitDefinition>)e.NewValue));

        public MeasurementUnitsView()
        {
            InitializeComponent();
        }

        public Dictionary<string, CustomUnitDefinition> Units
        {
            get => (Dictionary<string, CustomUnitDefinition>)GetValue(FormatsProperty);
            set => SetValue(FormatsProperty, value);
        }

        public bool HasErrors => ViewModel.HasErrors;

        public void ApplyChanges()
        {
            ViewModel.ApplyChanges();
        }

        protected MeasurementUnitsViewModel ViewModel => (MeasurementUnitsViewModel)Resources["ViewModel"];

        /// <summary>
        /// Relies on a DataGridNewItemPlaceholderBehavior being the first behavior attached to
        /// CurrencyFormatsGrid; if the first behavior is of another type, the click does nothing.
        /// </summary>
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            (Interaction.GetBehaviors(CurrencyFormatsGrid)[0] as DataGridNewItemPlaceholderBehavior)?.AddPlaceholder();
        }
    }
}
