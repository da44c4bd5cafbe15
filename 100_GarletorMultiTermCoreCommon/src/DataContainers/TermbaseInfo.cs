/*
 * Holds a connected termbase together with the state built on top of it. TermbaseInfo keeps the
 * termbase's identity, its index list, the chosen source and target indexes and the active filter,
 * plus timed liveness and read-only probes. TermbaseStatus wraps a TermbaseInfo with the selected
 * layout, input model, export and import definitions, and derives permission flags from it.
 * Assigning TermbaseInfo.Termbase fills name, locality and path, and the first read of Indexes,
 * Source or Target then builds the indexes. A TermbaseStatus constructor reads the termbase's
 * definition lists, prefers the indexes remembered on the info and can apply saved
 * TermbaseSettings. Its Settings property writes those choices into a fresh settings object.
 */
using System;
using System.Collections.Generic;
using Garletor.MultiTerm.Core.Common.Exceptions;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Core.Common.DataContainers
{
    /// <summary>
    /// Equality is by runtime type plus Id and Local, so a local and a remote termbase with the
    /// same Id string are not equal.
    /// </summary>
    public class TermbaseInfo : ITermbaseInfo
    {
        /// <summary>
        /// Only stores the connector; Termbase must be assigned before the index, filter or
        /// read-only members are used, as these read from it.
        /// </summary>
        public TermbaseInfo(ITermbaseConnector connector)
        {
            Connector = connector;
        }

        public String Id
        {
            get
            {
                // Local termbases are identified by file path and remote ones by name; e.g. a
                // local termbase at path P yields P even if its Name differs.
                return _Local ? _Path : _Name;
            }
        }

        public ITermbase Termbase
        {
            get
            {
                return _Termbase;
            }
            set
            {
                // Assigning does more than store: ConfigureForTermbase copies name, locality, path
                // and description from the new termbase and may flag it Expired.
                ConfigureForTermbase(value);
            }
        }

        /// <summary>
        /// Untyped view for callers holding an Object; the setter casts, so a value that is not an
        /// ITermbase throws InvalidCastException.
        /// </summary>
        public Object Termbase_Raw
        {
            get
            {
                return Termbase;
            }
            set
            {
                Termbase = (ITermbase)value;
            }
        }

        public Boolean Local
        {
            get
            {
                return _Local;
            }
            set 
            {
                _Local = value;
            }
        }

        public String Path
        {
            get 
            {
                return _Path;
            }
            set 
            {
                _Path = value;
            }
        }

        public ITermbaseConnector Connector
        {
            get 
            {
                return _Connector;
            }
            set 
            {
                _Connector = value;
            }
        }

        public String Name
        {
            get 
            {
                return _Name;
            }
            set 
            {
                _Name = value;
            }
        }

        public String Description
        {
            get;
            set;
        }

        public Boolean Active
        {
            get;
            set;
        }

        /// <summary>
        /// Searching is enabled by default until a caller turns it off.
        /// </summary>
        private Boolean _Enabled = true;
        public Boolean SearchEnabled
        {
            get
            {
                return _Enabled;
            }
            set
            {
                _Enabled = value;
            }
        }

        /// <summary>
        /// Filled from the termbase definition on the first read of Indexes, Source or Target; the
        /// setter replaces it without marking it initialized, so that first read still clears and
        /// rebuilds the new list.
        /// </summary>
        private TermbaseIndexList _Indexes = new TermbaseIndexList();
        public TermbaseIndexList Indexes
        {
            get
            {
                if (!_InitializedIndexes)
                {
                    ConfigureIndexes();
                }
                return _Indexes;
            }
            set
            {
                _Indexes = value;
            }
        }

        /// <summary>
        /// Reads and writes the backing list directly without triggering index configuration, so
        /// before the first initialization the getter returns whatever the list holds, an empty
        /// array at start; the setter refills the same list instance.
        /// </summary>
        public ITermbaseIndex[] IndexesAsArray
        {
            get
            {
                return _Indexes.ToArray();
            }
            set
            {
                _Indexes.Clear();
                _Indexes.AddRange(value);
            }
        }

        public ITermbaseIndex Source
        {
            get 
            {
                // Triggers index configuration on first read; a value set beforehand survives
                // because ConfigureIndexes only picks a default when _Source is null.
                if (!_InitializedIndexes)
                {
                    ConfigureIndexes();
                }
                return _Source;
            }
            set 
            {
                _Source = value;
            }
        }

        public ITermbaseIndex Target
        {
            get 
            {
                // Same lazy rule as Source: a target assigned before the first read is kept,
                // otherwise ConfigureIndexes chooses one.
                if (!_InitializedIndexes)
                {
                    ConfigureIndexes();
                }
                return _Target;
            }
            set 
            {
                _Target = value;
            }
        }

        public IFilterDefinition Filter
        {
            get 
            {
                return _Filter;
            }
            set 
            {
                // Requires a live connection and throws TermbaseServerException otherwise. Then
                // every termbase filter whose Name equals the new one is activated and each other
                // one deactivated; null deactivates all of them.
                if (!ConnectionAlive)
                {
                    throw new TermbaseServerException(Id, null);
                }
                _Filter = value;
                foreach (IFilterDefinition filter in _Termbase.FilterDefinitions)
                {
                    if (value == null)
                    {
                        filter.Active = false;
                    }
                    else
                    {
                        filter.Active = (filter.Name == value.Name);
                    }
                }
            }
        }

        public Object Filter_Raw
        {
            get
            {
                return Filter;
            }
            set
            {
                Filter = (IFilterDefinition)value;
            }
        }

        public TermbaseSettings Settings
        {
            get
            {
                // A new TermbaseSettings is built on every read, so changes made to the returned
                // object are not kept here; FilterHighlight always starts out true.
                TermbaseSettings settings = new TermbaseSettings();
                settings.Path = TermbaseUtilities.GetPath(this);
                settings.Local = Local;
                settings.FilterHighlight = true;
                return settings;
            }
        }

        public Boolean ConnectionAlive
        {
            get
            {
                // Local termbases always count as connected. For remote ones the result is cached:
                // a probe reads IsReadOnly from the termbase, and any exception marks the
                // connection dead.
                if (Local)
                {
                    return true;
                }
                if (_Termbase == null)
                {
                    return false;
                }
                try
                {
                    // Re-probes when the last probe failed or RemoteConnectionTestFrequency
                    // seconds have passed; e.g. with 60, a call 30 s after a successful test
                    // returns the cached true, and one 61 s after probes again.
                    if (!_RemoteConnectionAlive || (_LastConnectionTestTime.AddSeconds(_Connector.RemoteConnectionTestFrequency) < DateTime.Now))
                    {
                        // The value read is not used; the read itself is the probe, which throws
                        // when the remote termbase cannot be reached.
                        Boolean readonlyFlag = _Termbase.IsReadOnly;
                        _LastConnectionTestTime = DateTime.Now;
                        _RemoteConnectionAlive = true;
                    }
                }
                catch
                {
                    // The test time is left unchanged, and since the flag is now false the next
                    // call probes again.
                    _RemoteConnectionAlive = false;
                }
                return _RemoteConnectionAlive;
            }
        }

        /// <summary>
        /// Set by ConfigureForTermbase when reading locality or local details fails with one
        /// specific error code; otherwise it stays false.
        /// </summary>
        public Boolean Expired
        {
            get;
            set;
        }

        /// <summary>
        /// Both timestamps start at the earliest DateTime, so the first timed check is always
        /// overdue and queries the termbase.
        /// </summary>
        private DateTime _LastConnectionTestTime = new DateTime(1, 1, 1);
        private DateTime _IsReadOnlyLastChecked = new DateTime(1, 1, 1);

        #region Private Members - Fields

        private IFilterDefinition _Filter;
        private Boolean _Local;
        private String _Name;
        private String _Path;
        private ITermbase _Termbase;
        private ITermbaseConnector _Connector;
        private Boolean _RemoteConnectionAlive = false;
        /// <summary>
        /// Set only at the end of ConfigureIndexes, so if configuration throws, the next index read
        /// retries it.
        /// </summary>
        private Boolean _InitializedIndexes = false;
        private ITermbaseIndex _Source;
        private ITermbaseIndex _Target;
        /// <summary>
        /// Last IsReadOnly answer from the termbase, reused for up to 30 seconds.
        /// </summary>
        private Boolean _CachedIsReadOnly = false;

        #endregion

        #region Private Members - Methods

        /// <summary>
        /// Name is copied before the try, so even an expired termbase keeps its name; Path and
        /// Description are filled only for local termbases, and remote ones keep whatever values
        /// those had.
        /// </summary>
        private void ConfigureForTermbase(ITermbase termbase)
        {
            _Termbase = termbase;
            Name = termbase.Name;
            try
            {
                Local = termbase._IsLocal;
                if (Local)
                {
                    Path = termbase._Path;
                    Description = termbase.Information.Description ?? String.Empty;
                }
            }
            catch (Exception ex)
            {
                // When the error message contains this code, the termbase is marked Expired and
                // setup stops without error, leaving any later fields unset; any other failure is
                // rethrown to the caller of the Termbase setter.
                if (ex.Message.Contains("0x80040264")) {
                    Expired = true;
                    return;
                }
                throw ex;
            }
        }

        private void ConfigureIndexes()
        {
            // Rebuilds the list from the termbase definition, one TermbaseIndex per definition
            // index, carrying over the target-only flag.
            _Indexes.Clear();
            Indexes indexes = _Termbase.Definition.Indexes;
            foreach (IIndex index in indexes)
            {
                TermbaseIndex tbindex = new TermbaseIndex(index.Label, index.Locale);
                tbindex.IsTargetOnly = index.TargetOnly;
                _Indexes.Add(tbindex);
            }
            // Default source is the first index that is not target-only; if all of them are
            // target-only, _Source stays null.
            if (_Source == null)
            {
                foreach (TermbaseIndex index in _Indexes)
                {
                    if (!index.IsTargetOnly)
                    {
                        _Source = index;
                        break;
                    }
                }
            }
            // Default target is the second index, or the first when there is only one; e.g.
            // indexes [EN, DE, FR] give source EN and target DE. The termbase must define at least
            // one index, as _Indexes[0] is read when fewer than two exist.
            if (_Target == null)
            {
                if (_Indexes.Count > 1)
                {
                    _Target = _Indexes[1];
                }
                else
                {
                    _Target = _Indexes[0];
                }
            }
            _InitializedIndexes = true;
        }

        public Boolean IsReadOnly
        {
            get
            {
                // A dead connection counts as read-only. Otherwise the termbase is queried at most
                // once every 30 seconds; e.g. a call 10 s after the last query returns the cached
                // value.
                if (!ConnectionAlive)
                {
                    return true;
                }
                if (_IsReadOnlyLastChecked.AddSeconds(30) < DateTime.Now)
                {
                    _CachedIsReadOnly = Termbase.IsReadOnly;
                    _IsReadOnlyLastChecked = DateTime.Now;
                }
                return _CachedIsReadOnly;
            }
        }

        /// <summary>
        /// Requires the exact same runtime type, then compares Id and Local. Because Id depends on
        /// Local, two infos match only when both are local with the same path, or both remote with
        /// the same name.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            ITermbaseInfo test = (ITermbaseInfo)obj;
            return (test.Id == Id) && (test.Local == _Local);
        }

        /// <summary>
        /// Combines Local, Name and, when set, Path with a 17/37 multiply-add; a null Path is
        /// skipped rather than hashed, but Name must be non-null.
        /// </summary>
        public override Int32 GetHashCode()
        {
            Int32 result = 17;

            result = 37 * result + _Local.GetHashCode();
            result = 37 * result + _Name.GetHashCode();
            if (_Path != null)
            {
                result = 37 * result + _Path.GetHashCode();
            }
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Working selection for one termbase, layered on a TermbaseInfo: chosen source and target
    /// IIndex, layout, input model, export and import definitions and filter highlighting, with
    /// permission checks derived from the info's connection and read-only state. Id, equality and
    /// hashing all come from the wrapped info.
    /// </summary>
    public class TermbaseStatus
    {
        public String Id
        {
            get
            {
                return _Information.Id;
            }
        }

        /// <summary>
        /// Starts true so that the first local check actually inspects the file; once it becomes
        /// false it is kept without rechecking.
        /// </summary>
        private Boolean _isLocalReadOnly = true;

        #region Public Members - Constructors

        /// <summary>
        /// Leaves Information null; it must be assigned before Id, Termbase or any permission
        /// member is used, since they read from it.
        /// </summary>
        public TermbaseStatus()
        {
            _Source = null;
            _Target = null;
            _Layout = null;
            _InputModel = null;
            _ExportDefinition = null;
            _ImportDefinition = null;
        }

		/// <summary>
		/// Requires info.Termbase to be set and to have at least one input model and one index,
		/// since element 0 of both lists is read unguarded. Export, import and layout fall back to
		/// null when their lists are empty, and each choice passes through the matching
		/// TermbaseUtilities GetUseable helper.
		/// </summary>
		public TermbaseStatus(ITermbaseInfo info)
		{
            _Information = info;
            _ExportDefinition = TermbaseUtilities.GetUseableExport(this, 
				(info.Termbase.ExportDefinitions.Count > 0) 
				? info.Termbase.ExportDefinitions[0] 
				: null);
            _ImportDefinition = TermbaseUtilities.GetUseableImport(this, 
				(info.Termbase.ImportDefinitions.Count > 0) 
				? info.Termbase.ImportDefinitions[0] 
				: null);
            _InputModel = TermbaseUtilities.GetUseableInputModel(this,
				info.Termbase.InputModelDefinitions[0]);
            _Layout = TermbaseUtilities.GetUseableLayout(this, 
				(info.Termbase.LayoutDefinitions.Count > 0) 
				? info.Termbase.LayoutDefinitions[0] 
				: null);
            // Default pair is index 0 as source and index 1 as target, or index 0 for both when
            // only one exists; e.g. [EN] gives EN to EN.
            _Source = info.Termbase.Definition.Indexes[0];
            if (info.Termbase.Definition.Indexes.Count > 1)
            {
                _Target = info.Termbase.Definition.Indexes[1];
            }
            else
            {
                _Target = info.Termbase.Definition.Indexes[0];
            }
            // Runs last so that indexes remembered on the info override the defaults above.
            SetIndexesFromInformation(info.Termbase.Definition.Indexes);
        }

        public TermbaseStatus(ITermbaseInfo info, TermbaseSettings settings)
            : this(info)
        {
            // Null settings keep the defaults from the chained constructor.
            if (settings != null)
            {
                // There is no break here: if several indexes share a label, the last match wins.
                // Assigning through the Source and Target properties also writes the choice back
                // to the info.
                for (Int32 index = 0; index < info.Termbase.Definition.Indexes.Count; index++)
                {
                    if (settings.SourceLanguage == info.Termbase.Definition.Indexes[index].Label)
                    {
                        Source = info.Termbase.Definition.Indexes[index];
                    }
                    if (settings.TargetLanguage == info.Termbase.Definition.Indexes[index].Label)
                    {
                        Target = info.Termbase.Definition.Indexes[index];
                    }
                }
                // Filter IDs stop at the first hit; a matching but unusable filter clears the
                // filter instead. Both paths go through Information.Filter, which throws when the
                // connection is not alive.
                for (Int32 index = 0; index < info.Termbase.FilterDefinitions.Count; index++)
                {
                    if (settings.Filter == info.Termbase.FilterDefinitions[index].ID)
                    {
                        if (info.Termbase.FilterDefinitions[index].Usability == mtObjectUsability.msUsable)
                        {
                            Filter = info.Termbase.FilterDefinitions[index];
                        }
                        else
                        {
                            Filter = null;
                        }
                        break;
                    }
                }
                FilterHighlight = settings.FilterHighlight;
                // Input models are matched by name and layouts by ID, each stopping at the first
                // match; without a match the constructor defaults stay.
                for (Int32 index = 0; index < info.Termbase.InputModelDefinitions.Count; index++)
                {
                    if (settings.InputModel == info.Termbase.InputModelDefinitions[index].Name)
                    {
                        InputModel = TermbaseUtilities.GetUseableInputModel(this,
							info.Termbase.InputModelDefinitions[index]);
                        break;
                    }
                }
                for (Int32 index = 0; index < info.Termbase.LayoutDefinitions.Count; index++)
                {
                    if (settings.Layout == info.Termbase.LayoutDefinitions[index].ID)
                    {
                        Layout = TermbaseUtilities.GetUseableLayout(this, 
							info.Termbase.LayoutDefinitions[index]);
                        break;
                    }
                }
            }
        }

        #endregion

        #region Public Members - Methods

        public void SetSelectedLayout(Int32 index)
        {
            if (Information.Termbase == null || Information.Termbase.LayoutDefinitions == null)
            {
                return;
            }
            LayoutDefinitions layouts = Information.Termbase.LayoutDefinitions;
            // Out-of-range indexes fall back to 0; e.g. with three layouts, index 5 selects layout
            // 0. An empty list hands null to GetUseableLayout.
            index = (index < layouts.Count) ? index : 0;
            _Layout = TermbaseUtilities.GetUseableLayout(this, 
				(layouts.Count > 0) 
				? layouts[index] 
				: null);
        }

        #endregion

        #region Private Members - Methods

        /// <summary>
        /// Matches the info's remembered source and target against each index by label, compared
        /// with the remembered Language, and by locale; when several match, the last wins. Reading
        /// Information.Indexes and Source first triggers the info's lazy index setup.
        /// </summary>
        private void SetIndexesFromInformation(Indexes indices)
        {
            if (Information.Indexes == null)
            {
                return;
            }
            if (Information.Source != null)
            {
                foreach (IIndex index in indices)
                {
                    if (index.Label == Information.Source.Language && index.Locale == Information.Source.Locale)
                    {
                        _Source = index;
                    }
                }
            }
            if (Information.Target != null)
            {
                foreach (IIndex index in indices)
                {
                    if (index.Label == Information.Target.Language && index.Locale == Information.Target.Locale)
                    {
                        _Target = index;
                    }
                }
            }
        }

        #endregion

        #region Public Members - Properties

        public ITermbase Termbase
        {
            get
            {
                return Information.Termbase;
            }
        }

        public ITermbaseInfo Information 
        { 
            get 
            {
                return _Information;
            }
            set 
            {
                _Information = value;
            } 
        }

        public IIndex Source 
        {
            get 
            {
                return _Source;
            }
            set 
            {
                // Also stores a fresh TermbaseIndex copy of label and locale on the info so the
                // choice is remembered there; the value must be non-null whenever Information is
                // set.
                _Source = value;
                if (_Information != null)
                {
                    _Information.Source = null;
                    _Information.Source = new TermbaseIndex(_Source.Label, _Source.Locale);
                }
            }
        }

        public IIndex Target
        {
            get 
            {
                return _Target;
            }
            set 
            {
                // Same write-back as Source, recording the target's label and locale on the info.
                _Target = value;
                if (_Information != null)
                {
                    _Information.Target = null;
                    _Information.Target = new TermbaseIndex(_Target.Label, _Target.Locale);
                }
            }
        }

        public ILayoutDefinition Layout 
        {
            get 
            {
                return _Layout;
            }
            set 
            {
                _Layout = value;
            }
        }

        public LayoutDefinitions LayoutDefinitions
        {
            get
            {
                // Reading this may add and activate a cloned "Default layout" on a writable local
                // termbase before the list is returned.
                AddDefaultLayout(Termbase);
                return Termbase.LayoutDefinitions;
            }
        }

        public IInputModelDefinition InputModel
        {
            get 
            {
                return _InputModel;
            }
            set 
            {
                _InputModel = value;
            }
        }

        public IFilterDefinition Filter
        {
            get
            {
                // Stored on the info rather than here, so the connection check and filter
                // activation of TermbaseInfo.Filter apply.
                return Information.Filter;
            }
            set
            {
                Information.Filter = value;
            }
        }

        public IExportDefinition ExportDefinition
        {
            get 
            {
                return _ExportDefinition;
            }
            set 
            {
                _ExportDefinition = value;
            }
        }

        public IImportDefinition ImportDefinition
        {
            get 
            {
                return _ImportDefinition;
            }
            set 
            {
                _ImportDefinition = value;
            }
        }

        public Boolean FilterHighlight
        {
            get
            {
                return _FilterHighlight;
            }
            set
            {
                _FilterHighlight = value;
            }
        }

        public Boolean IsEditable
        {
            get
            {
                // Needs at least one writeable side, source or target, and a termbase that is not
                // read-only by either the info's check or the local file checks.
                return (SourceIsWriteable || TargetIsWriteable) && !IsReadOnly;
            }
        }

        public Boolean SourceIsReadable
        {
            get
            {
                return IndexIsReadable(_Source.Label);
            }
        }

        public Boolean TargetIsReadable
        {
            get
            {
                return IndexIsReadable(_Target.Label);
            }
        }

        public Boolean SourceIsWriteable
        {
            get
            {
                return IndexIsWriteable(_Source.Label);
            }
        }

        public Boolean TargetIsWriteable
        {
            get
            {
                return IndexIsWriteable(_Target.Label);
            }
        }

        public Boolean IndexIsReadable(String index)
        {
            // False without a live connection; otherwise the label must appear in ReadIndexes and
            // its own permission entry must allow Read, and the indexer is consulted only for
            // listed labels.
            if (!ConnectionAlive)
            {
                return false;
            }
            return Termbase.AccessPermissions.IndexesPermissions.ReadIndexes.Contains(index) &&
                    Termbase.AccessPermissions.IndexesPermissions[index].Read;
        }

        public Boolean IndexIsWriteable(String index)
        {
            // Mirrors IndexIsReadable using WriteIndexes and the entry's Write flag.
            if (!ConnectionAlive)
            {
                return false;
            }
            return Termbase.AccessPermissions.IndexesPermissions.WriteIndexes.Contains(index) &&
                    Termbase.AccessPermissions.IndexesPermissions[index].Write;
        }

        public String PermissionStatus
        {
            get
            {
                // Joins the localized message for each failing check with single spaces, in the
                // fixed order below, and returns null when none apply; e.g. a termbase that is not
                // editable and read-only yields the not-editable text, a space, then the read-only
                // text.
                System.Text.StringBuilder status = new System.Text.StringBuilder();
                if (!IsEditable)
                {
                    if (!String.IsNullOrEmpty(status.ToString()))
                    {
                        status.Append(" ");
                    }
                    status.Append(Resources.ResourceLibrary.GetString("Termbase_Is_Not_Editable"));
                }
                if (IsReadOnly)
                {
                    if (!String.IsNullOrEmpty(status.ToString()))
                    {
                        status.Append(" ");
                    }
                    status.Append(Resources.ResourceLibrary.GetString("Termbase_Is_Read_Only"));
                }
                if (!SourceIsReadable)
                {
                    if (!String.IsNullOrEmpty(status.ToString()))
                    {
                        status.Append(" ");
                    }
                    status.Append(Resources.ResourceLibrary.GetString("Source_Is_Read_Only"));
                }
                if (!TargetIsReadable)
                {
                    if (!String.IsNullOrEmpty(status.ToString()))
                    {
                        status.Append(" ");
                    }
                    status.Append(Resources.ResourceLibrary.GetString("Target_Is_Read_Only"));
                }
                if (!SourceIsWriteable)
                {
                    if (!String.IsNullOrEmpty(status.ToString()))
                    {
                        status.Append(" ");
                    }
                    status.Append(Resources.ResourceLibrary.GetString("Source_Is_Not_Writeable"));
                }
                if (!TargetIsWriteable)
                {
                    if (!String.IsNullOrEmpty(status.ToString()))
                    {
                        status.Append(" ");
                    }
                    status.Append(Resources.ResourceLibrary.GetString("Target_Is_Not_Writeable"));
                }
                if (MustUseInputModel)
                {
                    if (!String.IsNullOrEmpty(status.ToString()))
                    {
                        status.Append(" ");
                    }
                    status.Append(Resources.ResourceLibrary.GetString("Must_Use_Input_Model"));
                }
                return String.IsNullOrEmpty(status.ToString()) ? null : status.ToString();
            }
        }
        public Boolean IsReadOnly
        {
            get 
            {
                // True if the info reports read-only, which includes a dead connection, or if the
                // local file checks deny writing.
                return _Information.IsReadOnly || IsLocalReadOnly;
            }
        }

        
        private Boolean IsLocalReadOnly
        {
            get
            {
                // Remote termbases are never locally read-only. For local ones the file's ReadOnly
                // attribute is checked first, then the current Windows user's ACL rules, and each
                // result is stored in _isLocalReadOnly.
                if (!Information.Local)
                {
                    return _isLocalReadOnly = false;
                }
                if (!_isLocalReadOnly)
                {
                    return _isLocalReadOnly;
                }
                if ((System.IO.File.GetAttributes(Termbase._Path) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                {
                    return _isLocalReadOnly = true;
                }
                Boolean denyWrite = false;
                Boolean allowWrite = true;
                // allowWrite starts true, so the file counts as writable unless a matching Deny
                // rule covers Write or reading the ACL fails.
                UserFileAccessRights(Termbase._Path, System.Security.Principal.WindowsIdentity.GetCurrent(), ref denyWrite, ref allowWrite);
                if (!denyWrite && allowWrite)
                {
                    return _isLocalReadOnly = false;
                }
                return _isLocalReadOnly = true;
            }
        }

        /// <summary>
        /// Scans explicit and inherited rules, resolved to SIDs, first for the user's own SID and
        /// then for each of the user's group SIDs. A rule counts only if its rights include every
        /// bit of the composite Write right; Deny rules set denyWrite and Allow rules set
        /// allowWrite. The loops only ever set the flags and never clear them.
        /// </summary>
        private void UserFileAccessRights(String path, System.Security.Principal.WindowsIdentity principal, ref Boolean denyWrite, ref Boolean allowWrite)
        {
            try
            {
                System.IO.FileInfo info = new System.IO.FileInfo(path);
                System.Security.AccessControl.AuthorizationRuleCollection rules = info.GetAccessControl().GetAccessRules(true, true, typeof(System.Security.Principal.SecurityIdentifier));
                for (Int32 i = 0; i < rules.Count; ++i)
                {
                    System.Security.AccessControl.FileSystemAccessRule rule = (System.Security.AccessControl.FileSystemAccessRule)rules[i];
                    if (principal.User.Equals(rule.IdentityReference))
                    {
                        if (System.Security.AccessControl.AccessControlType.Deny.Equals(rule.AccessControlType))
                        {
                            if ((rule.FileSystemRights & System.Security.AccessControl.FileSystemRights.Write) == System.Security.AccessControl.FileSystemRights.Write)
                            {
                                denyWrite = true;
                            }
                        }
                        else if (System.Security.AccessControl.AccessControlType.Allow.Equals(rule.AccessControlType))
                        {
                            if ((rule.FileSystemRights & System.Security.AccessControl.FileSystemRights.Write) == System.Security.AccessControl.FileSystemRights.Write)
                            {
                                allowWrite = true;
                            }
                        }
                    }
                }
                System.Security.Principal.IdentityReferenceCollection groups = principal.Groups;
                for (Int32 i = 0; i < groups.Count; ++i)
                {
                    for (Int32 j = 0; j < rules.Count; ++j)
                    {
                        System.Security.AccessControl.FileSystemAccessRule rule = (System.Security.AccessControl.FileSystemAccessRule)rules[j];
                        if (groups[i].Equals(rule.IdentityReference))
                        {
                            if (System.Security.AccessControl.AccessControlType.Deny.Equals(rule.AccessControlType))
                            {
                                if ((rule.FileSystemRights & System.Security.AccessControl.FileSystemRights.Write) == System.Security.AccessControl.FileSystemRights.Write)
                                {
                                    denyWrite = true;
                                }
                            }
                            else if (System.Security.AccessControl.AccessControlType.Allow.Equals(rule.AccessControlType))
                            {
                                if ((rule.FileSystemRights & System.Security.AccessControl.FileSystemRights.Write) == System.Security.AccessControl.FileSystemRights.Write)
                                {
                                    allowWrite = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while reading the rules is treated as write denied.
                denyWrite = true;
                allowWrite = false;
            }
        }

        public Boolean CanImport
        {
            get
            {
                // Importing, like exporting below, needs a live connection, a writable termbase
                // and the matching server permission.
                return (ConnectionAlive && !IsReadOnly && Termbase.AccessPermissions.CanImport);
            }
        }
        
        public Boolean CanExport
        {
            get
            {
                return (ConnectionAlive && !IsReadOnly && Termbase.AccessPermissions.CanExport);
            }
        }
        
        public Boolean CanEditTermbaseDefinition
        {
            get
            {
                // Uses the termbase's own IsReadOnly directly, so unlike CanImport neither the
                // 30-second cache nor the local file checks apply.
                return (ConnectionAlive && !Termbase.IsReadOnly && Termbase.AccessPermissions.CanEditTermbaseDefinition);
            }
        }

        public Boolean MustUseInputModel
        {
            get
            {
                // Local termbases never require an input model; remote ones do when connected and
                // the permission says so.
                if (Information.Local)
                {
                    return false;
                }
                return ConnectionAlive && Termbase.AccessPermissions.MustUseInputModel;
            }
        }

        public Boolean CanUseCurrentInputModel
        {
            get
            {
                // Rejects only the model named "Default input model", and only while an input
                // model is mandatory; InputModel must be non-null.
                if (InputModel.Name == "Default input model"
					&& MustUseInputModel)
                {
                    return false;
                }
                return true;
            }
        }

        public Boolean ConnectionAlive
        {
            get
            {
                return _Information.ConnectionAlive;
            }
        }

        public TermbaseSettings Settings
        {
            get
            {
                // Starts from the info's freshly built settings and overlays this selection:
                // filter ID, or 0 when there is no filter, highlighting, input model name, layout
                // ID, and source and target labels. Input model and layout keep their built values
                // when unset, and Source and Target must be set.
                TermbaseSettings settings = _Information.Settings;
                if (Filter == null)
                {
                    settings.Filter = 0;
                }
                else
                {
                    settings.Filter = Filter.ID;
                }
                settings.FilterHighlight = FilterHighlight;
                if (InputModel != null)
                {
                    settings.InputModel = InputModel.Name;
                }
                if (Layout != null)
                {
                    settings.Layout = Layout.ID;
                }
                settings.SourceLanguage = Source.Label;
                settings.TargetLanguage = Target.Label;
                return settings;
            }
        }

        #endregion

        #region Private Members - Fields
        
        private ITermbaseInfo _Information;
		private IIndex _Source;
		private IIndex _Target;
		private ILayoutDefinition _Layout;
		private IInputModelDefinition _InputModel;
		private IExportDefinition _ExportDefinition;
		private IImportDefinition _ImportDefinition;
		private Boolean _FilterHighlight;

        #endregion

        #region Private Members - Methods

        private void AddDefaultLayout(ITermbase termbase)
        {
            LayoutDefinitions layouts = termbase.LayoutDefinitions;
            // Acts only on a local, writable termbase that has no layout named "Default layout";
            // it then clones layout 0 under that name and makes it current, so layout 0 must
            // exist.
            if (termbase.IsReadOnly || !Information.Local || LayoutExists(layouts))
            {
                return;
            }
			Int32 index = CloneLayout(termbase.LayoutDefinitions, 
				0, 
				"Default layout", 
				PluginResources.Default_Layout_Description);
            ActivateLayout(termbase, index);
        }

        private Int32 CloneLayout(LayoutDefinitions layouts, Int32 index, String name, String description)
        {
            // Saves the source layout to a randomly named .xdl file in the temp folder and adds a
            // new definition from that file; the new definition's index is taken as Count - 1
            // after the add.
            String path = System.IO.Path.GetTempPath();
            path = System.IO.Path.Combine(path, System.IO.Path.GetRandomFileName());
            path = System.IO.Path.ChangeExtension(path, "xdl");
            SaveLayoutDefinition(layouts, index, path);
            Termbase.LayoutDefinitions.Add(name, description, path);
            return (layouts.Count - 1);
        }

        private void SaveLayoutDefinition(LayoutDefinitions layouts, Int32 index, String path)
        {
            LayoutDefinition layout = layouts[index];
            layout.Save(path);
        }

        private void ActivateLayout(ITermbase termbase, Int32 index)
        {
            Layout = termbase.LayoutDefinitions[index];
            // Update the settings
            this.Settings.Layout = index;
        }

        private Boolean LayoutExists(LayoutDefinitions layouts)
        {
            foreach (LayoutDefinition layout in layouts)
            {
                // Matches by exact, case-sensitive name.
                if (layout.Name == "Default layout")
                {
                    return true;
                }
            }
            return false;
        }

        public override String ToString()
        {
            return Id;
        }

        public override Boolean Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Reference-equal objects short-circuit; otherwise two statuses are equal when their
            // wrapped infos are, whatever indexes or layout each has selected.
            if (this == obj)
            {
                return true;
            }
            if (!(obj is TermbaseStatus))
            {
                return false;
            }
            return Equals((TermbaseStatus)obj);
        }

        private Boolean Equals(TermbaseStatus obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (this == obj)
            {
                return true;
            }
            return obj._Information.Equals(this._Information);
        }

        public override Int32 GetHashCode()
        {
            // Mirrors Equals by hashing only the wrapped info, giving 0 when there is none.
            if (_Information == null)
            {
                return 0;
            }
            return _Information.GetHashCode();
        }

        #endregion
    }
}
