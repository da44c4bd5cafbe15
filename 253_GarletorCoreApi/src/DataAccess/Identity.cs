using System;

namespace Garletor.Core.Api.DataAccess
{
	/// <summary>
	/// The primary key value of an entity (a Guid or a number, as the table defines it). Two
	/// identities are equal when their values are equal.
	/// </summary>
	[Serializable]
	public class Identity : IEquatable<Identity>
	{
		private readonly object _value;

		/// <summary>
		/// Creates an identity for the given key value.
		/// </summary>
		/// <param name="value">The key value, as the database holds it.</param>
		public Identity(object value)
		{
			if (value == null || value is DBNull)
			{
				throw new ArgumentNullException("value");
			}
			_value = value;
		}

		/// <summary>
		/// Gets the key value.
		/// </summary>
		public object Value
		{
			get { return _value; }
		}

		public bool Equals(Identity other)
		{
			return !ReferenceEquals(other, null) && _value.Equals(other._value);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as Identity);
		}

		public override int GetHashCode()
		{
			return _value.GetHashCode();
		}

		public override string ToString()
		{
			return _value.ToString();
		}

		public static bool operator ==(Identity left, Identity right)
		{
			return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
		}

		public static bool operator !=(Identity left, Identity right)
		{
			return !(left == right);
		}
	}
}
