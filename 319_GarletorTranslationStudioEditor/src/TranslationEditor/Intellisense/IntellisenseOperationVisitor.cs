/*
 * Watches editor edit operations to decide whether the latest edit amounts to typing and which
 * character was typed, and exposes the result through IsTypeTextOperation and LastCharacter. Only
 * change-text and insert-node operations are examined, while ghost-status and delete-node visits
 * do nothing. The write-only IsOverwriteMode, AfterImeCompositionUpdate and
 * TextBeforeImeComposition steer the tests, so they must be set before the operation is visited.
 * The visit methods only ever set IsTypeTextOperation to true, never back to false.
 */
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
  public class IntellisenseOperationVisitor : IEditOperationVisitor
  {
    private bool _isOverwriteMode;
    private bool _afterImeCompositionUpdate;
    private string _textBeforeImeComposition;

    public IntellisenseOperationVisitor()
    {
      IsTypeTextOperation = false;
      _isOverwriteMode = false;
      _afterImeCompositionUpdate = false;
    }

    public bool IsTypeTextOperation { get; private set; }

    public char LastCharacter { get; private set; }

    public bool IsOverwriteMode
    {
      set { _isOverwriteMode = value; }
    }

    public bool AfterImeCompositionUpdate
    {
      set { _afterImeCompositionUpdate = value; }
    }

    public string TextBeforeImeComposition
    {
      set { _textBeforeImeComposition = value; }
    }

    public void VisitChangeGhostStatusOperation(IChangeGhostStatusOperation operation)
    {
    }

    /// <summary>
    /// Tests three cases in order: a non-empty result after an IME composition update, then a
    /// same-length change in overwrite mode or a one-character growth, then a backspace where the
    /// new text equals the old minus its last character (for example "abc" to "ab" gives 'b'). Any
    /// other change leaves both properties untouched.
    /// </summary>
    public void VisitChangeTextOperation(IChangeTextOperation operation)
    {
      var textAfter = operation.Node.Text.Properties.Text;
      var textBefore = operation.TextBefore;

      // Insert and replace operatoins during IME mode
      if (_afterImeCompositionUpdate && textAfter.Length > 0)
      {
        IsTypeTextOperation = true;
        LastCharacter = GetInsertedChar(string.IsNullOrEmpty(_textBeforeImeComposition)
          ? operation.TextBefore : _textBeforeImeComposition, textAfter);
      }

        // Repeated replace operatoin in overwrite mode
        // Insert in overwrite mode
        // typing in overwrite mode - original text is the same
      else if ((_isOverwriteMode && textBefore.Length == textAfter.Length) ||
               textBefore.Length + 1 == textAfter.Length)
      {
        IsTypeTextOperation = true;
        LastCharacter = GetInsertedChar(operation.TextBefore, textAfter);
      }

        // Backspace editing
      else if (textBefore.Length - 1 == textAfter.Length &&
               textBefore.Substring(0, textBefore.Length - 1) == textAfter)
      {
        IsTypeTextOperation = true;
        LastCharacter = GetLastChar(textAfter);
      }
    }

    public void VisitDeleteNodeOperation(IDeleteNodeOperation operation)
    {
    }

    public void VisitInsertNodeOperation(IInsertNodeOperation operation)
    {
      var textNode = operation.Node as ITextNode;
      if (textNode == null)
      {
        return;
      }
      var text = textNode.Text.Properties.Text;
      
      // Single character typed in or IME Hangul syllable construction with single Jamo
      if (((_afterImeCompositionUpdate || _isOverwriteMode) && text.Length > 0) || text.Length == 1)
      {
        // Any non-empty node text counts during IME composition or overwrite mode; otherwise only
        // a one-character node counts.
        IsTypeTextOperation = true;
        LastCharacter = GetLastChar(text);
      }
    }

    /// <summary>
    /// Returns the character at the first position where the texts differ, so "cat" to "cart" gives
    /// 'r' at index 2. If the new text is shorter, only extends the old one ("ab" to "abc" gives
    /// 'c') or is identical, it returns the new last character instead.
    /// </summary>
    private static char GetInsertedChar(string previousText, string currentText)
    {
      if (currentText.Length < previousText.Length)
      {
        // Propably we are in a spellchecking replace operation and the initial change was attempted to be reverted.
        return GetLastChar(currentText);
      }

      for (int i = 0; i < currentText.Length; i++)
      {
        if (i >= previousText.Length)
        {
          return GetLastChar(currentText);
        }
        if (currentText[i] != previousText[i])
        {
          return currentText[i];
        }
      }
      return GetLastChar(currentText);
    }

    private static char GetLastChar(string text)
    {
      // An empty text yields '.'.
      return text.Length > 0 ? text[text.Length - 1] : '.';
    }
  }
}
