using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Common
{
	/// <summary>
	/// Argument checks, dictionary look-ups and the metadata the parser puts on tags so that the
	/// writer can put the original markup back: the native source of an inline tag, the header of
	/// an object, and the ids that tie tags to their objects and pairs.
	/// </summary>
	internal static class Helper
	{
		private const string SourceKey = "source";
		private const string HeaderKey = "header";
		private const string ObjectIdKey = "objectId";
		private const string TagIdKey = "tagId";
		private const string StartTagIdKey = "startTagId";
		private const string EndTagIdKey = "endTagId";

		public static void CheckArgumentNotNull(this object value, string name)
		{
			if (value == null)
			{
				throw new ArgumentNullException(name);
			}
		}

		/// <summary>
		/// Throws when the condition that makes the argument invalid holds.
		/// </summary>
		public static void ValidateArgument(bool isInvalid, string message)
		{
			if (isInvalid)
			{
				throw new ArgumentException(message);
			}
		}

		/// <summary>
		/// The value of the key, or the type's default (null for strings) when the key is null or absent.
		/// </summary>
		public static TValue TryGetValue<TKey, TValue>(IDictionary<TKey, TValue> dictionary, TKey key)
		{
			TValue value;
			if (key != null && dictionary.TryGetValue(key, out value))
			{
				return value;
			}

			return default(TValue);
		}

		/// <summary>
		/// The native markup a tag stands for, written back in its place.
		/// </summary>
		public static void SetSource(this IMetaDataContainer tag, string source)
		{
			tag.SetMetaData(SourceKey, source);
		}

		public static string GetSource(this IMetaDataContainer tag)
		{
			return tag.GetMetaData(SourceKey);
		}

		/// <summary>
		/// The native start tag of an object (story, table, cell, …), written back when the object is.
		/// </summary>
		public static void SetHeader(this IMetaDataContainer tag, string header)
		{
			tag.SetMetaData(HeaderKey, header);
		}

		public static string GetHeader(this IMetaDataContainer tag)
		{
			return tag.GetMetaData(HeaderKey);
		}

		/// <summary>
		/// The object a structure tag opens or closes, or a placeholder belongs to.
		/// </summary>
		public static void SetObjectId(IMetaDataContainer tag, string objectId)
		{
			tag.SetMetaData(ObjectIdKey, objectId);
		}

		/// <summary>
		/// The running number of an inline tag within the file.
		/// </summary>
		public static void SetTagId(IMetaDataContainer tag, string tagId)
		{
			tag.SetMetaData(TagIdKey, tagId);
		}

		/// <summary>
		/// The pair a start tag opens, so that its end tag can be told apart from others.
		/// </summary>
		public static void SetStartTagId(IMetaDataContainer tag, string pairId)
		{
			tag.SetMetaData(StartTagIdKey, pairId);
		}

		public static void SetEndTagId(IMetaDataContainer tag, string pairId)
		{
			tag.SetMetaData(EndTagIdKey, pairId);
		}

		/// <summary>
		/// A structure made of a context of the given type and name.
		/// </summary>
		public static IStructureInfo CreateStructureInfo(IPropertiesFactory propertiesFactory, string contextType, string displayName, bool mustUseDisplayName)
		{
			IContextInfo contextInfo = propertiesFactory.CreateContextInfo(contextType);
			contextInfo.DisplayName = displayName;
			contextInfo.Purpose = ContextPurpose.Information;
			return propertiesFactory.CreateStructureInfo(contextInfo, mustUseDisplayName, null);
		}
	}
}
