using System;
using System.Xml;
using System.Xml.Serialization;

namespace Garletor.Core.Api.Data
{
	/// <summary>
	/// Defines an interface for entities that support custom data properties.
	/// </summary>
	public interface ICustomDataEntity
	{
		/// <summary>
		/// Gets a name/value string property.
		/// </summary>
		/// <param name="propertyName">The name of the property to retrieve.</param>
		/// <returns>The property value as a string.</returns>
		string GetString(string propertyName);

		/// <summary>
		/// Gets a name/value DateTime property.
		/// </summary>
		/// <param name="propertyName">The name of the property to retrieve.</param>
		/// <returns>The property value as a DateTime value.</returns>
		DateTime GetDateTime(string propertyName);

		/// <summary>
		/// Gets a name/value bool property.
		/// </summary>
		/// <param name="propertyName">The name of the property to retrieve.</param>
		/// <returns>The property value as a bool value.</returns>
		bool GetBit(string propertyName);

		/// <summary>
		/// Gets a name/value int property.
		/// </summary>
		/// <param name="propertyName">The name of the property to retrieve.</param>
		/// <returns>The property value as a int value.</returns>
		int GetInt32(string propertyName);

		/// <summary>
		/// Gets a name/value long property.
		/// </summary>
		/// <param name="propertyName">The name of the property to retrieve.</param>
		/// <returns>The property value as a long value.</returns>
		long GetInt64(string propertyName);

		/// <summary>
		/// Gets a name/value decimal property.
		/// </summary>
		/// <param name="propertyName">The name of the property to retrieve.</param>
		/// <returns>The property value as a decimal value.</returns>
		decimal GetDecimal(string propertyName);

		/// <summary>
		/// Gets a name/value xml serializable property.
		/// </summary>
		/// <typeparam name="T">The type of the property to retrieve.</typeparam>
		/// <param name="propertyName">The name of the property to retrieve.</param>
		/// <param name="readerSettings">xml reader settings.</param>
		/// <returns>The xml serializable value.</returns>
		T GetObject<T>(string propertyName, XmlReaderSettings readerSettings) where T : IXmlSerializable, new();

		/// <summary>
		/// Gets a name/value array of string properties.
		/// </summary>
		/// <param name="propertyName">The name of the properties to retrieve.</param>
		/// <returns>An array of string values for named property.</returns>
		string[] GetStringArray(string propertyName);

		/// <summary>
		/// Gets a name/value array of DateTime properties.
		/// </summary>
		/// <param name="propertyName">The name of the properties to retrieve.</param>
		/// <returns>An array of DateTime values for named property.</returns>
		DateTime[] GetDateTimeArray(string propertyName);
		
		/// <summary>
		/// Gets a name/value array of bool properties.
		/// </summary>
		/// <param name="propertyName">The name of the properties to retrieve.</param>
		/// <returns>An array of bool values for named property.</returns>
		bool[] GetBitArray(string propertyName);

		/// <summary>
		/// Gets a name/value array of int properties.
		/// </summary>
		/// <param name="propertyName">The name of the properties to retrieve.</param>
		/// <returns>An array of int values for named property.</returns>
		int[] GetInt32Array(string propertyName);

		/// <summary>
		/// Gets a name/value array of long properties.
		/// </summary>
		/// <param name="propertyName">The name of the properties to retrieve.</param>
		/// <returns>An array of long values for named property.</returns>
		long[] GetInt64Array(string propertyName);

		/// <summary>
		/// Gets a name/value array of decimal properties.
		/// </summary>
		/// <param name="propertyName">The name of the properties to retrieve.</param>
		/// <returns>An array of decimal values for named property.</returns>
		decimal[] GetDecimalArray(string propertyName);

		/// <summary>
		/// Sets a name/value string property.
		/// </summary>
		/// <param name="propertyName">The name of the property to set.</param>
		/// <param name="value">The value of the property.</param>
		void SetProperty(string propertyName, string value);

		/// <summary>
		/// Sets a name/value DateTime property.
		/// </summary>
		/// <param name="propertyName">The name of the property to set.</param>
		/// <param name="value">The value of the property.</param>
		void SetProperty(string propertyName, DateTime value);

		/// <summary>
		/// Sets a name/value bool property.
		/// </summary>
		/// <param name="propertyName">The name of the property to set.</param>
		/// <param name="value">The value of the property.</param>
		void SetProperty(string propertyName, bool value);

		/// <summary>
		/// Sets a name/value int property.
		/// </summary>
		/// <param name="propertyName">The name of the property to set.</param>
		/// <param name="value">The value of the property.</param>
		void SetProperty(string propertyName, int value);

		/// <summary>
		/// Sets a name/value long property.
		/// </summary>
		/// <param name="propertyName">The name of the property to set.</param>
		/// <param name="value">The value of the property.</param>
		void SetProperty(string propertyName, long value);
		
		/// <summary>
		/// Sets a name/value decimal property.
		/// </summary>
		/// <param name="propertyName">The name of the property to set.</param>
		/// <param name="value">The value of the property.</param>
		void SetProperty(string propertyName, decimal value);

		/// <summary>
		/// Sets a name/value IXmlSerializable property.
		/// </summary>
		/// <param name="propertyName">The name of the property to set.</param>
		/// <param name="value">The value of the property.</param>
		/// <param name="writerSettings">Xml writer settings.</param>
		void SetProperty<T>(string propertyName, T value, XmlWriterSettings writerSettings) where T : IXmlSerializable;

		/// <summary>
		/// Sets a name/value array of string properties.
		/// </summary>
		/// <param name="propertyName">The name of the properties to set.</param>
		/// <param name="value">The value of the properties.</param>
		void SetProperty(string propertyName, string[] value);

		/// <summary>
		/// Sets a name/value array of DateTime properties.
		/// </summary>
		/// <param name="propertyName">The name of the properties to set.</param>
		/// <param name="value">The value of the properties.</param>
		void SetProperty(string propertyName, DateTime[] value);
		
		/// <summary>
		/// Sets a name/value array of bool properties.
		/// </summary>
		/// <param name="propertyName">The name of the properties to set.</param>
		/// <param name="value">The value of the properties.</param>
		void SetProperty(string propertyName, bool[] value);

		/// <summary>
		/// Sets a name/value array of int properties.
		/// </summary>
		/// <param name="propertyName">The name of the properties to set.</param>
		/// <param name="value">The value of the properties.</param>
		void SetProperty(string propertyName, int[] value);

		/// <summary>
		/// Sets a name/value array of long properties.
		/// </summary>
		/// <param name="propertyName">The name of the properties to set.</param>
		/// <param name="value">The value of the properties.</param>
		void SetProperty(string propertyName, long[] value);

		/// <summary>
		/// Sets a name/value array of decimal properties.
		/// </summary>
		/// <param name="propertyName">The name of the properties to set.</param>
		/// <param name="value">The values of the properties.</param>
		void SetProperty(string propertyName, decimal[] value);
	}
}
