/*
 * Editor-side document that wraps a BilingualDocument and forwards its item factory, properties
 * factory, document properties and undo buffer to it. Every forwarding getter copies the field to
 * a local first and answers with a fallback when no document is attached: null for the factories
 * and properties, the base class's undo buffer, and true for IsSource. The factory and properties
 * setters always throw, since those values come only from the wrapped document. Swapping the
 * document through InternalBilingualDocument detaches event handlers from the old one and, for a
 * non-null replacement, creates components and connects handlers again. Disposal clears the
 * references before base cleanup runs.
 */
using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.Control.Support;

internal class FrameworkDocument : AbstractFrameworkDocument, IFrameworkDocument
{
    /// <summary>
    /// Source of every forwarded value; null once disposed or after InternalBilingualDocument is
    /// set to null.
    /// </summary>
    BilingualDocument _BilingualDocument;
    private ResourceInitializer _ResourceInitializer;

    /// <summary>
    /// Only clears references; the bilingual document itself is not disposed here.
    /// </summary>
    void DisposeComponents()
    {
        _ResourceInitializer = null;
        _BilingualDocument = null;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // The try/finally ensures base cleanup still runs if clearing the references throws.
            try
            {
                DisposeComponents();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(disposing);
        }
    }

    // For internal use.
    public BilingualDocument InternalBilingualDocument
    {
        get
        {
            return _BilingualDocument;
        }
        set
        {
            // Assigning the instance already held does nothing, so handlers are not detached and
            // reattached.
            if (_BilingualDocument != value)
            {
                // Detached before the field changes, so handlers are removed from the old document
                // rather than the new one.
                DisconnectEventHandlers();
                _BilingualDocument = value;

                // Only a non-null document gets components and handlers; clearing the document
                // instead drops the active range.
                if (null != value)
                {
                    vv_CreateComponents();
                    ConnectEventHandlers();
                }
                else
                {
                    _ActiveRange = null;
                }
            }
        }
    }

    public FrameworkDocument(BilingualDocument bilingualDocument)
    {
        // Unlike the InternalBilingualDocument setter, the constructor neither creates components
        // nor connects event handlers.
        _BilingualDocument = bilingualDocument;
        _ResourceInitializer = ResourceInitializer.Instance();
    }

    #region AbstractDocument public interface wrapper methods

    /// <summary>
    /// Returns the document's existing properties object rather than building a new one, so every
    /// caller receives the same instance.
    /// </summary>
    public override Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentProperties CreateDocumentProperties()
    {
        return DocumentProperties;
    }

    public override Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentItemFactory CreateItemFactory()
    {
        return ItemFactory;
    }

    public override Garletor.FileTypeSupport.Framework.NativeApi.IPropertiesFactory CreatePropertiesFactory()
    {
        return PropertiesFactory;
    }

    #endregion
    #region AbstractDocument IDocument wrapper methods

    public override Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentItemFactory ItemFactory
    {
        get
        {
            // Reading the field once into a local means the null check and the later use see the
            // same reference even if the field is reset meanwhile.
            BilingualDocument bilingualDocument = _BilingualDocument;
            if (null == bilingualDocument)
            {
                return null;
            }
            Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentItemFactory result = bilingualDocument.ItemFactory;
            // Keeps this wrapper reachable until the forwarded read has completed.
            GC.KeepAlive(this);
            return result;
        }
        set
        {
            // Always throws; the factory belongs to the wrapped document and cannot be replaced
            // through the wrapper.
            throw new InvalidOperationException(ResourceManagerAccess.GetString("FrameworkDocument_CannotSetItemFactoryError"));
        }
    }

    public override Garletor.FileTypeSupport.Framework.NativeApi.IPropertiesFactory PropertiesFactory
    {
        get
        {
            BilingualDocument bilingualDocument = _BilingualDocument;
            if (null == bilingualDocument)
            {
                return null;
            }
            Garletor.FileTypeSupport.Framework.NativeApi.IPropertiesFactory result = bilingualDocument.PropertiesFactory;
            GC.KeepAlive(this);
            return result;
        }
        set
        {
            throw new InvalidOperationException(ResourceManagerAccess.GetString("FrameworkDocument_CannotSetPropertiesFactoryError"));
        }
    }

    public override Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentProperties DocumentProperties
    {
        get
        {
            BilingualDocument bilingualDocument = _BilingualDocument;
            if (null == bilingualDocument)
            {
                return null;
            }
            Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentProperties result = bilingualDocument.DocumentProperties;
            GC.KeepAlive(this);
            return result;
        }
        set
        {
            throw new InvalidOperationException(ResourceManagerAccess.GetString("FrameworkDocument_CannotSetPropertiesError"));
        }
    }

    #endregion
    #region Non public interface

    public override IUndoBuffer UndoBuffer
    {
        get
        {
            BilingualDocument bilingualDocument = _BilingualDocument;
            if (null == bilingualDocument)
            {
                // With no document attached, the wrapper falls back to the base class's own undo
                // buffer.
                return base.UndoBuffer;
            }
            IUndoBuffer result = bilingualDocument.UndoBuffer;
            GC.KeepAlive(this);
            return result;
        }
    }

    public virtual bool IsSource
    {
        get
        {
            BilingualDocument bilingualDocument = _BilingualDocument;
            if (null == bilingualDocument)
            {
                // With no document attached, the wrapper reports itself as the source side.
                return true;
            }
            // Reference comparison: true only when this exact instance is the document's Source.
            bool result = (this == bilingualDocument.Source);
            GC.KeepAlive(this);
            return result;
        }
    }

    public virtual IBilingualDocument ParentDocument
    {
        get
        {
            return _BilingualDocument;
        }
    }

    public override Garletor.DesktopEditor.EditorApi.IAbstractContainerNode IDocument_RootContainer
    {
        get
        {
            return RootContainer;
        }
    }

    #endregion
}
