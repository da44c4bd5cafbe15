/*
 * Message boxes the licensing UI shows: information, errors, and failures with their exception.
 */
using System;

namespace Garletor.Common.Licensing.Provider.Core.UI
{
    public interface IMessageBox
    {
        void ShowInformation(string message, string title);

        void ShowError(string message, string title);

        void ShowException(string message, Exception exception);
    }
}
