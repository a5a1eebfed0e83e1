using System.Windows.Forms;
using LibCore;

namespace LibControls {
    /// <summary>
    /// Interface for all Controls and Dialogs used to edit an object (as it will be passed through EditObject).
    /// This can take the form of a control or a dialog, as well as complex editors. <see cref="NetworkEditor"/>.
    /// 
    /// </summary>
    public interface IObjectEditor {
        /// <summary>
        /// object to edit with this editor, must be of correct type
        /// </summary>
        object EditObject {
            // Implementations expect an object of the editor's own type.
            get;
            set;
        }
    }
}
