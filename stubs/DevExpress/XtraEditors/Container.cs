// Stands in for DevExpress.XtraEditors.Container: a component that holds repository items for the editors it shows
// (the base of BarManager).
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Container
{
    public class ComponentEditorContainer : Component
    {
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
    }
}
