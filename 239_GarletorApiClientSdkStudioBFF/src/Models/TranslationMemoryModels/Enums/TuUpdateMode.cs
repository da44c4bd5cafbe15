using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationMemoryModels.Enums
{
    /// <summary>
    ///     Describes the kind of update to perform when overwriting a matching TU.
    ///     <para>
    ///         <see cref="AddNew" />
    ///     </para>
    ///     Updates are not done, and a new indexed TU is saved into the file TM.
    ///     <para>
    ///         <see cref="Overwrite" />
    ///     </para>
    ///     Any change (translation and/or pid) that is present in the indexing request replaces
    ///     what's already there in the TM (if pid is absent,
    ///     existing pid is unchanged...)
    ///     <para>
    ///         <see cref="LeaveUnchanged" />
    ///     </para>
    ///     Does not update (either translation nor pid) for this TU.
    ///     <para>
    ///         <see cref="KeepMostRecent" />
    ///     </para>
    ///     A modified timestamp is calculated for the indexed TU:
    ///     if none is defined for the "new"
    ///     TU, we set it
    ///     to current time. In case
    ///     there is an existing TU, current <c>modified</c> date is
    ///     added in the
    ///     <c>history</c> element (along with its origin):
    ///     when the modified date is
    ///     inside the
    ///     <c>historyStoringPeriod</c> (more recent), leave the
    ///     TU unchanged, in the opposite
    ///     case: the indexing TU translation is added as a new
    ///     translation (?and pid is hopefully
    ///     updated?) and its modified date is set to the currrent
    ///     time.
    ///     <para>
    ///         <see cref="OverwriteCurrent" />
    ///     </para>
    ///     As <see cref="Overwrite" /> for the translation unit, but containing also the
    ///     logic to save a history record for the old version of the TU,
    ///     based on modified timestamp, 'historyStoringPeriod' ... (<see cref="KeepMostRecent" />).
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TuUpdateMode
    {
        /// <summary>
        ///     <p>Updates are not done, and a new indexed TU is saved into the file TM.</p>
        /// </summary>
        [EnumMember(Value = "AddNew")] AddNew,

        /// <summary>
        ///     <p>Any change (translation and/or pid) that is present in the indexing request replaces what's already there in the TM (if pid is absent,
        ///     existing pid is unchanged...)</p>
        /// </summary>
        [EnumMember(Value = "Overwrite")] Overwrite,

        /// <summary>
        ///     <p>Does not update (either translation nor pid) for this TU.</p>
        /// </summary>
        [EnumMember(Value = "LeaveUnchanged")] LeaveUnchanged,

        /// <summary>
        ///     <p>A modified timestamp is calculated for the indexed TU: if none is defined for the 'new' TU, we set it to current time. In case
        ///     there is an existing TU, current <c>modified</c> date is added in the <c>history</c> element (along with its origin):
        ///     when the modified date is inside the <c>historyStoringPeriod</c> (more recent), leave the TU unchanged, in the opposite
        ///     case: the indexing TU translation is added as a new translation (?and pid is hopefully updated?) and its modified date is set to
        ///     the currrent time.
        ///     </p>
        /// </summary>
        [EnumMember(Value = "KeepMostRecent")] KeepMostRecent,

        /// <summary>
        ///     <p>As Overwrite for the translation unit, but containing also the logic to save a history record for the old version of the TU,
        ///     based on modified timestamp, 'historyStoringPeriod' ... (KeepMostRecent).
        ///     </p>
        /// </summary>
        [EnumMember(Value = "OverwriteCurrent")] OverwriteCurrent
    }
}
