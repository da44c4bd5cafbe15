/*
 * Rewrites the suggested signer attributes of a signature line element when writing a document,
 * using translated paragraph units stored in the illustration writer context and keyed by the
 * element's id. An element whose id has no entry is returned untouched, and the handled flag is
 * not set. Otherwise the attributes are replaced on a clone, the writer context is flagged that
 * the entity was already handled, and the clone is written to the writer. Title, name and email
 * are each filled from the first non-structure unit tagged with the matching
 * SignatureLinePropertyType metadata.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Writer.Illustrations
{
	internal class SignatureLineRoute : IRoute<Entity>
	{
		private readonly ParagraphTextConversionService _paragraphTextConversionService;
		private readonly DocxWriterContext _docxWriterContext;
		/// <summary>
		/// The factory is invoked at write time, once for each entity that is written.
		/// </summary>
		private readonly Func<TextWriter> _fileWriter;
		private readonly IllustrationWriterContext _illustrationWriterContext;

		public SignatureLineRoute(ParagraphTextConversionService paragraphTextConversionService,
			DocxWriterContext docxWriterContext,
			Func<TextWriter> fileWriter,
			IllustrationWriterContext illustrationWriterContext)
		{
			_paragraphTextConversionService = paragraphTextConversionService;
			_docxWriterContext = docxWriterContext;
			_fileWriter = fileWriter;
			_illustrationWriterContext = illustrationWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "o:signatureline";
		}

		public void Handle(Entity entity)
		{
			var id = entity.GetAttributeValue("id");
			if (!_illustrationWriterContext.SignatureLineParagraphsById.ContainsKey(id))
			{
				return;
			}

			var paragraphUnits = _illustrationWriterContext.SignatureLineParagraphsById[id];
			entity = UpdateAttributes(entity, paragraphUnits);
			_docxWriterContext.EntityWasAlreadyHandled = true;
			_fileWriter().Write(entity);
		}

		private Entity UpdateAttributes(Entity entity, List<IParagraphUnit> paragraphUnits)
		{
			// Attributes are changed on a clone, and that clone is what gets written.
			var entityClone = entity.Clone();
			// These three calls map o:suggestedsigner2 to Title, o:suggestedsigner to Name and
			// o:suggestedsigneremail to Email.
			UpdateAttribute("o:suggestedsigner2",
				SignatureLinePropertyType.Title.ToString(),
				entityClone, paragraphUnits);

			UpdateAttribute("o:suggestedsigner",
				SignatureLinePropertyType.Name.ToString(),
				entityClone, paragraphUnits);

			UpdateAttribute("o:suggestedsigneremail",
				SignatureLinePropertyType.Email.ToString(),
				entityClone, paragraphUnits);

			return entityClone;
		}

		private void UpdateAttribute(string attributeName,
			string paragraphType,
			Entity entityToUpdate,
			List<IParagraphUnit> paragraphUnits)
		{
			// Structure units are excluded. If no unit matches, the attribute keeps its original
			// value or stays absent.
			var paragraphUnit = paragraphUnits.FirstOrDefault(p => !p.IsStructure
																   && p.GetDefaultContextMetadata("SignatureLinePropertyType") ==paragraphType);

			if (paragraphUnit == null)
			{
				return;
			}

			// An existing attribute is overwritten and a missing one is added, so the converted
			// text appears even when the source element lacked the attribute.
			if (entityToUpdate.HasAttribute(attributeName))
			{
				entityToUpdate.SetAttribute(attributeName,
					_paragraphTextConversionService.BackwardEntityConversion(paragraphUnit));
			}
			else
			{
				entityToUpdate.AddAttribute(attributeName,
					_paragraphTextConversionService.BackwardEntityConversion(paragraphUnit));
			}
		}
	}
}
