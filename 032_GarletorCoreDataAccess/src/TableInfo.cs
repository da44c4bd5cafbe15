namespace Garletor.Core.DataAccess
{
    /// <summary>
    /// Names one database table by schema, name and primary key column. All three are plain
    /// settable strings with no validation here.
    /// </summary>
    public class TableInfo
    {
        /// <summary>
        /// Schema
        /// </summary>
        public string Schema
        {
            get;
            set;
        }

        /// <summary>
        /// Table name
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Primary Key column
        /// </summary>
        public string PrimaryKey
        {
            get;
            set;
        }
    }
}
