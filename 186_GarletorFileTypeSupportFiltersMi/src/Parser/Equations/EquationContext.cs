/*
 * Keeps the list of markup entities gathered for the equation being parsed. StoreEntity appends to
 * it, and PrepareEquation and Clear both empty it. MathRegistrar registers one shared instance, so
 * every holder sees the same list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Equations
{
    internal class EquationContext
    {
        public List<Entity> MathEntities { get; private set; }

        public EquationContext()
        {
            MathEntities = new List<Entity>();
        }

        /// <summary>
        /// Mutable method.
        /// </summary>
        public void StoreEntity(Entity entity)
        {
            MathEntities.Add(entity);
        }

        /// <summary>
        /// Mutable method.
        /// </summary>
        public void PrepareEquation()
        {
            // Has the same effect as Clear, and is called before a new equation's first entity is
            // stored.
            MathEntities.Clear();
        }

        /// <summary>
        /// Mutable method.
        /// </summary>
        public void Clear()
        {
            MathEntities.Clear();
        }
    }
}
