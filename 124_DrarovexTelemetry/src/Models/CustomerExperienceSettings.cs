/*
 * Holds the join-program choice and the client id; each new instance starts joined, with a fresh
 * GUID.
 */
using System;

namespace Drarovex.Telemetry.Models
{
    public class CustomerExperienceSettings
    {
        public CustomerExperienceSettings()
        {
            JoinProgram = true;
            ClientUid = Guid.NewGuid().ToString();
        }

        public bool JoinProgram { get; set; }
        public string ClientUid { get; set; }
    }
}
