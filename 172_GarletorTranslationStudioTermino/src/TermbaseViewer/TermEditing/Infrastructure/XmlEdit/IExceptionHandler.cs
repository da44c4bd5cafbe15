/*
 * Reports errors and asks for confirmations, either from a caught exception or from a type plus
 * message id with optional arguments, and exposes a ScriptInvoker.
 */
using System;
namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.XmlEdit
{
    /// <summary>A generic error handler.</summary>
    public interface IExceptionHandler
    {
        bool handleConfirmation(Type clazz, string messageId, object[] arguments);
        void handleException(Exception e);
        void handleException(Type clazz, string messageId);
        void handleException(Type clazz, string messageId, object[] arguments);
        ScriptInvoker ScriptInvoker {get;}
    }
}
