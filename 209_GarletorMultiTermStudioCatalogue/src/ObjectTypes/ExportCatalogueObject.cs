using System;
using System.Collections.Generic;

using Garletor.MultiTerm.Studio.Common.Interfaces;

using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Core.Common.DataContainers;

using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.Desktop.Platform;
using MultiTerm.Core.Telemetry;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Studio.Catalogue.ObjectTypes
{
	/// <summary>
	/// Export catalogue object
	/// </summary>
	internal class ExportCatalogueObject : GenericCatalogueObject
	{
		#region Constructor
		/// <summary>
		/// Export definitions are saved to and loaded from files with the xdx extension.
		/// </summary>
		public ExportCatalogueObject() : base()
		{
			this.Id = "ExportCatalogueObject";
			this.Name = ResourceLibrary.GetString("Export_Definition");
			this.Extension = "xdx";
		}
		#endregion Constructor

		#region Actions

		/// <summary>Activates the export definition</summary>
		/// <param name="termbase">the termbase the definition is in -> must not be null</param>
		/// <param name="items">the list of items selected -> must not be null</param>
		public override void Activate(TermbaseStatus termbase, List<ICatalogObject> items)
		{
			// Only the first item is used, so an empty list throws.
			Garletor.MultiTerm.TMO.Interop.IExportDefinitions defs = termbase.Termbase.ExportDefinitions;
			ExportDefinition def = defs[items[0].Name];
			mtObjectUsability usable = def.Usability;

			// Unknown usability shows an error. Edit-only opens the wizard. Usable makes the
			// definition the termbase's current export definition.
			switch (usable)
			{
				case mtObjectUsability.mtObjectUsabilityUnknown:
					GlobalServices.MessageService.ShowError(ResourceLibrary.GetString("Catalog_Object_Is_Unuseable"));
					break;

				case mtObjectUsability.mtObjectUsabilityEdit:
					this.Edit(termbase, items);
					break;

				case mtObjectUsability.mtObjectUsabilityUsable:
					termbase.ExportDefinition = def;
					break;

				default:
					break;
			}
		}

		/// <summary>Adds a new export definition</summary>
		/// <param name="termbase">the termbase to add the definition to -> must not be null</param>
		public override void Add(TermbaseStatus termbase)
		{
			//don't care about failure during objects creating
			try
			{
				// Telemetry is sent only when the wizard returns a definition. Any exception ends
				// the call silently.
				ExportDefinition def = termbase.Termbase.ExportDefinitions.StartWizardWithIndices(termbase.Source.Label, termbase.Target.Label);
				if (def != null)
				{
					// Telemetry framework - i.e. Send data;
					TelemetryHelper.TrackSimpleEvent("Create Export", null);
				}
			}
			catch (Exception)
			{
				return;
			}
		}

		/// <summary>Copies the items selected</summary>
		/// <param name="termbase">the termbase the items are in -> must not be null</param>
		/// <param name="items">the list of items -> must not be null</param>
		public override void Copy(TermbaseStatus termbase, List<ICatalogObject> items)
		{
			foreach (ICatalogObject o in items)
			{
				this.CopyObject(termbase, et_ObjectType.DefinitionExports, o.Name);
			}

			// The collection is refreshed once after all copies.
			termbase.Termbase.ExportDefinitions.Refresh();
		}
			   
		/// <summary>Edits the item selected</summary>
		/// <param name="termbase">The termbase the item is in -> must not be null</param>
		/// <param name="items">The selection list-> only the first item is used</param>
		public override void Edit(TermbaseStatus termbase, List<ICatalogObject> items)
		{
			ExportDefinition def = termbase.Termbase.ExportDefinitions[items[0].Name];

			Edit(termbase, def);
		}

		private static void Edit(TermbaseStatus termbase, ExportDefinition export)
		{
			export.StartWizard(null, termbase.Source.Label, termbase.Target.Label);
		}

		/// <summary>Starts the conversion process for the items</summary>
		/// <param name="termbase">The termbase the items are in -> must not be null</param>
		/// <param name="items">The items to export</param>
		public override void Process(TermbaseStatus termbase, List<ICatalogObject> items)
		{
			ExportDefinition def = termbase.Termbase.ExportDefinitions[items[0].Name];

			def.ProcessExport(MtTaskType.mtTaskTypeExportFile, termbase.Source.Label, termbase.Target.Label);

			// Telemetry framework - i.e. Send data
			List<string> list = new List<string> { "DefinitionName", def.Name };
			TelemetryHelper.TrackSimpleEvent("Export Termbase", list);
		}

		/// <summary>Loads a pre-saved (.xdx) export definition and adds to the inventory</summary>
		/// <param name="termbase">The termbase to add the item to</param>
		/// <param name="location">The file location</param>
		/// <param name="name">The name of the new item</param>
		/// <param name="description">The description for the new item</param>
		protected override void LoadAction(TermbaseStatus termbase, string location, string name, string description)
		{
			bool tooNew = false;
			// tooNew only chooses which error message is shown for unknown usability.
			mtObjectUsability u = termbase.Termbase.ExportDefinitions.CheckObjectUsabilityEx(location, out tooNew);

			switch (u)
			{
				case mtObjectUsability.mtObjectUsabilityUnknown:
					if (tooNew)
					{
						GlobalServices.MessageService.ShowError(ResourceLibrary.GetString("Catalog_Object_Created_With_Newer_Version"));
					}
					else
					{
						GlobalServices.MessageService.ShowError(ResourceLibrary.GetString("Catalog_Object_Is_Unuseable"));
					}
					break;

				case mtObjectUsability.mtObjectUsabilityEdit:
					// The definition is added before the wizard runs. If its content is unchanged
					// afterwards it is deleted again, so an edit-only file is kept only when
					// edited. An exception, including one from Delete, leaves it in place.
					ExportDefinition def = termbase.Termbase.ExportDefinitions.Add(name, description, location);

					//speed hack: backup for checking no changes were made
					try
					{
						string beforeCheckInit = def.Content;
						Edit(termbase, def);
						string afterCheckInit = def.Content;
						if (beforeCheckInit == afterCheckInit)
						{
							termbase.Termbase.ExportDefinitions[def.Name].Delete();
						}
					}
					catch (Exception)
					{
						//ignore, optional
					}
					break;

				case mtObjectUsability.mtObjectUsabilityUsable:
					try
					{
						// A failed add is ignored and the load does nothing.
						termbase.Termbase.ExportDefinitions.Add(name, description, location);
					}
					catch (Exception)
					{
						//not what we're interested in
					}
					break;

				default:
					break;
			}
		}

		/// <summary>Saves the selected item to a file</summary>
		/// <param name="termbase">the termbase the export definition is in -> must not be null</param>
		/// <param name="objectName">the name of the object to save</param>
		/// <param name="fileName">specific file name down the file save</param>
		protected override void SaveAction(TermbaseStatus termbase, string objectName, string fileName)
		{
			ExportDefinition def = termbase.Termbase.ExportDefinitions[objectName];
			def.Save(fileName);
		}

		/// <summary>Deletes an object from the termbase</summary>
		/// <param name="termbase">the termbase the export object is in - not null</param>
		/// <param name="objectName">the name of the object to delete -> not null</param>
		protected override void DeleteAction(TermbaseStatus termbase, string objectName)
		{
			termbase.Termbase.ExportDefinitions[objectName].Delete();
			// Refreshing after the delete keeps the collection in step with the termbase.
			termbase.Termbase.ExportDefinitions.Refresh();
		}

		#endregion Actions
	}
}
