/*
 * Named list entry that carries a Hashtable of extra features, shared by reference through
 * Features, and shows its Name wherever the item is converted to text.
 */
namespace Garletor.MultiTerm.Client.UI
{
    using System.Collections;

    public class ComplexListItem
    {
        private readonly Hashtable _Features = new Hashtable();

        #region Public Properties

        public string Name { get; set; }

        public Hashtable Features => _Features;

        #endregion Public Properties

        #region Additional Functionality

        public override string ToString()
        {
            return Name;
        }

        #endregion Additional Functionality
    }
}
