/*
 * Drives a Word document through late-bound dynamic calls. One helper takes the active window's
 * selection range with hidden text included. Another resets that range's Find object to
 * case-sensitive plain matching. The Word application is created by loading the interop assembly
 * by name at run time.
 */
using System;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
    public abstract partial class GenericWordPreviewControl : UserControl
    {
        #region Private Members
        private object GetSelectedRange()
        {
            dynamic selectedRange = ((dynamic)_document).ActiveWindow.Selection.Range;
            if (selectedRange == null)
            {
                return null;
            }

            // With hidden text included, later reads and searches on this range also see hidden
            // text.
            selectedRange.TextRetrievalMode.IncludeHiddenText = true;

            return selectedRange;
        }

        private object ConfigureFind(object range)
        {
            dynamic find = ((dynamic)range).Find;
            // Clearing formatting and fuzzy options first stops settings left over from earlier
            // searches from changing which text matches.
            find.ClearFormatting();
            find.ClearAllFuzzyOptions();
            find.NoProofing = false;
            find.MatchWholeWord = false;
            find.MatchCase = true;
            find.Format = false;

            return find;
        }
        #endregion

        #region Protected Methods
        protected object CreateApplication()
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.Load("Microsoft.Office.Interop.Word, Version=14.0.0.0, Culture=Neutral, PublicKeyToken=71e9bce111e9429c");
            Type t = asm.GetType("Microsoft.Office.Interop.Word.ApplicationClass");
            // A missing type yields null rather than an exception, but Assembly.Load still throws
            // when the assembly itself cannot be found.
            if (t == null) return null;
            return Activator.CreateInstance(t);
        }
        #endregion
    }
}
