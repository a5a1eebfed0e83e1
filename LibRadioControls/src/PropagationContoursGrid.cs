/*
 * Shows contour descriptors from the grid's data source and keeps an optional
 * ContourDescriptorEditor pointed at the focused row. Focus and selection events both map the
 * focused row to an item of a List<IContourDescriptor> and pass it to the editor, or clear the
 * editor when no item can be found. Color cells never open their own drop-down. Instead, a
 * mouse-down records where in the grid the click landed, and the following button click uses that
 * hit to open a modal color dialog. Cell edits and dialog results both refresh the grid and the
 * editor.
 */
using System;
using System.Collections.Generic;
using LibPropagation;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using System.ComponentModel;
using LibControls;
using LibControls.Editors;
using DevExpress.Utils;
using DevExpress.Data;

namespace LibRadioControls
{
	public partial class PropagationContoursGrid : UserControl
	{
		/// <summary>
		/// Optional; while it is null, focus changes and edits are not passed to any editor.
		/// </summary>
		public ContourDescriptorEditor
			ContourDescriptorEditor
		{
			get
			{
				return m_ContourDescriptorEditor;
			}
			set
			{
				m_ContourDescriptorEditor = value;
			}
		}

		private ContourDescriptorEditor
			m_ContourDescriptorEditor;

		private GridHitInfo
			m_HitInfo;


		public GridControl
			GridControl
		{
			get
			{
				return m_GridControl;
			}
		}


		/// <summary>
		/// Yields null if the grid's main view is not a GridView.
		/// </summary>
		public GridView
			GridView
		{
			get
			{
				return m_GridControl.MainView as GridView;
			}
		}


		public PropagationContoursGrid()
		{
			// Must run first, because PopulatePullDownList fills the combo box that
			// InitializeComponent creates.
			InitializeComponent();
			PopulatePullDownList();
		}


        private void
            PopulatePullDownList()
		{
			double[] stdVariabilities = TimeVariabilityPullDownList.StandardTimeVariabilities;

			// The items are added as double values, so the combo box offers those numbers
			// directly.
			m_TimeVariabilityPullDownList.Properties.Items.AddRange(stdVariabilities);
		}


		private void m_MainGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			var gridView = (sender as GridView);

			if (gridView != null)
			{
				// Negative handles, such as group rows, have no list item behind them.
				if (gridView.FocusedRowHandle >= 0)
				{
					// Any data source that is not exactly a List<IContourDescriptor> leads to the
					// editor being cleared.
					var dataSource = m_GridControl.DataSource as List<IContourDescriptor>;

					if (dataSource != null)
					{
						// Row handles differ from list positions once the view is sorted, so the
						// handle is mapped back to the source index.
						int sourceRow = gridView.GetDataSourceRowIndex(gridView.FocusedRowHandle);

						if (sourceRow >= 0 && sourceRow < dataSource.Count)
						{
							var contour = dataSource[sourceRow];

							if (contour != null)
							{
								SetActiveObject(contour);
								return;
							}
						}
					}
				}
			}
			// Reached whenever any check above fails, so the editor never keeps a contour that is
			// no longer focused.
			ClearActiveObject();
		}

		private void SetActiveObject(IContourDescriptor a_ActiveObject)
		{
			if (m_ContourDescriptorEditor != null)
			{
				m_ContourDescriptorEditor.EditObject = a_ActiveObject;
			}
		}


		private void ClearActiveObject()
		{
			if (m_ContourDescriptorEditor != null)
			{
				m_ContourDescriptorEditor.EditObject = null;
			}
		}


		private void m_MainGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			var gridView = (sender as GridView);

