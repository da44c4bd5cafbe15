/*
 * Greyscale pixel-shader effect for WPF elements. Every instance shares one static PixelShader,
 * which is loaded once from the compiled Resources/Greyscale.ps in this assembly through a pack
 * URI and then frozen. The constructor attaches that shader and pushes the Input sampler value to
 * it.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Garletor.TranslationStudio.Plugins.WorldServerTranslationProvider.UI.Converters
{
	public class GreyscaleEffect : ShaderEffect
	{
		/// <summary>
		/// Binds the element's rendered brush to sampler register 0 of the shader.
		/// </summary>
		public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(GreyscaleEffect), 0);
		
		private static PixelShader pixelShader = new PixelShader();
		
		public GreyscaleEffect()
		{
			PixelShader = pixelShader;
			UpdateShaderValue(InputProperty);
		}

		public Brush Input
		{
			get
			{
				return ((Brush)(GetValue(InputProperty)));
			}
			set
			{
				SetValue(InputProperty, value);
			}
		}
		
        static GreyscaleEffect()
        {
	        pixelShader.UriSource = MakePackUri("Resources/Greyscale.ps");
	        pixelShader.Freeze();
        }

		private static string _assemblyShortName;
		private static string AssemblyShortName
		{
			get
			{
				if (_assemblyShortName == null)
				{
					var assembly = typeof(GreyscaleEffect).Assembly;
					// Assembly.ToString returns the full display name, and the text before the
					// first comma is the simple name that the pack URI needs.
					_assemblyShortName = assembly.ToString().Split(',')[0];
				}
				return _assemblyShortName;
			}
		}

		internal static Uri MakePackUri(string relativeFile)
		{
			var uriString = "pack://application:,,,/"
				+ AssemblyShortName
				+ ";component/"
				+ relativeFile;
			return new Uri(uriString);
		}
	}
}
