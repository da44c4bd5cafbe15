/*
 * Loads strings and bitmaps from the resources of whichever assembly calls these methods, because
 * both use Assembly.GetCallingAssembly.
 */
namespace Garletor.MultiTerm.Convert.Utility
{
	using System;
	using System.Resources;
	using System.Reflection;
	using System.Drawing;
	using System.IO;

	/// <summary>
	/// Resource access helpers.
	/// </summary>
	public class General
	{
		public static string GetStringFromResource(string resourceId, string itemId)
		{
			Assembly Asm = Assembly.GetCallingAssembly();
			// A new ResourceManager is built on each call, and GetString returns null for an
			// unknown item.
			ResourceManager manager = new ResourceManager(resourceId, Asm);
			return manager.GetString(itemId);
		}

		public static Bitmap GetBitmapFromResource (string itemId)
		{
			Assembly Asm = Assembly.GetCallingAssembly();
			Stream stream = Asm.GetManifestResourceStream(itemId);
			return new Bitmap(stream);

		}
	}
}
