namespace Garletor.Core.DataAccess
{
    /// <summary>
    /// Describes one relationship between a source and a target table. The numbers and the DataSet
    /// index are stored as given and are not checked against any table list here.
    /// </summary>
    public class RelationshipInfo
    {
        /// <summary>
        /// Relationship name
        /// </summary>
        public string RelationshipName
        {
            get;
            set;
        }

        /// <summary>
        /// The relationship map information
        /// </summary>
        public RelationshipMapping RelationshipMap
        {
            get;
            set;
        }

        /// <summary>
        /// The source table number
        /// </summary>
        public int SourceTableNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The target table number
        /// </summary>
        public int TargetTableNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The index of the source table in the DataSet
        /// </summary>
        public int SourceTableDataSetIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Override key-column for nested relationships
        /// </summary>
        public string OverrideTargetTableKeyColumn
        {
            get;
            set;
        }

        /// <summary>
        /// Use an inner join instead of a left outter join
        /// </summary>
        public bool UseInnerJoin
        {
            get;
            set;
        }
    }
}
