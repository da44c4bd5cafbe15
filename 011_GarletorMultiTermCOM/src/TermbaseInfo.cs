namespace Garletor.MultiTerm.COM
{
	using System;
	using System.Runtime.InteropServices;
    

	/// <summary>
	/// COM clients see only the ITermbaseInfo members because no class interface is generated. Each
	/// property forwards to the wrapped core TermbaseInfo.
	/// </summary>
	[Guid("4C5CB84D-4A70-4572-8CD8-7605D35D3BE4")]
    [ProgId("GarletorMultiTermCOM180.TermbaseInfo"), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class TermbaseInfo : ITermbaseInfo, ICOMWrapper<Garletor.MultiTerm.Core.Common.DataContainers.TermbaseInfo>
	{
		private Garletor.MultiTerm.Core.Common.DataContainers.TermbaseInfo _TermbaseInfo;

		/// <summary>
		/// COM creation needs a public parameterless constructor. This one leaves the core object
		/// null, so every member except CoreObject throws until CoreObject is assigned.
		/// </summary>
		public TermbaseInfo()
		{
		}

        public TermbaseInfo(ITermbaseConnector connector)
        {
            // The connector must be this assembly's TermbaseConnector. Any other
            // ITermbaseConnector, or null, makes the cast yield null, and reading
            // CoreTermbaseConnector then throws.
            this._TermbaseInfo = new Garletor.MultiTerm.Core.Common.DataContainers.TermbaseInfo((connector as TermbaseConnector).CoreTermbaseConnector);
        }

        /// <summary>
        /// Stores the given core object itself, so setters on this wrapper change that shared
        /// instance.
        /// </summary>
        public TermbaseInfo(Garletor.MultiTerm.Core.Common.DataContainers.TermbaseInfo coreTermbaseInfo)
		{
			this._TermbaseInfo = coreTermbaseInfo;
		}

		
        public string Id
        {
            get
            {
                return _TermbaseInfo.Id;
            }
        }

        /// <summary>
        /// Passed through in both directions without any conversion.
        /// </summary>
        public object Termbase_Raw
        {
            get
            {
                return _TermbaseInfo.Termbase_Raw;
            }
            set
            {
                _TermbaseInfo.Termbase_Raw = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether termbase is local.
        /// </summary>
        /// <value><c>true</c> if termbase is local; <c>false</c> otherwise.</value>
        public bool Local
        {
            get
            {
                return _TermbaseInfo.Local;
            }
            set
            {
                _TermbaseInfo.Local = value;
            }
        }

        /// <summary>
        /// Gets or sets the physical path of the termbase
        /// </summary>
        public string Path
        {
            get
            {
                return _TermbaseInfo.Path;
            }
            set
            {
                _TermbaseInfo.Path = value;
            }
        }

        /// <summary>
        /// Gets or sets the termbase connector that handles the connection for that termbase.
        /// </summary>
        public ITermbaseConnector Connector
        {
            set
            {
                // Same rule as the constructor: a null value or a foreign ITermbaseConnector
                // implementation throws here.
                this._TermbaseInfo.Connector = (value as TermbaseConnector).CoreTermbaseConnector;
            }

            get
            {
                // Builds a new wrapper on every read, so two reads never return the same object. A
                // core connector of another type reaches the wrapper as null.
                return new TermbaseConnector(_TermbaseInfo.Connector as Garletor.MultiTerm.Core.Common.DataContainers.TermbaseConnector);
            }
        }

        /// <summary>
        /// Gets or sets the name of the termbase.
        /// </summary>
        public string Name
        {
            get
            {
                return _TermbaseInfo.Name;
            }
            set
            {
                _TermbaseInfo.Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the description of the termbase.
        /// </summary>
        public string Description
        {
            get
            {
                return _TermbaseInfo.Description;
            }
            set
            {
                _TermbaseInfo.Description = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the termbase is active or not.
        /// </summary>
        public bool Active
        {
            get
            {
                return _TermbaseInfo.Active;
            }
            set
            {
                _TermbaseInfo.Active = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the termbase has enabled its search methods or not.
        /// </summary>
        public bool SearchEnabled
        {
            get
            {
                return _TermbaseInfo.SearchEnabled;
            }
            set
            {
                _TermbaseInfo.SearchEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets the termbase index languages as array.
        /// </summary>
        public ITermbaseIndex[] IndexesAsArray
        {
            get
            {
                // The COM and core arrays have different element types, so this is always a new
                // array. Replacing an element in it does not change the termbase; assign the whole
                // array back to store changes.
                return TermbaseIndex.GetCOMInterfaceArray(_TermbaseInfo.IndexesAsArray);
            }
            set
            {
                _TermbaseInfo.IndexesAsArray = TermbaseIndex.GetCoreInterfaceArray(value);
            }
        }

        /// <summary>
        /// Gets or sets the source termbase index.
        /// </summary>
        public ITermbaseIndex Source
        {
            get
            {
                // A new wrapper on every read. A core index of another type is passed on as null.
                return new TermbaseIndex(_TermbaseInfo.Source as Garletor.MultiTerm.Core.Common.DataContainers.TermbaseIndex);
            }
            set
            {
                // Only this assembly's TermbaseIndex is accepted. Null or another implementation
                // throws.
                _TermbaseInfo.Source = (value as TermbaseIndex).CoreObject;
            }
        }

        /// <summary>
        /// Gets or sets the target termbase index.
        /// </summary>
        public ITermbaseIndex Target
        {
            get
            {
                return new TermbaseIndex(_TermbaseInfo.Target as Garletor.MultiTerm.Core.Common.DataContainers.TermbaseIndex);
            }
            set
            {
                _TermbaseInfo.Target = (value as TermbaseIndex).CoreObject;
            }
        }

        /// <summary>
        /// Gets and sets the raw filter objects.
        /// </summary>
        public object Filter_Raw
        {
            get
            {
                return _TermbaseInfo.Filter_Raw;
            }
            set
            {
                _TermbaseInfo.Filter_Raw = value;
            }
        }

        // Check if the connection to the Termbase is alive.
        public bool ConnectionAlive
        {
            get
            {
                return _TermbaseInfo.ConnectionAlive;
            }
        }

        // Gets or sets whether the Termbase is expired.
        public bool Expired
        {
            get
            {
                return _TermbaseInfo.Expired;
            }
            set
            {
                _TermbaseInfo.Expired = value;
            }
        }

        /// <summary>
        /// Gets or sets the wrapped Info object for this COM interface wrapper.
        /// </summary>
        public Garletor.MultiTerm.Core.Common.DataContainers.TermbaseInfo CoreObject
        {
            get
            {
                return this._TermbaseInfo;
            }
            // Rebinds the wrapper: every later property call goes to the new core object.
            set
            {
                this._TermbaseInfo = value;
            }
        }

        #region Static methods

        /// <summary>
        /// Used to convert a COM-TermbaseInfo interface array to a MultiTerm client object TermbaseInfo interface array.
        /// </summary>
        /// <param name="comArray">Array of COM TermbaseInfos</param>
        /// <returns>Array of TermbaseInfo client objects</returns>
        [System.Runtime.InteropServices.ComVisible (false)]
        public static Garletor.MultiTerm.Core.Common.Interfaces.ITermbaseInfo[] GetCoreInterfaceArray (ITermbaseInfo[] comArray)
        {
            // Hidden from COM. These helpers map arrays between COM wrappers and core objects for
            // managed callers.
            return COMCoreArrayConverter.GetCoreArrayForInterfaces<ITermbaseInfo, TermbaseInfo, 
                Garletor.MultiTerm.Core.Common.Interfaces.ITermbaseInfo, Garletor.MultiTerm.Core.Common.DataContainers.TermbaseInfo> (comArray);
        }

        /// <summary>
        /// Used to convert a MultiTerm client object TermbaseInfo interface array to a COM-TermbaseInfo interface array.
        /// </summary>
        /// <param name="coreArray">Array of MultiTerm client TermbaseInfo objects</param>
        /// <returns>Array of COM TermbaseInfos</returns>
        [System.Runtime.InteropServices.ComVisible (false)]
        public static ITermbaseInfo[] GetCOMInterfaceArray (Garletor.MultiTerm.Core.Common.Interfaces.ITermbaseInfo[] coreArray)
        {
            return COMCoreArrayConverter.GetCOMArrayForInterfaces<ITermbaseInfo, TermbaseInfo,
            Garletor.MultiTerm.Core.Common.Interfaces.ITermbaseInfo, Garletor.MultiTerm.Core.Common.DataContainers.TermbaseInfo>(coreArray);
        }

        #endregion
    }
}
