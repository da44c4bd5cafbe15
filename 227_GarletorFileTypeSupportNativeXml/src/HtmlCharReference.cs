/*
 * Exposes one static dictionary from string keys to integers, shared across the assembly; it
 * starts null.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Native.Xml {
	internal class HtmlCharReference {
		internal static Dictionary<string, int> charRefs;
	}
}
