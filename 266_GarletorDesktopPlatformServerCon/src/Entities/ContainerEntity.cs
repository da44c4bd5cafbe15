/*
 * Holds a container record that names a database on a referenced database server and owns a
 * collection of translation memories. Each scalar setter skips equal values and otherwise stores
 * the new value and calls the base MarkAsDirty, so only real changes flag the entity as modified.
 */
namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
    public class ContainerEntity : ResourceBaseEntity
    {
        private string _name;
        private string _description;
        /// <summary>
        /// Starts as an empty reference rather than null, so reading DatabaseServer on a new entity
        /// returns an object.
        /// </summary>
        private ItemReference<DatabaseServerEntity> _databaseServer = new ItemReference<DatabaseServerEntity>();
        private string _databaseName;

        public string Name
        {
            get => _name;
            set
            {
                if (_name == value)
                {
                    return;
                }
                _name = value;
                MarkAsDirty();
            }
        }

        public string Description
        {
            get => _description;
            set
            {
                if (_description == value)
                {
                    return;
                }
                _description = value;
                MarkAsDirty();
            }
        }

        public string DatabaseName
        {
            get => _databaseName;
            set
            {
                if (_databaseName == value)
                {
                    return;
                }
                _databaseName = value;
                MarkAsDirty();
            }
        }

        public ItemReference<DatabaseServerEntity> DatabaseServer
        {
            get => _databaseServer;
            set
            {
                // Compares by reference, not content: assigning a different ItemReference instance
                // marks the entity dirty even if it points at the same server.
                if (ReferenceEquals(_databaseServer, value))
                {
                    return;
                }
                _databaseServer = value;
                MarkAsDirty();
            }
        }

        /// <summary>
        /// A plain auto-property, so replacing the collection does not call MarkAsDirty.
        /// </summary>
        public ItemCollection<TranslationMemoryEntity> TranslationMemories { get; set; } = new ItemCollection<TranslationMemoryEntity>();
    }
}
