/*
 * Declares a writer that takes paragraph units one at a time and reports messages to subscribers
 * through its Dispatch event.
 */
using System;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Infrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Writer {
    internal interface IExcelWriter {
        void Initialize();

        event Action<IMessage> Dispatch;

        void Process(IParagraphUnit paragraphUnit);
    }
}
