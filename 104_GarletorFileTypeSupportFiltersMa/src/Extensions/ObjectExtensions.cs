/*
 * Copies state between two objects by reflection: CopyFrom copies properties first and then
 * fields, pairing source and destination members by name alone. Members are looked up on the
 * runtime types and include public, non-public, instance and static members, with inherited static
 * members flattened in. Names in excludedFields are skipped, and the destination object itself is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.Markdown.Extensions
{
	public static class ObjectExtensions
	{
		/// <summary>
		/// Static members are included, so CopyFrom can also overwrite static properties and fields
		/// that every instance of the destination type shares.
		/// </summary>
		private static readonly BindingFlags BindingFlags =
			BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic |
			BindingFlags.FlattenHierarchy;

		public static T1 CopyFrom<T1, T2>(this T1 destinationObject, T2 sourceObject,
			List<string> excludedFields) where T1 : class where T2 : class
		{
			var sourceTypePropertyInfos = GetPropertyInfos(sourceObject);
			var destinationTypePropertyInfos = GetPropertyInfos(destinationObject);

			CopyProperties(sourceObject, destinationObject, sourceTypePropertyInfos, destinationTypePropertyInfos,
				excludedFields);

			var sourceTypeFieldInfos = GetFieldInfos(sourceObject);
			var destinationTypeFieldInfos = GetFieldInfos(destinationObject);

			CopyFields(sourceObject, destinationObject, sourceTypeFieldInfos, destinationTypeFieldInfos,
				excludedFields);

			return destinationObject;
		}

		private static void CopyProperties<T1, T2>(T1 sourceObject, T2 destinationObject,
			PropertyInfo[] sourcePropertyInfos, PropertyInfo[] destinationPropertyInfos,
			List<string> excludedFields)
		{
			foreach (var sourceField in sourcePropertyInfos)
			{
				// The first destination member with the same name is used and types are not
				// compared, so a value of an unassignable type makes SetValue throw
				// ArgumentException.
				var destinationField = destinationPropertyInfos.FirstOrDefault(x => x.Name == sourceField.Name);

				if (destinationField != null && CanCopyProperty(destinationField, excludedFields))
				{
					destinationField.SetValue(destinationObject, sourceField.GetValue(sourceObject, null), null);
				}
			}
		}

		private static bool CanCopyProperty(PropertyInfo field, List<string> excludedFields)
		{
			// Only writable destination properties whose names are not excluded receive a value.
			return field != null && field.CanWrite && !excludedFields.Contains(field.Name);
		}

		private static PropertyInfo[] GetPropertyInfos<T>(T objectInstance)
		{
			return objectInstance.GetType().GetProperties(BindingFlags);
		}

		private static void CopyFields<T1, T2>(T1 sourceObject, T2 destinationObject,
			FieldInfo[] sourceFieldInfos, FieldInfo[] destinationFieldInfos, List<string> excludedFields)
		{
			foreach (var sourceField in sourceFieldInfos)
			{
				var destinationField = destinationFieldInfos.FirstOrDefault(x => x.Name == sourceField.Name);

				if (destinationField != null && CanCopyField(destinationField, excludedFields))
				{
					destinationField.SetValue(destinationObject, sourceField.GetValue(sourceObject));
				}
			}
		}

		private static bool CanCopyField(FieldInfo field, List<string> excludedFields)
		{
			// Unlike properties, fields get no writability check; only the exclusion list, matched
			// by exact name, filters them out.
			return field != null && !excludedFields.Contains(field.Name);
		}

		private static FieldInfo[] GetFieldInfos<T>(T objectInstance)
		{
			return objectInstance.GetType().GetFields(BindingFlags);
		}
	}
}
