namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    /// <summary>
    /// One named entity of an entity set and the character it stands for. Read: the entity is turned
    /// into its character when a file is read; Write: the character is written back as the entity.
    /// </summary>
    public class EntityMapping
    {
        public EntityMapping(string name, char character)
        {
            Name = name;
            Character = character;
            Active = true;
            Read = true;
            Write = true;
        }

        public string Name { get; }

        public char Character { get; }

        public bool Active { get; set; }

        public bool Read { get; set; }

        public bool Write { get; set; }
    }
}
