/*
 * Immutable record of one license holder: the name, host and checkout time given to the
 * constructor are stored as is and exposed through read-only properties.
 */
using System;

namespace Garletor.Core.Licensing
{
    public class UserInfo
    {
        /// <summary>
        /// No value is checked, so a null name or host is kept and returned unchanged.
        /// </summary>
        public UserInfo(string pName, string pHost, DateTime checkOutTime)
        {
            _pName = pName;
            _pHost = pHost;
            _checkOutTime = checkOutTime;
        }

        public String Name
        {
            get
            {
                return _pName; 
            }
        }

        public String Host
        {
            get
            {
                return _pHost;
            }
        }

        public DateTime CheckOutTime
        {
            get
            {
                return _checkOutTime;
            }
        }

        private String _pName;
        private String _pHost;
        private DateTime _checkOutTime;
    }
}
