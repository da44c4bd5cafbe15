/*
 * Combines a main button with a drop-down of SplitButtonItem entries. Picking an entry stores it
 * in CurrentItem, copies its content and image onto the button, focuses the button and raises the
 * bubbling SelectionChange routed event. Pressing the button raises the bubbling Click routed
 * event, and the Click and SelectionChange wrappers let parents subscribe to both. AddItem wraps a
 * text, a tag and a bitmap in an item and then selects the first entry.
 */
using System.Drawing;
using System.Windows.Controls;
using Garletor.MultiTerm.Core.Resources;

namespace Garletor.MultiTerm.Client.UI.WPF.Controls
{
   public partial class SplitButton : UserControl
   {
      public SplitButton()
      {
         InitializeComponent();

         PART_ComboBox.SelectionChanged += PART_ComboBox_SelectionChanged;
         PART_Button.Click += PART_Button_Click;
      }

      #region Public Members

      public SplitButtonItem CurrentItem { get; set; }

      public ItemCollection Items { get { return PART_ComboBox.Items; } }

      public void ShowNames(bool doShow)
      {
        PART_Button.HorizontalContentAlignment = doShow == true ? 
				System.Windows.HorizontalAlignment.Left :
				System.Windows.HorizontalAlignment.Center;

        PART_Content.Visibility = doShow == true ?
			System.Windows.Visibility.Visible :
			System.Windows.Visibility.Collapsed;
      }

      public void AddItem(string text, object tag, Bitmap bitmap)
      {
        SplitButtonItem item = new SplitButtonItem(text, tag, bitmap);
        PART_ComboBox.Items.Add(item);

        // Always true after the add, so each call goes back to index 0; when index 0 is already
        // selected, no selection change and no SelectionChange event occur.
        if (PART_ComboBox.Items.Count > 0)
        { PART_ComboBox.SelectedIndex = 0; }
      }

      /// <summary>
      /// Indexes at or past the item count are ignored: with three items, index 2 is selected and
      /// index 3 does nothing.
      /// </summary>
      public void SelectItem(int index)
      {
        if (PART_ComboBox.Items.Count > index)
        { PART_ComboBox.SelectedIndex = index; }
      }

      #region Event wrappers
      public event System.Windows.RoutedEventHandler Click
      {
        add { AddHandler(ClickEvent, value); }
        remove { RemoveHandler(ClickEvent, value); }
      }

      public event System.Windows.RoutedEventHandler SelectionChange
      {
        add { AddHandler(SelectionChangeEvent, value); }
        remove { RemoveHandler(SelectionChangeEvent, value); }
      }
      #endregion

      #endregion

      #region Event Handlers & Methods

      private void PART_ComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
      {
				// An empty AddedItems list, as when the selection is cleared, leaves CurrentItem
				// and the button's content and image unchanged and raises no event.
				if (e.AddedItems.Count == 0)
					return;
			
				CurrentItem = (SplitButtonItem)e.AddedItems[0];
				PART_Content.Content = CurrentItem.Content;
				PART_Image.Source = CurrentItem.ImageSource;

				PART_Button.Focus();

				var selectArgs = new System.Windows.RoutedEventArgs(SelectionChangeEvent);
        RaiseEvent(selectArgs);
			}

			private void PART_Button_Click(object sender, System.Windows.RoutedEventArgs e)
      {
				var args = new System.Windows.RoutedEventArgs(ClickEvent);
        RaiseEvent(args);
			}
			
			#endregion

			#region Events

			public static readonly System.Windows.RoutedEvent ClickEvent = System.Windows.EventManager.RegisterRoutedEvent("Click", System.Windows.RoutingStrategy.Bubble, typeof(System.Windows.RoutedEventHandler), typeof(SplitButton));
			public static readonly System.Windows.RoutedEvent SelectionChangeEvent = System.Windows.EventManager.RegisterRoutedEvent("SelectionChange", System.Windows.RoutingStrategy.Bubble, typeof(System.Windows.RoutedEventHandler), typeof(SplitButton));

			#endregion
		}
}
