using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Desktop.Platform;

/// <summary>
/// Interface for customizing a studio <see cref="IViewPart"/>'s CommandBars.  This allows core 
/// <see cref="IViewPart"/> implementations to populate their own application menu and toolbar 
/// panels.
/// </summary>
/// <remarks>
/// This is an experimental API and may change in future versions.
/// </remarks>
public interface IViewPartCommandBarProvider
{
    /// <summary>
    /// Gets the ID (GUID) of this service.
    /// </summary>
    /// <remarks>This value must never change.</remarks>
    string Id { get; }

   /// <summary>
    /// Fills CommandBars of the studio's application frame.
   /// </summary>
   /// <param name="commandBars">CommandBars to work on.</param>
   void FillCommandBars(ICommandBars commandBars);

    /// <summary>
    /// Method to check if the specified <see cref="IViewPart"/> is supported by 
    /// this <see cref="IViewPartCommandBarProvider"/>.
    /// </summary>
    /// <param name="viewPart">The <see cref="IViewPart"/> to be checked.</param>
    /// <returns>True if the <see cref="IViewPart"/> is supported by this <see cref="IViewPartCommandBarProvider"/>.</returns>
    /// <remarks>
    /// It is recommended never to save a reference to the specified <see cref="IViewPart"/>, as that 
    /// may cause memory leaks.
    /// </remarks>
    bool SupportsViewPart(IViewPart viewPart);
}
