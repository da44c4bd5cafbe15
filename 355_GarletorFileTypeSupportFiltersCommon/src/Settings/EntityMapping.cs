namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    /// <summary>
    /// One named entity of an entity set and the character it stands for. Read: the entity is turned
    /// into its character when a file is read; Write: the character is written back as the entity.
    /// </summary>
    public class EntityMapping
    {
        /// <summary>
        /// An empty mapping whose values are set one by one (as a converted older definition sets them).
        /// </summary>
        public EntityMapping() : this(string.Empty, '\0')
        {
        }

        public EntityMapping(string name, char character)
        {
            Name = name;
            Character = character;
            Active = true;
            Read = true;
            Write = true;
        }

        public string Name { get; set; }

        public char Character { get; private set; }

        /// <summary>The character as its code, as older definitions give it.</summary>
        public int CharAsInt
        {
            get { return Character; }
            set { Character = (char)value; }
        }

        public bool Active { get; set; }

        public bool Read { get; set; }

        public bool Write { get; set; }
    }
}
