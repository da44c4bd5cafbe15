/*
 * Wraps an editor selection held as two positions, From and Upto, attached to an edit control set
 * through SetControl. IsValid, Contains and Normalize first ask the control whether an invoke is
 * required and throw InvokeRequiredException off the UI thread, so the control must be attached
 * before they run. The file at either end is found by climbing the node tree from that end's
 * position. Containment is handed to a ContentRange built over this selection.
 */
using System;

using Garletor.DesktopEditor.EditorApi;


internal partial class FrameworkSelection : IContentSelection
{

  #region Instance variables for this class
      
  private AbstractFrameworkEditControl _Control;

  #endregion

  #region Constructors and Init

  public FrameworkSelection()
  {
  }

  #endregion

  #region Utility members

  internal void SetControl(AbstractFrameworkEditControl control)
  {
    this._Control = control;
  }

  internal AbstractFrameworkEditControl GetControl()
  {
    return this._Control;
  }

  /// <summary>
  /// Starts at the parent of the position's node and climbs until a parent is a file container or
  /// the chain runs out, so the node itself is never returned. For a text node under a segment, a
  /// paragraph unit and a file, the walk checks the segment, then the paragraph unit, then the
  /// file, and returns the file. A null or invalid position, or a chain with no file container,
  /// gives null.
  /// </summary>
  internal IFileContainerNode FileContainerFromPosition(Position position)
  {
    if (position != null && position.IsValid)
    {
      IAbstractContainerNode parent = position.Node.Parent;
      IFileContainerNode conatiner = parent as IFileContainerNode;
        
      if (null != parent)
      {
        while (null == conatiner)
        {
          parent = parent.Parent;
          conatiner = parent as IFileContainerNode;

          if (null == parent)
              break;
        }
      }
      GC.KeepAlive(this);
      return conatiner;
    }
    else
    {
      GC.KeepAlive(this);
      return null;
    }
  }
  #endregion

  #region ISelection members
  
  public virtual IEditControl Control
  {
    get
    {
      return _Control;
    }
  }

  public virtual bool IsValid
  {
    get
    {

      if (_Control.InvokeRequired)
      {
          throw new InvokeRequiredException("This method/property must be called on the UI thread. "
               + "Fix the problem by testing the InvokeRequired property on the control and call Invoke() or BeginInvoke() on the control "
               + "instead of calling directly when InvokeRequired is true.");
      }

      // Both ends must be present and valid; a missing end gives false rather than an exception.
      if (From != null && Upto != null && From.IsValid && Upto.IsValid)
      {
        GC.KeepAlive(this);
        return true;
      } 
      else
      {
        return false;
      }
    }
  }

  public virtual IFileContainerNode FileAtActiveEnd
  {
    get
    {
      return FileContainerFromPosition(Upto);
    }
  }

  public virtual IFileContainerNode FileAtNonactiveEnd
  {
    get
    {
      return FileContainerFromPosition(From);
    }
  }

  public virtual bool Contains(Position position)
  {

      if (_Control.InvokeRequired)
      {
          throw new InvokeRequiredException("This method/property must be called on the UI thread. "
               + "Fix the problem by testing the InvokeRequired property on the control and call Invoke() or BeginInvoke() on the control "
               + "instead of calling directly when InvokeRequired is true.");
      }

      bool r_result = new ContentRange(this).Contains(position);
      GC.KeepAlive(this);
      return r_result;
  }
  #endregion

  #region IContentSelection members

  public virtual void Normalize()
  {

      if (_Control.InvokeRequired)
      {
          throw new InvokeRequiredException("This method/property must be called on the UI thread. "
               + "Fix the problem by testing the InvokeRequired property on the control and call Invoke() or BeginInvoke() on the control "
               + "instead of calling directly when InvokeRequired is true.");
      }

      // Only a reversed selection is touched; a forward one is left as it is.
      if (this.IsReversed)
      {
          this.Reverse();
      }
  }
  #endregion



}
