/*
 * Settings group that exposes a single dictionary setting stored under the id Phases.
 */
using System.Collections.Generic;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Server
{
    public class PhasesNamesSettings : SettingsGroup 
    {
        private const string PhasesSetting = "Phases";    
        
        public Setting<Dictionary<string, string>> Phases { get { return GetSetting<Dictionary<string, string>>(PhasesSetting); } }

        /// <summary>
        /// Each request for the Phases default builds a new empty dictionary, so no two callers
        /// share one default instance; every other id falls back to the base class.
        /// </summary>
        protected override object GetDefaultValue(string settingId)
        {
            if (settingId == PhasesSetting)
            {
                return new Dictionary<string, string>();
            }
            return base.GetDefaultValue(settingId);
        }
    }
}
