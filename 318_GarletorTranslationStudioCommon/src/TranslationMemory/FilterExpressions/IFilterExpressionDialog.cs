/*
 * Dialog for editing a translation memory filter expression over a set of fields, optionally
 * together with a name and a penalty. Handlers of ValidatingName can cancel a filter name they do
 * not accept.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FilterExpressions
{
    public interface IFilterExpressionDialog : IDisposable
    {
        event CancelEventHandler ValidatingName;

        FieldDefinitionCollection Fields { get; set; }
        FilterExpression FilterExpression { get; set; }
        string Text { get; set; }

        bool ShowNameAndPenalty { get; set; }

        bool AllowEmptyFilterExpression { get; set; }

        int FilterPenalty { get; set; }

        string FilterName { get; set; }

        DialogResult ShowDialog(IWin32Window owner);
        DialogResult ShowDialog();

        IWin32Window GetWin32Window();
    }
}
