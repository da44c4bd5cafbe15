/*
 * Holds the telemetry opt-in flag and client id; new instances start opted in with a fresh random
 * GUID.
 */
namespace OpenAI.Provider.Telemetry.Models
{
    using System;

    public class CustomerExperienceSettings
    {
        public CustomerExperienceSettings()
        {
            JoinProgram = true;
            ClientUid   = Guid.NewGuid().ToString();
        }

        public bool JoinProgram { get; set; }

        public string ClientUid { get; set; }
    }
}
