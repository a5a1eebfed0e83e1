/*
 * Tree list node that carries its own row height, which defaults to 18.
 */
using DevExpress.XtraTreeList.Nodes;

namespace LibControls
{
    public class ExtendedTreeListNode : TreeListNode
    {
        private const int c_MinRowHeight = 15;

        private int m_RowHeight = 18;

        public ExtendedTreeListNode(int id, TreeListNodes owner) : base(id, owner)
        {
        }

        public int Height
        {
            get { return this.m_RowHeight; }
            set
            {
                // Ignores unchanged values and any value below 15, so setting 10 keeps the old
                // height; a real change notifies the owning tree through Changed.
                if (m_RowHeight == value || value < c_MinRowHeight)
                    return;

                m_RowHeight = value;
                this.Changed(DevExpress.XtraTreeList.NodeChangeTypeEnum.Tag);
            }
        }
    }
}
