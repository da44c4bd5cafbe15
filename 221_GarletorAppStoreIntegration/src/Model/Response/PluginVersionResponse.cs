/*
 * A plain data shape pairing a numeric Id and a Name with a list of PluginVersion entries.
 * Versions has no initializer, so it starts null.
 */
using System.Collections.Generic;

namespace Garletor.AppStoreIntegration.Model.Response
{
    public class PluginVersionResponse
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<PluginVersion> Versions { get; set; }
    }
}
