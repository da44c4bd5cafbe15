/*
 * Drop-down control whose template supplies a popup, a list view and a toggle button.
 * OnApplyTemplate looks up those parts and hooks their events, so nothing else works until the
 * template is applied. In single mode, list selection sets SelectedItem and the header. In other
 * modes it mirrors each MultiSelectModel's IsSelected and updates the count strings. Key,
 * mouse-move and wheel overrides open and close the popup, and a two-second timer closes it once
 * the pointer has entered the list and left again.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Command = Garletor.Platform.UI.Command;

namespace EnhancedComboBox
{
    public class EnhancedComboBox : Control, IDisposable
    {
        /// <summary>
        /// Counts toggle-button clicks since the popup last closed. PopupClosed sets it back to 0.
        /// </summary>
        private int _clickedCount;
        private Popup _popup;
        private ListView _listView;
        private ToggleButton _toggleButton;
        /// <summary>
        /// Becomes true once the pointer has been over the list since opening. Until then, being
        /// outside the list does not start the close timer.
        /// </summary>
        private bool _reachedBoundsAfterOpening;
        private bool _isMouseWithinPopupBounds;
        /// <summary>
        /// Created in OnApplyTemplate. OnMouseMove starts and stops it, and its first tick stops it
        /// and closes the popup.
        /// </summary>
        private DispatcherTimer _outsideBoundsTimer;

        /// <summary>
        /// Selected count kept as a decimal string. The automation peer compares it with "0" to
        /// choose its wording.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsCountProperty = DependencyProperty
            .Register(nameof(SelectedItemsCount), typeof(string), typeof(EnhancedComboBox), new PropertyMetadata("0"));

        /// <summary>
        /// Any change runs ItemsSourceUpdated, which recounts the MultiSelectModel items.
        /// </summary>
        public static readonly DependencyProperty ItemsSourcesProperty = DependencyProperty.Register(nameof(ItemsSource),
            typeof(IEnumerable), typeof(EnhancedComboBox), new PropertyMetadata(null, ItemsSourceUpdated));

        /// <summary>
        /// Text shown in the closed box. It is reset to WatermarkText on template application and
        /// whenever a selection change is not a single-mode pick.
        /// </summary>
        public static readonly DependencyProperty HeaderTextProperty = DependencyProperty
            .Register(nameof(HeaderText), typeof(string), typeof(EnhancedComboBox), new PropertyMetadata("Item"));

        public static readonly DependencyProperty WatermarkTextProperty = DependencyProperty
            .Register(nameof(WatermarkText), typeof(string), typeof(EnhancedComboBox), new PropertyMetadata("Items"));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty
            .Register(nameof(SelectedItem), typeof(object), typeof(EnhancedComboBox));

        /// <summary>
        /// Any new value runs SelectionUpdated, which clears all selections once the template is
        /// applied. The assigned collection itself is not read.
        /// </summary>
        public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register(nameof(SelectedItems),
            typeof(IEnumerable), typeof(EnhancedComboBox), new PropertyMetadata(null, SelectionUpdated));

        public static readonly DependencyProperty SelectionModeProperty = DependencyProperty
            .Register(nameof(SelectionMode), typeof(SelectionMode), typeof(EnhancedComboBox), new PropertyMetadata(SelectionMode.Multiple));

        /// <summary>
        /// Points the default style key at this type, so the theme style that supplies the PART_
        /// template parts is found.
        /// </summary>
        static EnhancedComboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(EnhancedComboBox), new FrameworkPropertyMetadata(typeof(EnhancedComboBox)));
        }

        [SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Global", Justification = "DependencyProperty")]
        public string HeaderText
        {
            get => (string)GetValue(HeaderTextProperty);
            set => SetValue(HeaderTextProperty, value);
        }

        [SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Global", Justification = "DependencyProperty")]
        public string WatermarkText
        {
            get => (string)GetValue(WatermarkTextProperty);
            set => SetValue(WatermarkTextProperty, value);
        }

        [SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Global", Justification = "DependencyProperty")]
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourcesProperty);
            set => SetValue(ItemsSourcesProperty, value);
        }

        [SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Global", Justification = "DependencyProperty")]
        public string SelectedItemsCount
        {
            get => (string)GetValue(SelectedItemsCountProperty);
            set => SetValue(SelectedItemsCountProperty, value);
        }

        [SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Global", Justification = "DependencyProperty")]
        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        [SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Global", Justification = "DependencyProperty")]
        public IEnumerable SelectedItems
        {
            get => (IEnumerable)GetValue(SelectedItemsProperty);
            set => SetValue(SelectedItemsProperty, value);
        }

        [SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Global", Justification = "DependencyProperty")]
        public SelectionMode SelectionMode
        {
            get => (SelectionMode)GetValue(SelectionModeProperty);
            set => SetValue(SelectionModeProperty, value);
        }

        /// <summary>
        /// Plain property holding a decimal string. Unlike the dependency properties, it raises no
        /// change notification.
        /// </summary>
        public string ItemsCount { get; set; }

        /// <summary>
        /// Null until OnApplyTemplate creates it.
        /// </summary>
        public ICommand ResetCommand { get; set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            HeaderText = WatermarkText;

            // Two seconds is the grace period between the pointer leaving the list and the popup
            // closing.
            _outsideBoundsTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(2) };
            _outsideBoundsTimer.Tick += OutsideBoundsTimerTick;

            // With the null-forgiving operators, a template lacking PART_Popup or PART_ListView
            // throws NullReferenceException on the next line.
            _popup = GetTemplateChild("PART_Popup") as Popup;
            _popup!.Opened += PopupOpened;
            _popup.Closed += PopupClosed;
            _popup.KeyDown += PopupKeyPressed;

            _listView = GetTemplateChild("PART_ListView") as ListView;
            _listView!.SelectionChanged += SelectionChanged;

            // If PART_ToggleButton is missing or is not an AccessibleToggleButton, the as-cast
            // gives null and the next line throws.
            _toggleButton = GetTemplateChild("PART_ToggleButton") as AccessibleToggleButton;
            _toggleButton!.PreviewKeyDown += ToggleButtonKeyPressed;
            _toggleButton.Click += ToggleButtonClicked;

            ResetCommand = new Command.RelayCommand(ResetSelectedItems);
        }

        /// <summary>
        /// Stopping first makes the timer close the popup only once. PopupClosed then clears the
        /// bounds flags for the next opening.
        /// </summary>
        private void OutsideBoundsTimerTick(object sender, EventArgs e)
        {
            _outsideBoundsTimer.Stop();
            _popup.IsOpen = false;
        }

        /// <summary>
        /// Detaches the popup, list and toggle-button handlers added in OnApplyTemplate. The null
        /// checks let it run before a template has been applied.
        /// </summary>
        public void Dispose()
        {
            if (_popup != null)
            {
                _popup.Opened -= PopupOpened;
                _popup.Closed -= PopupClosed;
                _popup.KeyDown -= PopupKeyPressed;
            }

            if (_listView != null)
            {
                _listView.SelectionChanged -= SelectionChanged;
            }

            if (_toggleButton != null)
            {
                _toggleButton.PreviewKeyDown -= ToggleButtonKeyPressed;
                _toggleButton.Click -= ToggleButtonClicked;
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The first click after a close is left to the toggle button's own handling. Any later
        /// click before PopupClosed resets the counter closes the popup and marks the event
        /// handled. For example, click 1 passes through, click 2 closes, and the count returns to
        /// 0.
        /// </summary>
        private void ToggleButtonClicked(object sender, RoutedEventArgs e)
        {
            _clickedCount++;

            if (_clickedCount == 1) return;

            _popup.IsOpen = false;
            e.Handled = true;
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new EnhancedComboBoxAutomationPeer(this);
        }

        /// <summary>
        /// Delete clears selections in every mode but single, and left Alt with Down opens the
        /// popup. With the popup open, Up on the first item or Down on the last item is marked
        /// handled, so focus stays inside the list. Live key state is read through
        /// Keyboard.IsKeyDown, not e.Key.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            if (SelectionMode != SelectionMode.Single && e.Key == Key.Delete)
            {
                ResetSelectedItems();
            }

            if (Keyboard.IsKeyDown(Key.LeftAlt) && Keyboard.IsKeyDown(Key.Down))
            {
                _popup.IsOpen = true;
            }

            if (_popup.IsOpen && Keyboard.IsKeyDown(Key.Up))
            {
                // ContainerFromIndex gives null for an item without a generated container. The
                // pattern then fails and the key is not handled.
                if (_listView.ItemContainerGenerator.ContainerFromIndex(0) is ListViewItem { IsFocused: true })
                {
                    e.Handled = true;
                }
            }

            if (_popup.IsOpen && Keyboard.IsKeyDown(Key.Down))
            {
                if (_listView.ItemContainerGenerator.ContainerFromIndex(_listView.Items.Count - 1) is ListViewItem { IsFocused: true })
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// While the popup is closed, a move only stops the timer. Once the pointer has been over
        /// the list, leaving the list starts the timer and coming back stops it, so a brief exit
        /// does not close the popup.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (!_popup.IsOpen)
            {
                _outsideBoundsTimer.Stop();
                return;
            }

            _isMouseWithinPopupBounds = IsWithinBounds(_listView);

            if (_isMouseWithinPopupBounds && !_reachedBoundsAfterOpening)
            {
                _reachedBoundsAfterOpening = true;
            }

            if (_isMouseWithinPopupBounds)
            {
                _reachedBoundsAfterOpening = true;
                _outsideBoundsTimer.Stop();
            }
            else if (_reachedBoundsAfterOpening)
            {
                _outsideBoundsTimer.Start();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Space only opens. It never closes a popup that is already open.
            if (e.Key == Key.Space && _popup.IsOpen == false) _popup.IsOpen = true;
        }

        [SuppressMessage("ReSharper", "PossibleNullReferenceException", Justification = "Warning erroneous.")]
        private void SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SelectionMode == SelectionMode.Single)
            {
                // In single mode only the first added item counts; an empty AddedItems yields no
                // item.
                var item = e.AddedItems.Count > 0 ? e.AddedItems[0] : null;

                if (item != null)
                {
                    SelectedItem = item;
                    // The comparison is by reference (object ==), so picking the first list item
                    // restores the watermark, and any other item shows its ToString text.
                    HeaderText = _listView.Items[0] == SelectedItem ? WatermarkText : item.ToString();
                    return;
                }
            }

            // Reached in multiple and extended mode, and in single mode when nothing was added.
            if (HeaderText.Equals(WatermarkText) == false)
            {
                HeaderText = WatermarkText;
            }

            var totalItems = 0;
            // Counts every list item, not only MultiSelectModel ones, and copies the list's
            // selection into each model's IsSelected. For example, 5 items with 2 selected give
            // ItemsCount "5" and SelectedItemsCount "2".
            foreach (var item in _listView.Items)
            {
                totalItems++;

                if (item is MultiSelectModel multiSelectModel)
                {
                    multiSelectModel.IsSelected = _listView.SelectedItems.Contains(item);
                }
            }
            ItemsCount = totalItems.ToString();

            SelectedItemsCount = _listView.SelectedItems.Count.ToString();

        }

        [SuppressMessage("ReSharper", "PossibleNullReferenceException", Justification = "Warning erroneous.")]
        private void ResetSelectedItems()
        {
            var index = 0;
            while (index < _listView.Items.Count)
            {
                var item = _listView.Items[index];

                if (item is MultiSelectModel multiSelectModel)
                {
                    multiSelectModel.IsSelected = false;

                    if (_listView.ItemContainerGenerator.ContainerFromIndex(index) is ListViewItem listViewItem)
                    {
                        listViewItem.IsSelected = false;
                    }
                }

                index++;
            }
            SelectedItemsCount = _listView.SelectedItems.Count.ToString();
        }

        /// <summary>
        /// Escape on the toggle button closes the popup and keeps focus on the button. The key is
        /// not marked handled.
        /// </summary>
        private void ToggleButtonKeyPressed(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                _popup.IsOpen = false;
                _toggleButton.Focus();
            }
        }

        /// <summary>
        /// Escape inside the popup closes it and stops the key there. PopupClosed then returns
        /// focus to the control if a list item held it.
        /// </summary>
        private void PopupKeyPressed(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                _popup.IsOpen = false;
                e.Handled = true;
            }
        }

        [SuppressMessage("ReSharper", "PossibleNullReferenceException", Justification = "Warning erroneous.")]
        private void PopupOpened(object sender, EventArgs e)
        {
            // Offsets the popup by how much wider the list is than the toggle button. For example,
            // a list 300 wide and a button 200 wide give 100. A narrower list gives 0.
            _popup.HorizontalOffset = _listView.ActualWidth > _toggleButton.ActualWidth ? _listView.ActualWidth - _toggleButton.ActualWidth : 0;

            // In the other modes, focus goes to the first item's container if it exists. In single
            // mode it goes to the item that Equals SelectedItem, and to nothing if no item
            // matches.
            if (SelectionMode != SelectionMode.Single)
            {
                (_listView.ItemContainerGenerator.ContainerFromIndex(0) as ListViewItem)?.Focus();
                return;
            }

            for (var index = 0; index < _listView.Items.Count; index++)
            {
                var item = _listView.Items[index];
                if (item.Equals(SelectedItem))
                {
                    (_listView.ItemContainerGenerator.ContainerFromIndex(index) as ListViewItem)?.Focus();
                    return;
                }
            }
        }

        /// <summary>
        /// Clears the per-opening state (bounds tracking, toggle check state and click count) so
        /// the next opening starts fresh. Focus is pulled off a list item onto the control so keys
        /// keep reaching it.
        /// </summary>
        private void PopupClosed(object sender, EventArgs e)
        {
            _reachedBoundsAfterOpening = false;
            _isMouseWithinPopupBounds = false;
            _toggleButton.IsChecked = false;
            _clickedCount = 0;

            if (Keyboard.FocusedElement is ListViewItem)
            {
                Focus();
            }
        }

        /// <summary>
        /// This count covers only MultiSelectModel items. A later SelectionChanged overwrites
        /// ItemsCount with a count of all list items.
        /// </summary>
        private static void ItemsSourceUpdated(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ecb = d as EnhancedComboBox;

            // Only MultiSelectModel items are counted; a null ItemsSource counts as zero.
            var total = (ecb.ItemsSource?.OfType<MultiSelectModel>())?.Count().ToString() ?? "0";

            ecb.ItemsCount = total;
        }

        private static void SelectionUpdated(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ecb = d as EnhancedComboBox;

            // Before OnApplyTemplate there is no list to clear, so the change is ignored.
            if (ecb?._listView == null) return;

            ecb.ResetSelectedItems();
        }

        /// <summary>
        /// With the popup open, a wheel turn outside the list closes the popup. Both branches mark
        /// the event handled in the preview phase, so it travels no further.
        /// </summary>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            base.OnPreviewMouseWheel(e);

            if (_popup?.IsOpen != true) return;

            var popupBounds = GetElementBounds(_listView);
            var mousePosition = Mouse.GetPosition(this);

            if (!popupBounds.Contains(mousePosition))
            {
                _popup.IsOpen = false;
                e.Handled = true;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Maps the element's top-left corner into this control's coordinates and pairs it with the
        /// element's rendered size. A null element yields Rect.Empty, which contains no point.
        /// </summary>
        private Rect GetElementBounds(FrameworkElement element)
        {
            if (element == null) return Rect.Empty;

            var topLeft = element.TranslatePoint(new Point(0, 0), this);

            return new Rect(topLeft, new Size(element.ActualWidth, element.ActualHeight));
        }

        /// <summary>
        /// The pointer is read in this control's coordinates, the same space that GetElementBounds
        /// uses. The null check applies to the argument, while the bounds tested are always those
        /// of _listView.
        /// </summary>
        private bool IsWithinBounds(FrameworkElement frameworkElement)
        {
            if (frameworkElement == null) return false;

            var bounds = GetElementBounds(_listView);
            var mousePosition = Mouse.GetPosition(this);
            return bounds.Contains(mousePosition);
        }
    }
}
