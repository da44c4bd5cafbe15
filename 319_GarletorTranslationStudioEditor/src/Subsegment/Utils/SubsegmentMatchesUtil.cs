using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Garletor.Desktop.Platform.Extensions;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Keys = System.Windows.Forms.Keys;

namespace Garletor.TranslationStudio.Editor.Subsegment.Utils
{
	/// <summary>
	/// Helpers of the subsegment matches window: the highlighted text of a segment's tokens, the window's colours,
	/// font sizes, images and shortcuts in WPF's terms.
	/// </summary>
	public static class SubsegmentMatchesUtil
	{
		/// <summary>
		/// The attached text of a rich text box of the window: the box shows the span as its one paragraph.
		/// </summary>
		public static readonly DependencyProperty SpanProperty = DependencyProperty.RegisterAttached("Span", typeof(Span),
			typeof(SubsegmentMatchesUtil), new PropertyMetadata(null, OnSpanChanged));

		public static Span GetSpan(DependencyObject element)
		{
			return (Span)element.GetValue(SpanProperty);
		}

		public static void SetSpan(DependencyObject element, Span value)
		{
			element.SetValue(SpanProperty, value);
		}

		private static void OnSpanChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
		{
			if (!(element is System.Windows.Controls.RichTextBox richTextBox))
			{
				return;
			}
			var paragraph = new Paragraph { Margin = new Thickness(0) };
			if (e.NewValue is Span span)
			{
				// A span is in one paragraph at a time: a list row made again takes it from the row it was in.
				(span.Parent as Paragraph)?.Inlines.Remove(span);
				paragraph.Inlines.Add(span);
			}
			richTextBox.Document = new FlowDocument(paragraph) { PagePadding = new Thickness(0) };
		}

		public static Color ConvertDrawingColorToMediaColor(System.Drawing.Color color)
		{
			return Color.FromArgb(color.A, color.R, color.G, color.B);
		}

		/// <summary>
		/// A font size in points as WPF's device independent pixels (96 a inch; a point is 1/72 inch).
		/// </summary>
		public static double ConvertPointsToPixels(int points)
		{
			return points * 96.0 / 72.0;
		}

		/// <summary>
		/// The segment's text, nothing highlighted.
		/// </summary>
		public static Span GetSpanFromSegment(Segment segment)
		{
			var span = new Span();
			if (segment?.Tokens != null)
			{
				span.Inlines.Add(new Run(string.Concat(segment.Tokens.Select(token => token.TokenPlainText()))));
			}
			else if (segment != null)
			{
				span.Inlines.Add(new Run(segment.ToPlain()));
			}
			return span;
		}

		/// <summary>
		/// The tokens' text, with the <paramref name="tokenCount"/> tokens from <paramref name="tokenIndex"/> on (the
		/// fragment) in bold on the highlight colour. Where <paramref name="charactersCovered"/> is given, the other
		/// characters it marks (those other matches cover) get the highlight colour too. With
		/// <paramref name="showWhitespaceCharacters"/>, spaces show as "·", tabs as " → " and non-breaking spaces as "°".
		/// <paramref name="fragment"/> is the fragment's plain text.
		/// </summary>
		public static Span GetFormattingInlines(int tokenIndex, int tokenCount, List<Token> tokens, Color highlightColor,
			out string fragment, BitArray charactersCovered, bool showWhitespaceCharacters)
		{
			var span = new Span();
			var fragmentText = new StringBuilder();
			if (tokens == null)
			{
				fragment = string.Empty;
				return span;
			}

			var highlight = new SolidColorBrush(highlightColor);
			var position = 0;
			var run = new StringBuilder();
			var runKind = 0;
			for (var i = 0; i < tokens.Count; i++)
			{
				var text = tokens[i].TokenPlainText() ?? string.Empty;
				var inFragment = i >= tokenIndex && i < tokenIndex + tokenCount;
				if (inFragment)
				{
					fragmentText.Append(text);
				}
				foreach (var character in text)
				{
					// 2: the fragment, 1: covered by another match, 0: not matched.
					var kind = inFragment ? 2 : charactersCovered != null && position < charactersCovered.Length && charactersCovered[position] ? 1 : 0;
					if (kind != runKind && run.Length > 0)
					{
						span.Inlines.Add(CreateRun(run.ToString(), runKind, highlight));
						run.Clear();
					}
					runKind = kind;
					run.Append(showWhitespaceCharacters ? ShowWhitespace(character) : character.ToString());
					position++;
				}
			}
			if (run.Length > 0)
			{
				span.Inlines.Add(CreateRun(run.ToString(), runKind, highlight));
			}

			fragment = fragmentText.ToString();
			return span;
		}

		private static Run CreateRun(string text, int kind, Brush highlight)
		{
			var run = new Run(text);
			if (kind > 0)
			{
				run.Background = highlight;
			}
			if (kind == 2)
			{
				run.FontWeight = FontWeights.Bold;
			}
			return run;
		}

		private static string ShowWhitespace(char character)
		{
			switch (character)
			{
				case ' ':
					return "·";
				case '\t':
					return " → ";
				case '\u00A0':
					return "°";
				default:
					return character.ToString();
			}
		}

		/// <summary>
		/// The shortcuts of an action as WPF key gestures; a shortcut WPF can't take as a gesture (a letter without a
		/// modifier) is left out.
		/// </summary>
		public static InputGestureCollection GetInputGestureCollection(Keys[] shortcuts)
		{
			var gestures = new InputGestureCollection();
			foreach (var shortcut in shortcuts ?? new Keys[0])
			{
				var modifiers = ModifierKeys.None;
				if ((shortcut & Keys.Control) == Keys.Control)
				{
					modifiers |= ModifierKeys.Control;
				}
				if ((shortcut & Keys.Alt) == Keys.Alt)
				{
					modifiers |= ModifierKeys.Alt;
				}
				if ((shortcut & Keys.Shift) == Keys.Shift)
				{
					modifiers |= ModifierKeys.Shift;
				}
				var key = KeyInterop.KeyFromVirtualKey((int)(shortcut & Keys.KeyCode));
				try
				{
					gestures.Add(new KeyGesture(key, modifiers));
				}
				catch (NotSupportedException)
				{
				}
			}
			return gestures;
		}

		/// <summary>
		/// The text a token shows in the window (a tag none, a text placeholder its text equivalent).
		/// </summary>
		public static string TokenPlainText(this Token token)
		{
			return EditorSubsegmentUtils.TokenPlainText(token);
		}

		public static ImageSource ConvertToImageSource(this System.Drawing.Icon icon)
		{
			return icon?.ToImageSource();
		}
	}
}
