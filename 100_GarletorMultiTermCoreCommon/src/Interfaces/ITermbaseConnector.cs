using System;
using Garletor.MultiTerm.Core.Common.DataContainers;


namespace Garletor.MultiTerm.Core.Common.Interfaces
{
    /// <summary>
    /// Contract for one connection to local or server termbases, owning the termbase list; Dispose
    /// and Disconnect release it.
    /// </summary>
    public interface ITermbaseConnector : IDisposable
    {
        /// <summary>
        /// Identifies this connector; termbase Id values are separate and are file paths or GUIDs.
        /// </summary>
        string Id { get; }              // unique identifier

        string LocalUser { get; set; }  // current user name

        ServerInfo ServerInfo { get; set; }     // current server info

        /// <summary>
        /// Indicates whether the connector connects to a local termbase
        /// </summary>
        bool Local { get; }

        /// <summary>
        /// Indicates whether the connector connects to a remote termbase
        /// </summary>
        bool Remote { get; }
            
        /// <summary>
        /// Defines how often the connection will be retested when the current connection is Offline
        /// 0 equals to retest on every request
        /// </summary>
        int RemoteConnectionTestFrequency { get; }

        /// <summary>
        /// Elements can be ITermbaseInfo objects or we might be able to cast it to an ITermbaseInfo
        /// </summary>
        TermbaseInfoList Termbases { get; }         

        /// <summary>
        /// Same content as Termbases, typed as an array for callers that need indexing.
        /// </summary>
        ITermbaseInfo[] TermbasesAsArray { get; }

        /// <summary>
        /// Elements are native MultiTerm objects, so callers must cast them themselves.
        /// </summary>
        object[] RawTermbaseArray { get; }  // native array of MultiTerm TermbaseInfo objects

        /// <summary>
        /// Must be called before the termbase list or searches are used.
        /// </summary>
        void Init();                // Initialize is getting overriden, so we rename it to Init.


        // adds an ITermbaseInfo object to the TermbaseInfoList exclusive the use of ObjectList
        bool AddTermbase(ITermbaseInfo termbase);

        /// <summary>
        /// Bulk add; each element goes through the same rules as AddTermbase.
        /// </summary>
        void AddTermbases(TermbaseInfoList termbases);

        void AddTermbases(ITermbaseInfo[] termbases);


        // removes an ITermbaseInfo object from the TermbaseInfoList exclusive the use of ObjectList
        bool RemoveTermbase(ITermbaseInfo termbase);
        
        /// <summary>
        /// Bulk remove; each element goes through the same rules as RemoveTermbase.
        /// </summary>
        void RemoveTermbases(TermbaseInfoList termbases);

        void RemoveTermbases(ITermbaseInfo[] termbases);

        /// <summary>
        /// Retrieves all termbases from the connected server
        /// </summary>
        TermbaseInfoList GetServerTermbases();

        /// <summary>
        /// Retrieves all termbases from the connected server
        /// each element is an ITermbaseInfo object,
        /// returns the same but in an ITermbaseInfo array
        /// </summary>
        ITermbaseInfo[] GetServerTermbasesAsArray();

        /// <summary>
        /// Retrieves all termbases from the connected server
        /// each element is a native MultiTerm TermbaseInfo object
        /// </summary>
        ObjectList GetRawTermbases();

        /// <summary>
        /// Retrieves all termbases from the connected server
        /// returns the same but in an MultiTerm TermbaseInfo array
        /// </summary>
        object[] GetRawTermbasesAsArray();

        /// <summary>
        /// Returns the MultiTerm API object to provide native access to the termbases
        /// </summary>
        object GetRawApi();

        /// <summary>
        /// Gets a connected termbase by name
        /// </summary>
        /// <param name="termbase"></param>
        ITermbaseInfo GetTermbase(string termbase);

        /// <summary>
        /// Locale string applied as the source side for later searches.
        /// </summary>
        void SetSourceLocale(string locale);

        /// <summary>
        /// Locale string applied as the target side for later searches.
        /// </summary>
        void SetTargetLocale(string locale);
                                                        
        /// <summary>
        /// determines whether the connector is connected to the right server
        /// </summary>
        bool IsConnected(ServerInfo serverInfo);

        /// <summary>
        /// After this the connector must be reconnected before server calls.
        /// </summary>
        void Disconnect();            // Disconnect connector

        /// <summary>
        /// Returns through the out flags whether an outdated file can be upgraded and whether the
        /// file is newer than supported.
        /// </summary>
        bool CheckTermbaseFileVersion(ITermbaseInfo termbaseInfo, out bool updateable, out bool newerVersion);
    }
}
