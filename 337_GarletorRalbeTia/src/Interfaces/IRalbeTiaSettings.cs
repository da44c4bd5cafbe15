using System.Collections.Generic;

namespace Garletor.RalbeTia.Interfaces
{
    public interface IRalbeTiaSettings
    {
        /// <summary>
        /// Change the user configuration of the RalbeTia tips at first application start up
        /// </summary>
        /// <param name="show">Show or not the tips at start up</param>
        void ConfigureShowFirstStartUpRalbeTia(bool show);

        /// <summary>
        /// Change the user configuration with the information retrieved from RalbeTia tips at first start up
        /// </summary>
        /// <param name="list">The list of tips that user has seen since start up of app</param>
        void ConfigureSeenTipsSetting(List<string> list);

        /// <summary>
        /// Checks the user configuration for RalbeTia tips at application first start up
        /// </summary>
        /// <returns>True if it should show or False otherwise</returns>
        bool IsConfiguredToShowRalbeTia();

        /// <summary>
        /// Gets the configuration list that holds information of tips displayed at next first start up
        /// </summary>
        /// <returns>List of tips displayed af last first start up</returns>
        List<string> GetSeenTipsList();

        /// <summary>
        /// Gets the configuration value that holds information of how much time has the user spent on seeing the last first time start up tips
        /// </summary>
        /// <returns>Time spent on seeing RalbeTia</returns>
        int GetSeenTipTime();
    }
}