			if (gridView != null)
			{
				if (gridView.FocusedRowHandle >= 0)
				{
					var dataSource = m_GridControl.DataSource as List<IContourDescriptor>;

					if (dataSource != null)
					{
						int sourceRow = gridView.GetDataSourceRowIndex(gridView.FocusedRowHandle);

						if (sourceRow >= 0 && sourceRow < dataSource.Count)
						{
							var contour = dataSource[sourceRow];

							if (contour != null)
							{
								SetActiveObject(contour);
								return;
							}
						}
					}
				}
			}
			ClearActiveObject();
	
		}


		private void m_RepositoryItemColorEdit_QueryPopUp(object sender, CancelEventArgs e)
		{
			// Suppresses the built-in color drop-down so that only the modal dialog opened on a
			// button click is used.
			e.Cancel = true;
		}

		private void m_RepositoryItemColorEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			var gridView = m_MainGridView;

			if (gridView == null)
			{
				return;
			}
			// Depends on the hit recorded by the preceding mouse-down; clicks outside a row cell
			// are ignored.
			if (m_HitInfo == null || m_HitInfo.InRowCell == false)
			{
				return;
			}
			int sourceRow = gridView.GetDataSourceRowIndex(m_HitInfo.RowHandle);

			if (sourceRow >= 0)
			{
				var dataSource = m_GridControl.DataSource as List<IContourDescriptor>;

				if (dataSource != null)
				{
					var contour = dataSource[sourceRow];

					if (contour != null)
					{
						// Places the dialog 8 pixels below the click point, converted to screen
						// coordinates.
						Point dialogScreenPoint = m_GridControl.PointToScreen(new Point(m_HitInfo.HitPoint.X, m_HitInfo.HitPoint.Y + 8));

						Color editColor = Color.White;
						string prompt = null;

						if (m_HitInfo.Column == m_InnerColorColumn)
						{
							editColor = contour.InnerColor;
							prompt = "Select Color for the Contour Inner Line";
						}
                        else if (m_HitInfo.Column == m_OuterColorColumn)
						{
							editColor = contour.OuterColor;
							prompt = "Select Color for the Contour Outer Line";
						}
						// A null prompt means the hit column is neither color column, so no dialog
						// opens.
						if (prompt == null)
						{
							return;
						}
						UIModalEditorDialog dlg = UIModalEditorDialog.EditObject(
							typeof(LibControls.ColorSelector.ColorSelectorControl).FullName,
							prompt,
							true,
							editColor,
							dialogScreenPoint);

						if (dlg != null)
						{
							var dlgResult = dlg.ShowDialog();

							if (dlgResult == DialogResult.OK)
							{
								var dialogColor = (Color)dlg.EditedObject;

								// The same hit column decides which of the two colors receives the
								// result.
								if (m_HitInfo.Column == m_InnerColorColumn)
								{
									contour.InnerColor = dialogColor;
								}
								else if (m_HitInfo.Column == m_OuterColorColumn)
								{
									contour.OuterColor = dialogColor;
								}
								UpdateGridAndPropertyEditor();
							}
						}
					}
				}
			}
		}


		private void m_RepositoryItemColorEdit_MouseDown(object sender, MouseEventArgs e)
		{
			// Cleared first so that a hit from an earlier click cannot be reused.
			m_HitInfo = null;
			var gridView = m_MainGridView;

			if (gridView == null)
			{
				return;
			}
			var fromWhere = sender as ColorEdit;

			if (fromWhere != null)
			{
				// The click arrives in the editor's own coordinates; going through screen
				// coordinates turns it into grid client coordinates for CalcHitInfo.
				Point pt = m_GridControl.PointToClient(fromWhere.PointToScreen(new Point(e.X, e.Y)));
				m_HitInfo = gridView.CalcHitInfo(pt);
			}
		}


		private void UpdateGridAndPropertyEditor()
		{
			// The contour was changed directly rather than through the grid, so the grid has to
			// re-read its data source.
			m_GridControl.RefreshDataSource();
			if (m_ContourDescriptorEditor != null)
			{
				m_ContourDescriptorEditor.UpdateEditObjectControl();
			}
		}


		private void m_MainGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			UpdateGridAndPropertyEditor();
		}
	}
}
