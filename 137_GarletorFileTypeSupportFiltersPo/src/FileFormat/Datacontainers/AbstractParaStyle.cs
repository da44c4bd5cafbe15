/*
 * A paragraph-level formatting style that carries an optional character style and handles it
 * alongside the base formatting attributes. ResolveStyle and ProcessStyles both reduce to Merge
 * with the parent, which merges the base attributes and then the nested CharStyle. SetContext
 * attaches the character style by context name. IsEqual requires base equality plus matching
 * CharStyle presence and contents.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using Garletor.FileTypeSupport.Filters.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers
{
    internal abstract class AbstractParaStyle : AbstractFormatingStyle
    {
        #region Properties

        /// <summary>
        /// Nested character formatting. It may be null and is set through SetContext with the
        /// context name "CharStyle".
        /// </summary>
        public AbstractCharStyle CharStyle { get; set; }

        #endregion

        #region Construct, destruct

        protected AbstractParaStyle () : base()
        {
        }

        #endregion

        #region Methods

        /// <param name="parentStyle"></param>
        public override void ResolveStyle(AbstractFormatingStyle parentStyle)
        {
            // always base attributes
            Merge(parentStyle);
        }

        /// <param name="resource"></param>
        public override void Merge(IVisitable resource)
        {
            AbstractParaStyle style = resource as AbstractParaStyle;
            // Resources that are not paragraph styles, including null, are ignored and leave this
            // style unchanged.
            if (null == style)
            {
                return;
            }

            // Base attributes are merged before the character style; the character style is merged
            // only when this style has one.
            base.Merge(resource);

            // When this style has no character style, the parent's character style is not copied
            // in, so CharStyle stays null.
            if (null != CharStyle)
            {
                CharStyle.Merge(style.CharStyle);
            }
        }

        /// <param name="parentStyle"></param>
        /// <param name="styleCollection"></param>
        public override void ProcessStyles(AbstractFormatingStyle parentStyle, IDictionary<string, AbstractResource> styleCollection)
        {
            // always base attributes
            Merge(parentStyle);
        }

        /// <param name="contextName"></param>
        /// <param name="value"></param>
        public override void SetContext(string contextName, AbstractResource value)
        {
            // Only the exact, case-sensitive name "CharStyle" is handled and other names change
            // nothing. A value that is not an AbstractCharStyle sets CharStyle to null.
            if (contextName.Equals("CharStyle"))
            {
                CharStyle = value as AbstractCharStyle;
                return;
            }
        }

        /// <param name="style"></param>
        /// <returns></returns>
        public override bool IsEqual(AbstractFormatingStyle style)
        {
            bool ret = base.IsEqual(style);
            if (false == ret)
            {
                return false;
            }

            // Reached only after base equality holds. The checks below treat two null character
            // styles as equal and a single null as unequal.
            AbstractParaStyle paraStyle = (AbstractParaStyle)style;
            if (null == CharStyle && null != paraStyle.CharStyle)
            {
                return false;
            }

            if (null != CharStyle && null == paraStyle.CharStyle)
            {
                return false;
            }

            if (null != CharStyle && null != paraStyle.CharStyle)
            {
                ret = CharStyle.IsEqual(paraStyle.CharStyle);
                if (false == ret)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
