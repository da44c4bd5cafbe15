/*
 * Pairs an aligner kind with the translation model id it reads, and round-trips both through UTF-8
 * JSON bytes with ToSerialization and FromSerialization.
 */
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// Says which aligner a corpus uses: its kind and the translation model it reads. Stored as
	/// UTF-8 JSON bytes.
	/// </summary>
	public class AlignerDefinition
	{
		/// <summary>
		/// Type names are written, so an abstract model id deserializes back to its concrete
		/// subclass.
		/// </summary>
		private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
		{
			TypeNameHandling = TypeNameHandling.Objects
		};

		public AlignerDefinition()
		{
		}

		public AlignerDefinition(AlignerType alignerType, TranslationModelId modelId)
		{
			AlignerType = alignerType;
			ModelId = modelId;
		}

		public AlignerType AlignerType { get; set; }

		public TranslationModelId ModelId { get; set; }

		/// <summary>
		/// True for every kind but ChiSquared, Undefined included.
		/// </summary>
		public bool IsModelFree => AlignerType != AlignerType.ChiSquared;

		public byte[] ToSerialization()
		{
			return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this, Settings));
		}

		public static AlignerDefinition FromSerialization(byte[] data)
		{
			// Null or empty bytes throw rather than yield a default definition.
			if (data == null || data.Length == 0)
				throw new ArgumentException("No aligner definition data", nameof(data));
			return (AlignerDefinition)JsonConvert.DeserializeObject(Encoding.UTF8.GetString(data), Settings);
		}
	}
}
