using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Defines a provider of command bars used by view parts.
    /// </summary>
    public interface IViewPartCommandBarProvider
    {
        /// <summary>
        /// Gets the ID of the command bar provider. 
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Called by the view when the view part command bars must be filled for view part toolbars.
        /// </summary>
        /// <param name="commandBars">The view part's command bars.</param>
        /// <remarks>
        /// <para>
        /// This method must add an empty or new command bars collection to the view part's command bars, 
        /// and add any toolbars that correspond to the toolbars of the command bar provider. 
        /// </para>
        /// <para>
        /// <note type="caution">
        /// The provider must only add toolbars, any main menus or ribbon tabs are ignored, 
        /// although adding a status bar would be allowed. 
        /// </note>
        /// </para>
        /// </remarks>
        void FillCommandBars(ICommandBars commandBars);

        /// <summary>
        /// Determines if if the provider applies to the specified view part reference.
        /// </summary>
        /// <param name="viewPartReference">The specified view part reference.</param>
        /// <returns>
        ///     <para><b>True</b>, if the provider supports the view part.</para>
        ///     <para><b>False</b>, if the provider does not supports the view part.</para>
        /// </returns>
        bool SupportsViewPart(IViewPartReference viewPartReference);
    }
}
