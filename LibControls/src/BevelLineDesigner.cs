/*
 * A Windows Forms control designer that passes SelectionRules straight through from
 * ControlDesigner, so design-time sizing and moving stay unchanged.
 */
using System.Windows.Forms.Design;

namespace LibControls
{
    public class BevelLineDesigner : ControlDesigner
    {
        #region Constructors

        public BevelLineDesigner()
            : base()
        {
        }

        #endregion

        #region Properties

        public override SelectionRules SelectionRules
        {
            get { return base.SelectionRules; }
        }

        #endregion
    }
}
