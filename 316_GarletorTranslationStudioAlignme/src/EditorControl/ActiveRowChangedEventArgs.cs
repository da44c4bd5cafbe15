/*
 * Carries the editor row that became active to row-change event handlers.
 */
using System;

using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.AlignmentEditor.EditorControl
{
  class ActiveRowChangedEventArgs : EventArgs
  {
    public IRowInfo CurrentRow { get; set; }
  }
}
