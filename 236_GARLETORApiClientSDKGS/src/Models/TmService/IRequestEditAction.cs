using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Empty base type that lets edit actions of different kinds share one list in
    /// RequestEditScript. Each subclass exposes a fixed, read-only "type" value that tells the
    /// receiver which action it is, so a new action needs its own distinct value.
    /// </summary>
    public class IRequestEditAction
    {
    }
}
