namespace Garletor.SpellChecking.DictionaryImporter.Dal
{
    /// <summary>
    /// The dictionary importer's data access, over the shared configuration's connection.
    /// </summary>
    internal class SpellCheckerDal : DalBase
    {
        public SpellCheckerDal(DalConfiguration dalConfiguration) : base(dalConfiguration) { }
    }
}
