using System.IO;
using System.Runtime.Serialization;

namespace Garletor.Core.LanguageProcessing
{
	/// <summary>
	/// The binary form the recognizer resources are stored and sent in: their data contract as XML.
	/// </summary>
	internal static class FSTExSerializer
	{
		public static byte[] ToBinary<T>(T value)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new DataContractSerializer(typeof(T)).WriteObject(stream, value);
				return stream.ToArray();
			}
		}

		public static T FromBinary<T>(byte[] data)
		{
			using (MemoryStream stream = new MemoryStream(data ?? new byte[0]))
				return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
		}
	}
}
