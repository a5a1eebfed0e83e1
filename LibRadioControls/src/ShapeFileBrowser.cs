/*
 * A dialog that loads a shapefile's geometries and hands back a chosen geometry and name through
 * SelectedGeometry and SelectedGeometryName. Populate reads every shape and selects the whole
 * collection. PopulateTreeList groups shapes by the value of one dbase field, pairing record k
 * with geometry k, and lists one row per distinct value. On OK, PrepareResult unions the
 * geometries of the selected rows and joins their names with commas.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors.Controls;
using LibGeotools.Geometries;
using LibGeotools.Data;
using DevExpress.XtraTreeList.Columns;
using LibCore.Helpers;

namespace LibRadioControls
{
    public partial class ShapeFileBrowser : DevExpress.XtraEditors.XtraForm
    {
        private string m_DataBaseFullFileName;
        private GeometryCollection m_GeometryCollection;
        private string m_NameFieldName;
        private DbaseFileReader m_DBaseFileReader;
        private DbaseFileHeader m_DbaseFileHeader;
        /// <summary>
        /// Maps each distinct field value to the object holding every geometry that carries that
        /// value. It is rebuilt on each PopulateTreeList call and searched by PrepareResult using
        /// the text of a row.
        /// </summary>
        private Dictionary<string, ShapeFileNamedObject> m_ShapeFileNamedObjects;
        

        private Geometry m_SelectedGeometry;
        public Geometry SelectedGeometry
        {
            get { return m_SelectedGeometry; }
            set { m_SelectedGeometry = value; }
        }

        private string m_SelectedGeometryName;
        public string SelectedGeometryName
        {
            get { return m_SelectedGeometryName; }
            set { m_SelectedGeometryName = value; }
        }

        private bool m_IsBrowsable;
        public bool IsBrowsable
        {
            get { return m_IsBrowsable; }
            set { m_IsBrowsable = value; }
        }

        private string m_SelectedFieldName = string.Empty;

        public ShapeFileBrowser()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears the previous geometry, reads all shapes, and looks for the .dbf with the same
        /// path and base name, so roads.shp pairs with roads.dbf. Both paths select the whole
        /// collection, mark the dialog not browsable and return true. The name, for example
        /// "roads", is set only when the .dbf exists.
        /// </summary>
        public bool Populate(string a_ShapeFullFileName)
        {
            m_SelectedGeometry = null;

            ShapefileReader l_ShapeFileReader = new ShapefileReader(a_ShapeFullFileName, new GeometryFactory());
            // The as-cast yields null if ReadAll returns something other than a
            // GeometryCollection.
            m_GeometryCollection = l_ShapeFileReader.ReadAll() as GeometryCollection;

            m_DataBaseFullFileName = System.IO.Path.ChangeExtension(a_ShapeFullFileName, ".dbf");

            if (!FileHelper.IsExisting(m_DataBaseFullFileName))
            {
                m_SelectedGeometry = m_GeometryCollection;
                m_IsBrowsable = false;
                return true;
            }


            m_SelectedGeometryName = System.IO.Path.GetFileNameWithoutExtension(a_ShapeFullFileName);
            m_SelectedGeometry = m_GeometryCollection;
            m_IsBrowsable = false;

            return true;
        }

        /// <summary>
        /// Returns without change for an empty field name or a header with no fields. The field's
        /// column index is found by exact, case-sensitive name match and stays -1 when no field
        /// matches.
        /// </summary>
        private void PopulateTreeList(string l_SelectedFieldName)
        {
            if (string.IsNullOrEmpty(l_SelectedFieldName))
            {
                return;
            }

            if (m_DbaseFileHeader.Fields != null && m_DbaseFileHeader.Fields.Length == 0)
            {
                return;
            }

            int l_SelectedFieldNameFieldIndex = -1;

            int l_Index = 0;
            foreach (DbaseFieldDescriptor l_DbaseFieldDescriptor in m_DbaseFileHeader.Fields)
            {
                if (l_DbaseFieldDescriptor.Name == l_SelectedFieldName)
                {
                    l_SelectedFieldNameFieldIndex = l_Index;
                    break;
                }

                l_Index++;
            }

            m_ShapeFileNamedObjects = new Dictionary<string, ShapeFileNamedObject>();
          
            Geometry l_Geometry = null;
           
            string l_Name = null;
           
            // Iterate through records
            int l_FeatureIndex = 0;
            // l_FeatureIndex advances for every record, including null and skipped ones, so record
            // k always pairs with geometry k.
            foreach (System.Collections.ArrayList l_ArrayList in m_DBaseFileReader)
            {
                // Get attributes
                  if (l_ArrayList != null)
                {
                    l_Name = l_ArrayList[l_SelectedFieldNameFieldIndex] as string;
                    l_Geometry = m_GeometryCollection.GetGeometryN(l_FeatureIndex);
            
                    // Records whose value is not a non-empty string, or that have no geometry, add
                    // no row.
                    if (string.IsNullOrEmpty(l_Name) || l_Geometry == null)
                    {
                        l_FeatureIndex++;
                        continue;
                    }
                    
                    // Duplicate values merge. Three records valued "A" give a single "A" row
                    // holding three geometries.
                    if (m_ShapeFileNamedObjects.ContainsKey(l_Name))
                    {
                        ShapeFileNamedObject l_ShapeFileNamedObject = m_ShapeFileNamedObjects[l_Name];
                        l_ShapeFileNamedObject.AddGeometry(l_Geometry);
                    }
                    else
                    {
                        m_ShapeFileNamedObjects.Add(l_Name, new ShapeFileNamedObject(l_Name,l_Geometry));
                    }
                    
                }

                l_FeatureIndex++;
            }

            List<ShapeFileNamedObject> l_ShapeFileNamedObjectList = new List<ShapeFileNamedObject>(m_ShapeFileNamedObjects.Values.Count);
            foreach (ShapeFileNamedObject l_ShapeFileNamedObj in m_ShapeFileNamedObjects.Values)
            {
                l_ShapeFileNamedObjectList.Add(l_ShapeFileNamedObj);
            }

            m_TreeList.BeginUpdate();
            // The batched update rebinds the tree to the grouped objects; the Name column shows
            // each object's Name.
            m_TreeList.DataSource = l_ShapeFileNamedObjectList;
            m_TreeList.EndUpdate();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // validate to collect information           
            // close up the form
            PrepareResult();
            // Setting DialogResult on a modal form closes it, so the result must be prepared
            // first.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // do not need to validate.
            // close up the form
            DialogResult = DialogResult.Cancel;
        }

        private void OnSelectedFieldChanged(object sender, EventArgs e)
        {
            string l_FieldName = m_FieldsPullDownBox.EditValue as string;
            // Rebuilds the list only for a non-empty field name that differs from
            // m_SelectedFieldName.
            if (!string.IsNullOrEmpty(l_FieldName) && m_SelectedFieldName != l_FieldName)
            {
                PopulateTreeList(l_FieldName);
            }
        }

        /// <summary>
        /// Looks up each selected row by its column-0 text. Selecting "A" (two geometries) and then
        /// "B" (one) gives three geometries, the result (g1 ∪ g2) ∪ g3 and the name "A,B". An empty
        /// selection sets both results to null.
        /// </summary>
        private void PrepareResult()
        {
            string l_SelectedObject;
            ShapeFileNamedObject l_ShapeFileNamedObject;
            List<Geometry> l_SelectedGeometryList = new List<Geometry>(100);

            StringBuilder l_SelectedGeometryName = new StringBuilder(512);

            foreach (TreeListNode l_TreeListNode in m_TreeList.Selection)
            {
                l_SelectedObject = l_TreeListNode.GetValue(0) as string;
                if (m_ShapeFileNamedObjects.TryGetValue(l_SelectedObject, out l_ShapeFileNamedObject))
                {
                    l_SelectedGeometryList.AddRange(l_ShapeFileNamedObject.GeometryCollection);

                    if (l_SelectedGeometryName.Length > 0)
                    {
                        l_SelectedGeometryName.Append(",");
                    }
                    l_SelectedGeometryName.Append(l_ShapeFileNamedObject.Name);
                }
            }

            if (l_SelectedGeometryList.Count == 0)
            {
                m_SelectedGeometry = null;
                m_SelectedGeometryName = null;
                return;
            }

            Geometry l_ResultGeometry = null;
            foreach (Geometry l_Geometry in l_SelectedGeometryList)
            {
                // A single selected geometry is returned as-is, with no union performed.
                if (l_ResultGeometry == null)
                {
                    l_ResultGeometry = l_Geometry;
                }
                else
                {
                    l_ResultGeometry = l_ResultGeometry.Union(l_Geometry);
                }
            }

            m_SelectedGeometry = l_ResultGeometry;
            m_SelectedGeometryName = l_SelectedGeometryName.ToString();
        }

        private void ShapeFileBrowser_VisibleChanged(object sender, EventArgs e)
        {
            // The list is rebuilt only when a name field has been set.
            if (!string.IsNullOrEmpty(m_NameFieldName))
            {
                PopulateTreeList(m_NameFieldName);
            }
        }
    }
}
