/*
 * Window contract that is disposable and shown modally or modelessly; the generic form accepts a
 * contravariant reference-type model.
 */
using System;

namespace Garletor.Platform.Interfaces.UI
{
    public interface IWindow : IDisposable
    {
        bool? ShowDialog();
        void Show();
    }

    public interface IWindow<in Model> : IWindow where Model : class
    {
        void SetData(Model model);
    }
}
