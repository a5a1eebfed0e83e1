/*
 * Fills a DevExpress vertical grid from a collection of named data holders. Between BeginInit and
 * EndInit, it adds an expanded top category with one nested category. Each holder whose object is
 * not a dictionary gets an editor row under that nested category, which takes its caption, custom
 * format string and value from the holder.
 */
using System;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using LibCore.Data;
using System.Collections.Generic;

namespace LibControls.Helpers
{
  public class VerticalGridHelper
  {
    #region Static Methods
    public static void IntroduceCollection( Collection a_Collection, DevExpress.XtraVerticalGrid.VGridControl a_GridControl )
    {
      // Paired with EndInit at the end, so all rows are added as one batch.
      a_GridControl.BeginInit();
      
      CollectionDataHolder[] l_DataHolders= new CollectionDataHolder[a_Collection.Count];
      int l_Index = 0;
      
      foreach (KeyValuePair<string,CollectionDataHolder> kvp in a_Collection)
      {
        l_DataHolders[l_Index] = kvp.Value;
        l_Index++;
      }
      
      DevExpress.XtraVerticalGrid.Rows.CategoryRow obj = new DevExpress.XtraVerticalGrid.Rows.CategoryRow( "Category" );
      obj.Expanded = true;
      a_GridControl.Rows.Add( obj );
      DevExpress.XtraVerticalGrid.Rows.CategoryRow obj2 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow( "Category2" );
      // Editor rows go under this nested category, so they appear two levels deep.
      obj.ChildRows.Add( obj2 );


      CollectionDataHolder l_Holder;
      DevExpress.Utils.FormatType l_FormatType;
      DevExpress.XtraVerticalGrid.Rows.EditorRow obj3;
      String l_NameToUse;

      foreach (KeyValuePair<string, CollectionDataHolder> kvp in a_Collection)
      {
        l_Holder = kvp.Value;
        
        l_FormatType = DevExpress.Utils.FormatType.None;

         if (l_Holder.Object is Dictionary<string, CollectionDataHolder>)
        {
          new DevExpress.XtraVerticalGrid.Rows.CategoryRow(l_Holder.Name);
        }
        else
        {

          // The editor row is added once, under the second category.
          obj3 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
          obj2.ChildRows.Add( obj3 );

          // A null or empty holder name falls back to the collection key; key "Width" with Name ""
          // gives caption "Width".
          l_NameToUse = l_Holder.Name;
          if (string.IsNullOrEmpty(l_NameToUse))
            l_NameToUse = kvp.Key;

          obj3.Properties.Caption = l_NameToUse;
          // The Custom format type makes the grid apply the holder's FormatString to the shown
          // value.
          obj3.Properties.Format.FormatType = DevExpress.Utils.FormatType.Custom;
          obj3.Properties.Format.FormatString = l_Holder.GetProperty_String( "FormatString" );
          obj3.Properties.Value = l_Holder.Object;
        }
      }

      a_GridControl.EndInit();
    }
    #endregion
  }

}
