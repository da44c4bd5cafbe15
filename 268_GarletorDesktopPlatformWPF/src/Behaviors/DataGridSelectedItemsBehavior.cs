/*
 * Keeps a DataGrid's multi-selection and a bindable SelectedItems value in step, in both
 * directions. When the user changes the selection, the grid's items are copied into a new list and
 * written to the property. Every change to the property then clears the grid's selection and
 * re-adds the new items. The instance flag stops the SelectionChanged events raised during that
 * rewrite from starting another copy. The static flag lets the rewrite run only from inside the
 * property-changed callback.
 */
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;
using EventManager = System.Windows.EventManager;

namespace Garletor.Desktop.Platform.WPF.Behaviors
{
	/// <summary>
	/// https://stackoverflow.com/questions/2752167/wpf-mvvm-passing-selecteditems-from-datagrid-to-view-model
	/// </summary>
	[ExcludeFromCodeCoverage]
	public class DataGridSelectedItemsBehavior : Behavior<DataGrid>
	{
        /// <summary>
        /// Binds two-way by default, so a view model's collection receives each grid-side change
        /// without the binding needing Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register("SelectedItems", typeof(IEnumerable), typeof(DataGridSelectedItemsBehavior), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPropertyChanged));
        private bool _suppressSourceToTarget;
        /// <summary>
        /// This flag is static, so all instances share it. It stays true except during the callback
        /// at OnPropertyChanged, which clears it and then restores it.
        /// </summary>
        private static bool SuppressTargetToSource = true;

        protected override void OnAttached()
        {
            AssociatedObject.SelectionChanged += AssociatedObjectSelectionChanged;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SelectionChanged -= AssociatedObjectSelectionChanged;
        }

        private void AssociatedObjectSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_suppressSourceToTarget)
                return;
            
            // SetCurrentValue keeps an existing binding on the property in place. A ToList
            // snapshot is passed so later grid changes don't alter the bound value.
            SetCurrentValue(SelectedItemsProperty, AssociatedObject.SelectedItems.Cast<object>().ToList());
        }

        public IEnumerable SelectedItems
        {
            get => (IEnumerable) GetValue(SelectedItemsProperty);
            set => SetValue(SelectedItemsProperty, value);
        }

        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs eventArgs)
        {
            if (!(d is DataGridSelectedItemsBehavior behavior))
                return;

            SuppressTargetToSource = false;
            // A null or non-enumerable new value reaches the instance method as null, and the
            // grid's selection is then left unchanged.
            behavior.OnPropertyChanged(eventArgs.NewValue as IEnumerable);
            SuppressTargetToSource = true;
        }

        private void OnPropertyChanged(IEnumerable eventArgsNewValue)
        {
            _suppressSourceToTarget = true;
            if (eventArgsNewValue != null && !SuppressTargetToSource)
            {
                // Clear and Add raise SelectionChanged on the grid. The handler returns at once
                // because _suppressSourceToTarget was set just above.
                AssociatedObject.SelectedItems.Clear();
                foreach (var newValue in eventArgsNewValue.Cast<object>())
                {
                    AssociatedObject.SelectedItems.Add(newValue);
                }
            }
            _suppressSourceToTarget = false;
        }
	}
}
