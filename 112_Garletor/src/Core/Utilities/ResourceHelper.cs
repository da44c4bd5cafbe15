using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows.Markup;
namespace Garletor.Core.Utilities
{
public class ResourceHelper
{
	/// <summary>
	/// Looks first at "assemblyName;component/relativeUri", then at the package root. Returns null
	/// instead of throwing when neither is found.
	/// </summary>
	public static Stream GetStream(string relativeUri, string assemblyName)
	{
		StreamResourceInfo stream = Application.GetResourceStream(new Uri(assemblyName + ";component/" + relativeUri, UriKind.Relative));

		// fallback to look directly at project root
		if(stream == null)
		   stream = Application.GetResourceStream(new Uri(relativeUri, UriKind.Relative));

		return stream != null ? stream.Stream : null;
	}

	public static Stream GetStream(string relativeUri)
	{
		return GetStream(relativeUri, AssemblyBaseName(Assembly.GetCallingAssembly()));
	}

	/// <summary>
	/// Read an image from an embedded resource.
	/// </summary>
	/// <param name="relativeUri">The assembly-relative resource URI.</param>
	public static BitmapImage GetBitmap(string relativeUri, string assemblyName)
	{
		var stream = GetStream(relativeUri, assemblyName);
		if (stream == null)
			return null;

		// The image is loaded in full before the stream is disposed.
		using (stream)
		{
			BitmapImage image = new BitmapImage();
			image.BeginInit();
			image.CacheOption = BitmapCacheOption.OnLoad;
			image.StreamSource = stream;
			image.EndInit();
			return image;
		}
	}

	public static BitmapImage GetBitmap(string relativeUri)
	{
		return GetBitmap(relativeUri, AssemblyBaseName(Assembly.GetCallingAssembly()));
	}

	/// <summary>
	/// Read a string from an embedded resource.
	/// </summary>
	public static string GetString(string relativeUri, string assemblyName)
	{
		var stream = GetStream(relativeUri, assemblyName);
		if (stream == null)
			return null;

		// Disposing the reader also closes the resource stream.
		using (StreamReader reader = new StreamReader(stream))
		{
			return reader.ReadToEnd();
		}
	}

	public static string GetString(string relativeUri)
	{
		return GetString(relativeUri, AssemblyBaseName(Assembly.GetCallingAssembly()));
	}

	public static object GetXamlObject(string relativeUri, string assemblyName)
	{
		string xaml = GetString(relativeUri, assemblyName);
		if (xaml == null)
			return null;

		// Malformed markup makes XamlReader.Parse throw. Only a missing resource returns null.
		return XamlReader.Parse(xaml);
	}

	public static object GetXamlObject(string relativeUri)
	{
		return GetXamlObject(relativeUri, AssemblyBaseName(Assembly.GetCallingAssembly()));
	}

	/// <summary>
	/// Get the base name of an assembly (i.e. the part of its fullname up to the ',').
	/// </summary>
	private static string AssemblyBaseName(Assembly assembly)
	{
		// Keeps everything before the first comma of the full name, which is the simple assembly
		// name.
		return assembly.FullName.Substring(0, assembly.FullName.IndexOf(','));
	}
}
}
