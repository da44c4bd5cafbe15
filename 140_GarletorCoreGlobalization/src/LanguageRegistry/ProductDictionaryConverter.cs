using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;


namespace Garletor.Core.Globalization.LanguageRegistry
{
	internal class ProductDictionaryConverter : JsonConverter
	{
		// this converter accepts any type
		public override bool CanConvert(Type objectType)
		{
			// Because this accepts every type, it should be attached to a specific member rather
			// than registered globally.
			return true;
		}

		public override object ReadJson( JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer )
		{
			var myDictionary = new Dictionary<Product, List<AlternativeLanguageCode>>();
			var myObject = JObject.Load(reader);
			if (myObject.HasValues)
			{
				foreach (var prop in myObject.Properties())
				{
					// Each JSON property name becomes a new Product key. Product does not override
					// equality, so keys compare by reference.
					var myProduct = new Product { ProductId = prop.Name };
					var myList = prop.Value.ToObject<List<AlternativeLanguageCode>>();
					// Add throws on a duplicate key, but fresh Product instances never collide.
					myDictionary.Add(myProduct, myList);
				}
			}
			return (myDictionary);
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			// start out by making this an object, not just an end-value member
			writer.WriteStartObject();

			// Any value that is not this dictionary type is written as an empty object.
			var mySourceDictionary = value as Dictionary<Product, List<AlternativeLanguageCode>>;
			if (mySourceDictionary != null)
			{
				// run through the collection of objects
				foreach (var kvp in mySourceDictionary)
				{
					// property name
					writer.WritePropertyName(kvp.Key.ProductId);
					// property value
					serializer.Serialize(writer, kvp.Value);
				}
			}

			writer.WriteEndObject();
		}
	}
}
