/*
 * Wraps an XML customer record: name and email are read and written through to it. The Guid is set
 * once in the record and alone decides equality and hashing, so two customers with the same Guid
 * but different names are equal.
 */
using System;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A customer known to a projects provider or named in a project.
    /// </summary>
    public class Customer : ICustomer
    {
        private readonly Xml.Customer _xmlCustomer;

        internal Customer(Xml.Customer xmlCustomer)
        {
            _xmlCustomer = xmlCustomer;
        }

        /// <summary>
        /// Builds a fresh record from the three values.
        /// </summary>
        public Customer(Guid guid, string name, string email)
            : this(new Xml.Customer { Guid = guid, Name = name, Email = email })
        {
        }

        public Guid Guid
        {
            get { return _xmlCustomer.Guid; }
        }

        public string Name
        {
            get { return _xmlCustomer.Name; }
            set { _xmlCustomer.Name = value; }
        }

        public string Email
        {
            get { return _xmlCustomer.Email; }
            set { _xmlCustomer.Email = value; }
        }

        internal Xml.Customer XmlCustomer
        {
            get { return _xmlCustomer; }
        }

        public override bool Equals(object obj)
        {
            ICustomer other = obj as ICustomer;
            // Compares with any ICustomer, not only this class, and compares the Guid only.
            return other != null && other.Guid == Guid;
        }

        public override int GetHashCode()
        {
            return Guid.GetHashCode();
        }

        public override string ToString()
        {
            // Returns the name, which may be null.
            return Name;
        }
    }
}
