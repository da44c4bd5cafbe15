/*
 * Wraps a grid of number separator combinations. A Separators list, bound two-way by default, is
 * passed to NumbersSeparatorsViewModel. HasErrors and ApplyChanges delegate to that view model,
 * and the Add button inserts a placeholder row into SeparatorsGrid.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Microsoft.Xaml.Behaviors;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Platform.UI.Behaviors.DataGridPlaceholder;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.ViewModels;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views
{
    public partial class NumbersSeparatorsView : UserControl
    {
        /// <summary>
        /// The callback hands the new list to ViewModel.SeparatorCombinations. It runs only when a
        /// different list instance is assigned, not when items inside the same list change.
        /// </summary>
        public static readonly DependencyProperty SeparatorsProperty =
            DependencyProperty.Register("Separators", typeof(List<SeparatorCombination>), typeof(NumbersSeparatorsView),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, 
                    (d, e) => ((NumbersSeparatorsView)d).ViewModel.SeparatorCombinations = (List<SeparatorCombination>)e.NewValue)
            );

        public NumbersSeparatorsView()
        {
            InitializeComponent();
        }

        public bool HasErrors => ViewModel.HasErrors;

        public List<SeparatorCombination> Separators
        {
            get => (List<SeparatorCombination>)GetValue(SeparatorsProperty);
            set => SetValue(SeparatorsProperty, value);
        }


        public void ApplyChanges()
        {
            ViewModel.ApplyChanges();
        }

        protected NumbersSeparatorsViewModel ViewModel => (NumbersSeparatorsViewModel)Resources["ViewModel"];

        /// <summary>
        /// Works only if a DataGridNewItemPlaceholderBehavior is first in SeparatorsGrid's behavior
        /// collection; any other type in that position makes the click a no-op.
        /// </summary>
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            (Interaction.GetBehaviors(SeparatorsGrid)[0] as DataGridNewItemPlaceholderBehavior)?.AddPlaceholder();
        }
    }
}
