/*
 * Holds a connection string name and makes database contexts from it, optionally with an entity
 * tracker; it also hands out spell-checker data-access objects built on this same configuration.
 */
using System;
using System.Data.Common;
using Garletor.Core.DataAccess;

namespace Garletor.SpellChecking.DictionaryImporter.Dal
{
    internal class DalConfiguration
    {
        private string _connectionStringName;

        public DalConfiguration(string connectionStringName)
        {
            // Empty names are rejected like null, so Create always gets a non-empty name.
            if (string.IsNullOrEmpty(connectionStringName))
            {
                throw new ArgumentNullException("connectionStringName");
            }
            _connectionStringName = connectionStringName;
        }

        public DBContext CreateDBContext()
        {
            return DBContext.Create(_connectionStringName);
        }

        public DBContext CreateDBContext(EntityTracker tracker)
        {
            return DBContext.Create(_connectionStringName, tracker);
        }

        public SpellCheckerDal SpellCheckerDal
        {
            // Each read constructs a new instance.
            get { return new SpellCheckerDal(this); }
        }
    }
}
