namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Project.AttributeField class implementation. An attribute field is a structured unit used for reporting back to clients.
    /// </summary>
    public class AttributeField : IAttributeField
    {
        #region Private members

        private string _name;

        private string[] _values;

        #endregion

        #region Public interface

        /// <summary>
        /// Creates a new attribute field
        /// </summary>
        /// <param name="name">Name of the attribute</param>
        /// <param name="values">Values of the attribute</param>
        internal AttributeField(string name, string[] values)
        {
            _name = name;
            _values = values;
        }

        /// <summary>
        /// Gets the name of this attribute
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets the values of this attribute
        /// </summary>
        public string[] Values
        {
            get { return _values; }
        }

        #endregion
    }
}
