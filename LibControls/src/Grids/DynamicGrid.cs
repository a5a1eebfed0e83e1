/*
 * Shows a large two-dimensional decimal or float matrix in a DevExpress grid by building only the
 * cells that fit on screen. A window of unbound columns is created from the horizontal scroll
 * value. A list of row numbers sized to the visible height is bound as the rows, and
 * m_VerticalPosition shifts those numbers into the matrix. Cell values, edits and captions pass
 * through the GetData, SetData, GetColumnCaption and GetRowCaption callbacks. Setting DataSource
 * sizes the scroll bars, and while DataAvailable is true, Refresh, resizing, scrolling and edge
 * arrow keys rebuild the window through InitializeControl.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LibControls.Grids
{
	public class DynamicGrid: UserControl
	{
		private IContainer components = null;
		private DevExpress.XtraGrid.GridControl dynamicGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView mainGridView;
		private DevExpress.XtraEditors.VScrollBar vScroll;
		private DevExpress.XtraEditors.HScrollBar hScroll;

		/// <summary>
		/// Each accessor is Synchronized, so add and remove lock on this control instance.
		/// </summary>
		public event GetDataDelegate GetData
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.m_getData += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.m_getData -= value;
			}
		}

		public event SetDataDelegate SetData
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.m_setData += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.m_setData -= value;
			}
		}

		public event GetColumnCaptionDelegate GetColumnCaption
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.m_getColumnCaption += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.m_getColumnCaption -= value;
			}
		}

		public event GetRowCaptionDelegate GetRowCaption
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.m_getRowCaption += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.m_getRowCaption -= value;
			}
		}

		/// <summary>
		/// Accepts only decimal[,] or float[,]. Any other value, null included, throws before
		/// m_dataSource changes.
		/// </summary>
		public object DataSource
		{
			get
			{
				return this.m_dataSource;
			}
			set
			{
				if (value is decimal[,])
				{
					this.m_DecimalMatrix = (value as decimal[,]);
				}
				else
				{
					if (!(value is float[,]))
					{
						throw new Exception("value is not a value.");
					}
					this.m_FloatMatrix = (value as float[,]);
				}
				this.m_dataSource = value;
				this.SetScrollBars();
			}
		}

		public bool GoToCenter
		{
			get
			{
				return this._GoToCenter;
			}
			set
			{
				this._GoToCenter = value;
			}
		}

		/// <summary>
		/// InitializeControl returns without building anything while this is false.
		/// </summary>
		public bool DataAvailable
		{
			get
			{
				return this.m_dataAvailable;
			}
			set
			{
				this.m_dataAvailable = value;
			}
		}
		public int ColumnSize
		{
			get { return m_columnSize; }
			set { m_columnSize = value; }
		}
		private int m_columnSize = 80;

		public int RowHeight
		{
			get { return m_rowHeight; }
			set { m_rowHeight = value; }
		}

		private int m_rowHeight = 21;

		private GridView m_GridView;
		private decimal[,] m_DecimalMatrix;
		private float[,] m_FloatMatrix;

		private GetDataDelegate m_getData;
		private SetDataDelegate m_setData;
		private GetColumnCaptionDelegate m_getColumnCaption;
		private GetRowCaptionDelegate m_getRowCaption;
		private object m_dataSource;
		private bool _GoToCenter;
		private bool m_dataAvailable;
		/// <summary>
		/// Matrix row index shown in the first grid row. It is added to each list row index when
		/// values are fetched and row captions are drawn.
		/// </summary>
		private int m_VerticalPosition;

		public DynamicGrid()
		{
			this.InitializeComponent();

			m_GridView = this.dynamicGridControl.MainView as GridView;
		}


		public virtual void Refresh()
		{
			this.SetScrollBars();
			this.InitializeControl();
		}

		/// <summary>
		/// Rebuilds the visible window. Example: a 269x226 grid with 80-pixel columns and 21-pixel
		/// rows gives nb_col = 269/80 - 1 = 2 and nb_row = 226/21 - 1 = 9, and nb_col + 1 = 3
		/// columns are then built.
		/// </summary>
		private void InitializeControl()
		{
			if (!m_dataAvailable)
			{
				return;
			}

			this.dynamicGridControl.BeginInit();

			this.m_GridView.IndicatorWidth = m_columnSize;

			Size size = dynamicGridControl.Size;
			int nb_col = size.Width / m_columnSize - 1;
			int nb_row = size.Height / m_rowHeight - 1;

			// When the grid is too small for one row or column, EndInit still runs to balance
			// BeginInit.
			if (nb_row < 1 || nb_col < 1)
			{
				this.dynamicGridControl.EndInit();
				return;
			}

			this.m_GridView.Columns.Clear();

			// The rows are just the integers 0 to nb_row-1. Values come from unbound columns, so
			// this list only sets the row count.
			List<int> listRow = new List<int>(nb_row);
			for (int i = 0; i < nb_row; i++)
			{
				listRow.Add(i);
			}

			//Check last empty row.
			if (nb_row + m_VerticalPosition > vScroll.Maximum)
			{
				// Makes the window end on the last matrix row: with vScroll.Maximum 49, nb_row 9
				// and position 45, the position becomes 41 and rows 41 to 49 are shown.
				m_VerticalPosition = (vScroll.Maximum - nb_row) + 1;
			}

			this.dynamicGridControl.DataSource = listRow;
			this.dynamicGridControl.RefreshDataSource();

			// Setting the scroll values fires their ValueChanged handlers. They skip rebuilding
			// while _GoToCenter is still true, and the vertical one still updates
			// m_VerticalPosition, so the flag is cleared only afterwards.
			if (this._GoToCenter)
			{
				hScroll.Value = hScroll.Maximum / 2 - nb_col / 2;
				vScroll.Value = vScroll.Maximum / 2 - nb_row / 2;
				_GoToCenter = false;
			}

			m_GridView.RowHeight = RowHeight;

			// Clamps the first column so the window ends at the last matrix column: with
			// hScroll.Maximum 99, nb_col 2 and value 98, num2 is 97 and columns 97, 98 and 99 are
			// built.
			int num2 = (hScroll.Value > (hScroll.Maximum - nb_col)) ? (hScroll.Maximum - nb_col) : hScroll.Value;
			for (int j = num2; j < nb_col + num2 + 1; j++)
			{
				GridColumn column = this.m_GridView.Columns.AddField(j.ToString());
				// Caption indices are one-based. The handler is called without a null check, so a
				// GetColumnCaption subscriber is required.
				column.Caption = this.m_getColumnCaption(j + 1);
				column.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
				column.FieldName = "Field " + j.ToString();
				column.VisibleIndex = this.m_GridView.Columns.Count - 1;
				// Tag carries the matrix column index that mainGridView_CustomUnboundColumnData
				// reads back.
				column.Tag = j;
				column.Width = this.m_columnSize;

				column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			}

			AppearanceObject appearance = this.dynamicGridControl.DefaultView.Appearance.GetAppearance("HeaderPanel");
			if (appearance != null)
			{
				appearance.TextOptions.HAlignment = HorzAlignment.Center;
			}

			this.dynamicGridControl.EndInit();
		}

		/// <summary>
		/// Shrinks the grid to leave room for the docked scroll bars, then rebuilds for the new
		/// visible counts.
		/// </summary>
		private void DynamicGrid_Resize(object sender, EventArgs e)
		{
			//Resize control
			this.dynamicGridControl.Size = new Size(this.Size.Width - this.vScroll.Width, this.Height - this.hScroll.Height);

			this.InitializeControl();
		}

		/// <summary>
		/// Dimension 0 maps to columns and dimension 1 to rows: a [100, 50] matrix gives hScroll 0
		/// to 99 and vScroll 0 to 49. The float matrix is used when both fields are set.
		/// </summary>
		private void SetScrollBars()
		{
			Array matrix = null;
			if (m_FloatMatrix != null)
			{
				matrix = m_FloatMatrix;
			}
			else
			{
				matrix = m_DecimalMatrix;
			}

			this.hScroll.Minimum = 0;
			this.hScroll.Maximum = matrix.GetUpperBound(0);
			this.vScroll.Minimum = 0;
			this.vScroll.Maximum = matrix.GetUpperBound(1);
		}

		private void hScroll_ValueChanged(object sender, EventArgs e)
		{
			// While centring, the running InitializeControl builds the columns for the new value.
			if (!this._GoToCenter)
			{
				this.InitializeControl();
			}
		}

		private void vScroll_ValueChanged(object sender, EventArgs e)
		{
			// Uses the same visible-row count as InitializeControl, so the position is clamped
			// before the rebuild.
			int nb_row = dynamicGridControl.Size.Height / m_rowHeight - 1;

			// Predict right value in some case when row are filte exactly.
			if (vScroll.Value > (vScroll.Maximum - nb_row))
			{
				m_VerticalPosition = (vScroll.Maximum - nb_row) + 1;
			}
			else
			{
				m_VerticalPosition = vScroll.Value;
			}

			if (!this._GoToCenter)
			{
				this.InitializeControl();
			}
		}

		/// <summary>
		/// Here row holds the matrix column index from the column Tag and cl holds the matrix row,
		/// which matches the (column, row) order of the delegates. Reads go to GetData and edits go
		/// to SetData.
		/// </summary>
		private void mainGridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
		{
			//Value
			int row = (e.Column.Tag as Nullable<int>).Value;
			int cl = e.ListSourceRowIndex + m_VerticalPosition;
			if (e.IsGetData && this.m_getData != null)
			{
				e.Value = this.m_getData(row, cl);
			}
			else
			{
				if (e.IsSetData && this.m_setData != null)
				{
					this.m_setData(row, cl, e.Value);
				}
			}
		}

		/// <summary>
		/// Turns an arrow key pressed at an edge of the window into one step of the matching scroll
		/// bar. The scroll change rebuilds the columns, so focus is restored by column index.
		/// CloseEditor runs first so the pending edit closes against the old cell.
		/// </summary>
		private void dynamicGridControl_ProcessGridKey(object sender, KeyEventArgs e)
		{
			int currentRowIndex = m_GridView.FocusedRowHandle;
			if (currentRowIndex == m_GridView.RowCount - 1 && e.KeyCode == Keys.Down)
			{
				m_GridView.CloseEditor();
				int currentColumnIndex = m_GridView.FocusedColumn.AbsoluteIndex;
				e.Handled = true;
				// Math.Min keeps the value in range. At the last matrix row nothing moves, but the
				// key is still consumed.
				this.vScroll.Value = Math.Min(this.vScroll.Value + 1, this.vScroll.Maximum);
				m_GridView.FocusedRowHandle = m_GridView.RowCount - 1;
				m_GridView.FocusedColumn = m_GridView.Columns[currentColumnIndex];
			}
			else
			{
				if (currentRowIndex == 0 && e.KeyCode == Keys.Up)
				{
					m_GridView.CloseEditor();
					int currentColumnIndex = m_GridView.FocusedColumn.AbsoluteIndex;
					e.Handled = true;
					this.vScroll.Value = Math.Max(this.vScroll.Value - 1, this.vScroll.Minimum);
					m_GridView.FocusedRowHandle = 0;
					m_GridView.FocusedColumn = m_GridView.Columns[currentColumnIndex];
				}
				else
				{
					// Right arrow on the last built column scrolls by one column and refocuses the
					// last column, which then shows the next matrix column unless the window is
					// already at the end.
					if (e.KeyCode == Keys.Right && m_GridView.FocusedColumn.AbsoluteIndex == m_GridView.Columns.Count - 1)
					{
						m_GridView.CloseEditor();
						e.Handled = true;
						this.hScroll.Value = Math.Min(this.hScroll.Value + 1, this.hScroll.Maximum);
						m_GridView.FocusedRowHandle = currentRowIndex;
						m_GridView.FocusedColumn = m_GridView.Columns[m_GridView.Columns.Count - 1];
					}
					else
					{
						if (e.KeyCode == Keys.Left && m_GridView.FocusedColumn.AbsoluteIndex == 0)
						{
							m_GridView.CloseEditor();
							e.Handled = true;
							this.hScroll.Value = Math.Max(this.hScroll.Value - 1, this.hScroll.Minimum);
							m_GridView.FocusedRowHandle = currentRowIndex;
							m_GridView.FocusedColumn = m_GridView.Columns[0];
						}
					}
				}
			}
		}

		private void mainGridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
		{
			DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
			if (e.Info.IsRowIndicator)
			{
				// Row captions are one-based matrix rows: grid row 0 with m_VerticalPosition 41
				// asks GetRowCaption for 42.
				int num = e.RowHandle + m_VerticalPosition + 1;

				e.Info.DisplayText = this.m_getRowCaption(num);
				if (!this.indicatorIcon)
				{
					e.Info.ImageIndex = -1;
				}
			}
		}

		private bool indicatorIcon;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Docks the scroll bars right and bottom, hides the grid's own scroll bars, blocks column
		/// moving and resizing, and attaches every event handler used above.
		/// </summary>
		private void InitializeComponent()
		{
			this.dynamicGridControl = new DevExpress.XtraGrid.GridControl();
			this.mainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.vScroll = new DevExpress.XtraEditors.VScrollBar();
			this.hScroll = new DevExpress.XtraEditors.HScrollBar();
			((System.ComponentModel.ISupportInitialize)(this.dynamicGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// dynamicGridControl
			// 
			this.dynamicGridControl.EmbeddedNavigator.Name = "";
			this.dynamicGridControl.Location = new System.Drawing.Point(0, 0);
			this.dynamicGridControl.MainView = this.mainGridView;
			this.dynamicGridControl.Name = "dynamicGridControl";
			this.dynamicGridControl.Size = new System.Drawing.Size(269, 226);
			this.dynamicGridControl.TabIndex = 2;
			this.dynamicGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainGridView});
			this.dynamicGridControl.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.dynamicGridControl_ProcessGridKey);
			// 
			// mainGridView
			// 
			this.mainGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 6.25F);
			this.mainGridView.Appearance.HeaderPanel.Options.UseFont = true;
			this.mainGridView.GridControl = this.dynamicGridControl;
			this.mainGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
			this.mainGridView.IndicatorWidth = 40;
			this.mainGridView.Name = "mainGridView";
			this.mainGridView.OptionsCustomization.AllowColumnMoving = false;
			this.mainGridView.OptionsCustomization.AllowColumnResizing = false;
			this.mainGridView.OptionsMenu.EnableColumnMenu = false;
			this.mainGridView.OptionsNavigation.EnterMoveNextColumn = true;
			this.mainGridView.OptionsView.ShowGroupPanel = false;
			this.mainGridView.OptionsView.ShowPreviewLines = false;
			this.mainGridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
			this.mainGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.mainGridView_CustomUnboundColumnData);
			this.mainGridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.mainGridView_CustomDrawRowIndicator);
			// 
			// vScroll
			// 
			this.vScroll.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScroll.Location = new System.Drawing.Point(269, 0);
			this.vScroll.Name = "vScroll";
			this.vScroll.Size = new System.Drawing.Size(17, 243);
			this.vScroll.TabIndex = 3;
			this.vScroll.ValueChanged += new System.EventHandler(this.vScroll_ValueChanged);
			// 
			// hScroll
			// 
			this.hScroll.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hScroll.Location = new System.Drawing.Point(0, 226);
			this.hScroll.Name = "hScroll";
			this.hScroll.Size = new System.Drawing.Size(269, 17);
			this.hScroll.TabIndex = 4;
			this.hScroll.ValueChanged += new System.EventHandler(this.hScroll_ValueChanged);
			// 
			// DynamicGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.hScroll);
			this.Controls.Add(this.vScroll);
			this.Controls.Add(this.dynamicGridControl);
			this.Name = "DynamicGrid";
			this.Size = new System.Drawing.Size(286, 243);
			this.Resize += new System.EventHandler(this.DynamicGrid_Resize);
			((System.ComponentModel.ISupportInitialize)(this.dynamicGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainGridView)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Data delegates take matrix indices in (column, row) order. Caption delegates receive
		/// one-based indices.
		/// </summary>
		public delegate object GetDataDelegate(int column, int row);
		public delegate void SetDataDelegate(int column, int row, object value);
		public delegate string GetColumnCaptionDelegate(int column);
		public delegate string GetRowCaptionDelegate(int row);
	}
}
