using System;
using System.Drawing;
using System.Windows.Forms;
using LibCore.Data;
using LibInterfaces;

namespace LibControls.Maps
{
  /// <summary>
  /// Project Explorer node for the root instance of the map
  /// </summary>
  public class ProjectExplorerMapRootNode :
    IProjectExplorerNode, IEditable, IUniquelyNamed
  {
    #region Private member variables

    NameChangedEventHandler            m_NameChanged;

    // The project explorer node text
    public static string Name = "Maps";

    #endregion Private member variables

    #region Constructors

    public ProjectExplorerMapRootNode()
    {
      // Every instance registers itself on construction, and nothing in this class removes it from
      // the ObjectManager again.
      ObjectManager.Instance.Add(this);
    }

    #endregion Constructors

    #region IProjectExplorerNode Members

    /// <summary>
    /// Returns the popup menu for this object            
    /// </summary>
    /// <param name="a_ToolbarsManager">The pop-up menu manager</param>    
    public object GetPopupMenu(object a_ToolbarsManager)
    {
      // A null menu means the node offers no context menu.
      return null;
    }

    /// <summary>
    /// Returns the node text
    /// </summary>    
    public string GetNodeText()
    {
      return Name;
    }

    /// <summary>
    /// Return the image
    /// </summary>    
    public Image GetNodeImage()
    {
      // A new Image is created from the embedded bitmap on every call, so callers receive a fresh
      // object each time.
      return Image.FromStream(GetType().Module.Assembly.
        GetManifestResourceStream("LibControls.Images.web_upload16_h.bmp"));
    }

    /// <summary>
    /// Returns the parent name of this node
    /// </summary>    
    public string GetParentNode()
    {
      // A null parent name makes this a top-level node in the explorer tree.
      return null;
    }

    public Color GetNodeImageTransparentColor()
    {
      // Fuchsia pixels in the node bitmap are drawn as transparent.
      return Color.Fuchsia;
    }

    #endregion IProjectExplorerNode Members

    #region IEditable Members

    /// <summary>
    /// Mouse down handler for this editable
    /// </summary>
    public bool OnMouseDown(MouseEventArgs a_MouseEventArgs, object a_CursorTool)
    {
      // Returning false reports the event as not handled; every input handler in this class does
      // the same.
      return false;
    }

    /// <summary>
    /// The explicit IEditable overloads without a cursor tool behave the same as the public
    /// overloads that take one.
    /// </summary>
    bool IEditable.OnMouseDown(MouseEventArgs a_MouseEventArgs)
    {
      return false;
    }

    /// <summary>
    /// Drag drop handler for this editable
    /// </summary>
    public void OnDragDrop(DragEventArgs a_DragEventArgs)
    {
      
    }

    /// <summary>
    /// Drag over handler for this editable
    /// </summary>
    public bool OnDragOver(DragEventArgs a_DragEventArgs, MouseEventArgs a_MouseEventArgs)
    {
      return false;
    }

    /// <summary>
    /// Mouse up handler for this editable
    /// </summary>
    public bool OnMouseUp(MouseEventArgs a_MouseEventArgs, object a_CursorTool)
    {
      return false;
    }

    bool IEditable.OnMouseUp(MouseEventArgs a_MouseEventArgs)
    {
      return false;
    }

    /// <summary>
    /// Key down handler for this editable
    /// </summary>
    public bool OnKeyDown(KeyEventArgs a_KeyEventArgs)
    {
      return false;
    }

    /// <summary>
    /// Key up handler for this editable
    /// </summary>
    public bool OnKeyUp(KeyEventArgs a_KeyEventArgs)
    {
      return false;
    }

    /// <summary>
    /// Mouse enter handler for this editable
    /// </summary>
    public bool OnMouseEnter(EventArgs a_EventArgs, object a_CursorTool)
    {
      return false;
    }

    bool IEditable.OnMouseEnter(EventArgs a_EventArgs)
    {
      return false;
    }

    /// <summary>
    /// Mouse move handler for this editable
    /// </summary>
    public bool OnMouseMove(MouseEventArgs a_MouseEventArgs, object a_CursorTool)
    {
      return false;
    }

    bool IEditable.OnMouseMove(MouseEventArgs a_MouseEventArgs)
    {
      return false;
    }

    /// <summary>
    /// Mouse leave handler for this editable
    /// </summary>
    public bool OnMouseLeave(EventArgs a_EventArgs, object a_CursorTool)
    {

      return false;
    }

    bool IEditable.OnMouseLeave(EventArgs a_EventArgs)
    {

      return false;
    }

    /// <summary>
    /// Double click handler for this editable
    /// </summary>
    public bool OnDoubleClick(MouseEventArgs a_MouseEventArgs, object a_CursorTool)
    {
      return false;
    }

    bool IEditable.OnDoubleClick(MouseEventArgs a_MouseEventArgs)
    {
      return false;
    }

    /// <summary>
    /// Mouse hover handler for this editable
    /// </summary>
    public bool OnMouseHover(MouseEventArgs a_MouseEventArgs, object a_CursorTool)
    {
      return false;
    }

    bool IEditable.OnMouseHover(MouseEventArgs a_MouseEventArgs)
    {
      return false;
    }

    /// <summary>
    /// Mouse wheel handler for this editable
    /// </summary>
    public bool OnMouseWheel(MouseEventArgs a_MouseEventArgs, object a_CursorTool)
    {
      return false;
    }

    bool IEditable.OnMouseWheel(MouseEventArgs a_MouseEventArgs)
    {
      return false;
    }

    /// <summary>
    /// Key press handler for this editable
    /// </summary>
    public bool OnKeyPress(KeyPressEventArgs a_KeyPressEventArgs)
    {
      return false;
    }
    

    #endregion IEditable Members

    #region IUniquelyNamed Members

    /// <summary>
    /// Occurs when name has changed
    /// </summary>
    public event NameChangedEventHandler NameChanged
    {
      add
      {
        // Adding and removing handlers lock on the instance, so concurrent subscriptions cannot
        // lose a handler.
        lock(this)
          m_NameChanged += value;
      }
      remove
      {
        lock(this)
          m_NameChanged -= value;
      }
    }

    /// <summary>
    /// Gets a unique name
    /// </summary>
    public string UniqueName
    {
      get
      {
        // Name is static, so every instance of this node reports the same value and a rename
        // through any instance changes the text and unique name of all of them.
        return Name;
      }
      set
      {
        // Check if the new name is not the same
        if(0 == string.Compare(value, Name))
          return;

        // Save the old name
        string oldName = Name;
        // Set the new name
        Name = value;
        // Fire an event
        OnNameChanged(new NameChangedEventArgs(oldName, Name));
      }
    }

    /// <summary>
    /// Called when the name has been changed
    /// </summary>
    /// <param name="a_EventArgs">Event Args</param>
    protected virtual void OnNameChanged(NameChangedEventArgs a_EventArgs)
    {
      // If any listeners, fire name changed event
      if(null != m_NameChanged)
        m_NameChanged(this, a_EventArgs);
    }
    #endregion

  }
}
