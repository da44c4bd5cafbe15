/*
 * Disposable view model exposing project attributes with a settable visibility flag.
 */
using System;

namespace MideLix.ProjectManagement.UI.Interfaces;

public interface ICustomAttributesViewModel: IDisposable
{
    bool IsProjectAttributesVisible { get; set; }
    IProjectAttributesViewModel ProjectAttributesViewModel { get; }
}
