/*
 * Wraps an existing maintenance view part as a view part reference, identified by the absolute URI
 * of its language-direction management object and labelled with that object's name and
 * description.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager
{
	internal class MaintenanceViewPartReference : AbstractViewPartReference
	{
		private readonly MaintenanceViewPart _viewPart;

		/// <summary>
		/// The view part must be non-null, because the base constructor reads it before any field
		/// is set.
		/// </summary>
		public MaintenanceViewPartReference(MaintenanceViewPart viewPart)
			: base(viewPart.TmLanguageDirectionManagementObject.Uri.AbsoluteUri)
		{
			_viewPart = viewPart;
			Name = _viewPart.TmLanguageDirectionManagementObject.Name;
			Description = _viewPart.TmLanguageDirectionManagementObject.Description;
			Icon = ImageResources.TranslationMemory;
		}

		/// <summary>
		/// Always true, because the view part is handed in already built.
		/// </summary>
		public override bool IsInitialized => true;
		public override IViewPart ViewPart => _viewPart;

		public ITranslationMemoryLanguageDirectionManagementObject TmLanguageDirectionManagementObject =>
			_viewPart.TmLanguageDirectionManagementObject;
	}
}
