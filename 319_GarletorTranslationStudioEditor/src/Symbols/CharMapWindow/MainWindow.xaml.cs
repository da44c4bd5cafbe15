/*
 * Shows a font's characters as a grid of SymbolView cells on a canvas, with a subset picker, a
 * scroll bar, mouse and keyboard focus, and insertion into the editor. On load, cells are added
 * until they fill the canvas, and a font is selected. Selecting a font reads the first usable
 * typeface's character map, lists its Unicode blocks, computes the current subset and starts a
 * timer that writes one character per tick into the cells. The fields i and item_index form a
 * shared cursor into the subset keys and the canvas children, and scrolling resets them. Each 0.1
 * of scroll value is one row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Garletor.Desktop.Platform.Controls;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.Symbols.CharMapWindow
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window
	{
		private SymbolView _previousview;
		/// <summary>
		/// _zindex saves the focused cell's earlier z-order so that it can be restored;
		/// _currentindex is the canvas index of the focused cell, or -1 when none is focused.
		/// </summary>
		private int _zindex, _currentindex = -1;
		private DispatcherTimer _timer;
		private bool _noSelection = true;
		private FontFamily _selectedFont;
		private UnicodeBlock _selectedBlock;
		private int _symbolsPerRow;
		private int _symbolsPerColumn;
		private IDictionary<int, ushort> characterMap;
		private IDictionary<int, ushort> _characterMapSubSet;
		/// <summary>
		/// Position in _characterMapSubSet.Keys of the character for the next cell the timer fills.
		/// </summary>
		private int i;
		/// <summary>
		/// Canvas child index of the next cell the timer fills.
		/// </summary>
		private int item_index;
		/// <summary>
		/// Set while a font is being applied so that setting the subset list does not run the
		/// selection handler.
		/// </summary>
		private bool selectingFont;
		private readonly CharMapViewModel _viewModel;

		internal MainWindow(CharMapViewModel viewModel)
		{
			InitializeComponent();
			this.Loaded += MainWindow_Loaded;
			_viewModel = viewModel;
		}

		private void MainWindow_Loaded(object sender, RoutedEventArgs e)
		{
			// Each pass adds one cell. The loop ends once a new row would start at or below the
			// canvas height, so only complete rows are added, and the last of them may be clipped.
			double left = 0, top = 0;
			do
			{
				DrawSymbolBoxes(ref left, ref top);
			}
			while (top < canvas.ActualHeight);
			SetSelectedFont(new FontFamily("Arial Unicode MS"));
			canvas.Focus();
		}

		/// <summary>
		/// Adds one cell and wraps to a new row when left reaches the width. For example, a 300x270
		/// canvas with 30-pixel cells gives 300/30 = 10 per row and 270/30 = 9 per column, rounded
		/// up when a partial cell remains.
		/// </summary>
		private void DrawSymbolBoxes(ref double left, ref double top)
		{
			var symbolView = new SymbolView();
			Canvas.SetLeft(symbolView, left);
			Canvas.SetTop(symbolView, top);
			canvas.Children.Add(symbolView);
			left = left + symbolView.Width;
			if (left >= canvas.ActualWidth)
			{
				left = 0;
				top = top + symbolView.Height;
			}
			_symbolsPerRow = (int)Math.Ceiling(canvas.ActualWidth / symbolView.Width);
			_symbolsPerColumn = (int)Math.Ceiling(canvas.ActualHeight / symbolView.Height);
		}

		private void SetSelectedFont(FontFamily font)
		{
			// Setting subsets.ItemsSource and SelectedItem in PopulateSymbolsArray raises
			// OnSubsetSelectionChanged, which this flag turns into a no-op.
			selectingFont = true;
			_selectedFont = font;
			if (canvas != null)
			{
				ExtractSymbols();
			}
			selectingFont = false;
		}

		private void ExtractSymbols()
		{
			// Scroll position, cursor and focus are reset before the new font's characters are
			// loaded.
			scroller.Value = 0;
			i = 0;
			ResetOldSymbol();
			_currentindex = -1;

			TextElement.SetFontFamily(canvas, _selectedFont);
			PopulateSymbolsArray();
			UpdateScroller();
		}

		private void PopulateSymbolsArray()
		{
			// Only the first typeface that yields a GlyphTypeface is used, because the loop breaks
			// after it.
			foreach (var typeface in _selectedFont.GetTypefaces())
			{
				GlyphTypeface glyphTypeface;
				typeface.TryGetGlyphTypeface(out glyphTypeface);

				if (glyphTypeface != null)
				{
					characterMap = glyphTypeface.CharacterToGlyphMap;

					var subsetsInFont = UnicodeBlock.GetUnicodeBlockCoverage(characterMap.Keys);
					// The "(all)" entry is a string rather than a UnicodeBlock, so ComputeSubset's
					// as-cast gives null for it and the whole character map is used.
					var subsetDataSource = new List<object> { "(all)" };
					subsetDataSource.AddRange(subsetsInFont);

					subsets.ItemsSource = subsetDataSource;
					var selectedSubset = _viewModel.SelectedSubset;
					// The remembered subset is restored by name; if the font lacks that block, the
					// current selection is kept.
					if (!string.IsNullOrEmpty(selectedSubset))
					{
						var searchBlock = subsetsInFont.FirstOrDefault(b => b.Name == selectedSubset);
						subsets.SelectedItem = searchBlock ?? subsets.SelectedItem;
					}
					else
					{
						subsets.SelectedIndex = 0;
					}
					ComputeSubset();
					SetTimer();
					i = 0;
					_timer.Start();
					break;
				}
			}
		}

		private void SetTimer()
		{
			if (_timer == null)
			{
				// The timer is created once and reused for later fonts. Its 0.010 ms interval is
				// ten microseconds, so cells are filled about as fast as the dispatcher runs
				// ticks.
				_timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(0.010) };
				_timer.Tick -= timer_Tick;
				_timer.Tick += timer_Tick;
			}
		}

		private void UpdateScroller()
		{
			// For example, 250 characters at 10 per row gives ceil(25) * 0.1 - 0.9 = 1.6. That
			// makes row 16 the highest first row, which shows rows 16 to 24 with 9 rows per
			// column.
			scroller.Maximum = Math.Ceiling((double)_characterMapSubSet.Values.Count / _symbolsPerRow) * 0.1 - 0.9;
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			try
			{
				// When i runs past the last key, ElementAt throws, and so does Convert.ToChar for
				// a code point above 0xFFFF. In both cases the catch blanks the cell and moves on,
				// so cells after the end of the subset are cleared.
				var symbolView = canvas.Children[item_index] as SymbolView;
				var val = _characterMapSubSet.Keys.ElementAt(i);
				var symbol = Convert.ToChar(val);
				symbolView.charcter.Text = symbol.ToString();
				item_index++;
				i++;
			}
			catch (Exception)
			{
				var symbolView = canvas.Children[item_index] as SymbolView;
				symbolView.charcter.Text = "";
				item_index++;
				i++;
			}
			// The timer stops after every visible cell has been written once.
			if (item_index >= _symbolsPerRow * _symbolsPerColumn)
			{
				_timer.Stop();
				item_index = 0;
			}
		}

		private void OnScroll(object sender, ScrollEventArgs e)
		{
			ResetOldSymbol();
			Repaint(e.NewValue);
		}

		private void Repaint(double value)
		{
			// The scroll value is turned into a first key: for example, 0.3 / 0.1 = 3 rows, times
			// 10 per row, gives i = 30.
			i = Convert.ToInt32(value / 0.1 * _symbolsPerRow);
			item_index = 0;
			_timer.Start();
		}

		private void OnDown(object sender, MouseButtonEventArgs e)
		{
			SymbolView view = null;
			// A click can land on an element inside the cell, so the element's Parent is tried as
			// the SymbolView.
			if (e.OriginalSource is SymbolView)
			{
				view = e.OriginalSource as SymbolView;
			}

			else
			{
				var ele = e.OriginalSource as FrameworkElement;
				if (ele != null)
				{
					view = ele.Parent as SymbolView;
				}
			}

			if (view != null)
			{
				ResetOldSymbol();
				FocusSymbol(view);
			}
		}

		private void ResetOldSymbol()
		{
			if (_previousview != null)
			{
				_previousview.RenderTransform = null;
				_previousview.BorderThickness = new Thickness(0, 0, 1, 1);
				Panel.SetZIndex(_previousview, _zindex);
			}
		}

		private void FocusSymbol(SymbolView view)
		{
			// The focused cell is drawn at twice its size. Clipping is turned off so that it can
			// spill past the canvas, and its z-index is set to the cell count so that it sits
			// above every other cell.
			canvas.ClipToBounds = false;
			_currentindex = canvas.Children.IndexOf(view);
			view.RenderTransform = new ScaleTransform(2, 2);
			view.BorderThickness = new Thickness(1, 1, 2, 2);
			_zindex = Panel.GetZIndex(view);
			Panel.SetZIndex(view, _symbolsPerRow * _symbolsPerColumn);
			_previousview = view;

			// On the first focus the enlargement is undone at once, but _currentindex still
			// records the cell.
			if (_noSelection)
			{
				ResetOldSymbol();
			}
			_noSelection = false;
		}

		private void Border_MouseWheel(object sender, MouseWheelEventArgs e)
		{
			ResetOldSymbol();
			// A wheel delta of +120 subtracts 1.2 from the scroll value, which Repaint turns into
			// 12 rows up.
			scroller.Value += -(e.Delta) * 0.010;
			Repaint(scroller.Value);
		}

		private void Insert(object sender, RoutedEventArgs e)
		{
			Insert();
		}

		private void Insert()
		{
			// Nothing happens without a focused cell or when that cell is blank; a successful
			// insert also adds a shortcut button for the character.
			if (_currentindex != -1)
			{
				var character = ((SymbolView)canvas.Children[_currentindex]).charcter.Text;
				if (!string.IsNullOrEmpty(character))
				{
					_viewModel.InsertCharacter(character);
					_viewModel.UpdateCharaterButtons(character, _selectedFont);
				}
			}
		}

		private void OnSubsetSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			// Ignored while a font is being applied, because SetSelectedFont already does this
			// work through ExtractSymbols.
			if (!selectingFont)
			{
				ComputeSubset();
				scroller.Value = 0;
				UpdateScroller();
				i = 0;
				item_index = 0;
				_timer.Start();
			}
		}

		private void ComputeSubset()
		{
			_selectedBlock = subsets.SelectedItem as UnicodeBlock;
			_viewModel.SelectedSubset = _selectedBlock?.Name;
			// A null block, which is what the "(all)" entry gives, keeps the full character map.
			_characterMapSubSet = _selectedBlock != null ? _selectedBlock.GetCharacterMapSubset(characterMap) : characterMap;
		}

		#region Keyboard event handlers.

		private void canvas_MouseDown(object sender, MouseButtonEventArgs e)
		{
			canvas.Focus();
			if (e.ClickCount == 2)
			{
				Insert();
			}
		}

		private void canvas_PreviewKeyDown_1(object sender, KeyEventArgs e)
		{
			// With no focused cell, any key focuses the first cell instead of moving.
			if (_currentindex != -1)
			{
				switch (e.Key)
				{
					case Key.Right:
						// Right and Down pass the cell count and scroller.Maximum as limits; Left
						// and Up pass 0 for both.
						KeyPressed(_currentindex + 1, _symbolsPerRow * _symbolsPerColumn, scroller.Maximum, 1, e);
						break;

					case Key.Left:
						KeyPressed(_currentindex - 1, 0, 0, -1, e);
						break;

					case Key.Down:
						KeyPressed(_currentindex + _symbolsPerRow, _symbolsPerRow * _symbolsPerColumn, scroller.Maximum, 1, e);
						break;

					case Key.Up:
						KeyPressed(_currentindex - _symbolsPerRow, 0, 0, -1, e);
						break;

					case Key.Return:
						Insert();
						e.Handled = true;
						break;
				}
			}
			else
			{
				if (canvas.Children.Count > 0)
				{
					var view = canvas.Children[0] as SymbolView;
					FocusChange(e, view);
				}
			}
		}

		private void KeyPressed(int index, int indexLimit, double scrollerValue, int scrollerSign, KeyEventArgs e)
		{
			SymbolView view = null;
			// An index inside the grid focuses that cell. Otherwise the grid scrolls one row (0.1)
			// unless it is already at the limit value, and focus moves back one row so it stays on
			// the same character. For example, with 10 per row and 90 cells, Down from cell 85
			// gives 95, which scrolls down one row and focuses cell 85; Left from cell 0 gives -1,
			// which scrolls up one row and focuses cell 9.
			if (indexLimit == 0 && index >= indexLimit)
			{
				view = canvas.Children[index] as SymbolView;
			}
			else if (indexLimit == _symbolsPerRow * _symbolsPerColumn && index < indexLimit)
			{
				view = canvas.Children[index] as SymbolView;
			}
			else
			{
				if (scroller.Value != scrollerValue)
				{
					scroller.Value += scrollerSign * 0.10;
					Repaint(scroller.Value);
					view = canvas.Children[index - scrollerSign * _symbolsPerRow] as SymbolView;
				}
			}
			FocusChange(e, view);
		}

		private void FocusChange(KeyEventArgs e, SymbolView view)
		{
			if (view != null)
			{
				ResetOldSymbol();
				FocusSymbol(view);
			}
			// The key is marked handled even when no cell changes focus, so arrow keys do not
			// reach other controls.
			e.Handled = true;
		}

		#endregion
	}
}
