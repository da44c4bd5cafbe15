/*
 * Walks editor text from a start position. CurrentCharacter reads the character under the current
 * position, and Clone duplicates the iterator through the protected copy constructor.
 */
using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;

partial class TextIterator : AbstractTextIterator
{
	protected TextIterator(TextIterator other) : base(other)
	{
	}

	public TextIterator(AbstractFrameworkEditControl control, Position startPosition) : base(control, startPosition)
	{
	}

	public AbstractFrameworkEditControl GetControl()
	{
		return EditControl as AbstractFrameworkEditControl;
	}

	public override char? CurrentCharacter
	{
		get
		{
			var textNode = CurrentPosition.Node as ITextNode;
			char? ret = null;
			if (textNode != null) {
				// An offset equal to or past the text length, such as 5 in five-character text,
				// yields null.
				if (CurrentPosition.TextOffset >= textNode.Text.Properties.Text.Length)
				{
					GC.KeepAlive(this);
					return ret;
				}
				ret = textNode.Text.Properties.Text[(int)CurrentPosition.TextOffset];
				GC.KeepAlive(this);
				return ret;
			}

			GC.KeepAlive(this);
			return ret;
		}
	}

	public override object Clone()
	{
		return new TextIterator(this);
	}
}
