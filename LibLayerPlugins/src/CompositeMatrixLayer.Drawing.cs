using System;
using System.Drawing;
using LibCore;
using LibPointCollections.Geo;

namespace LibLayerPlugins
{
	public partial class CompositeMatrixLayer
	{
		/// <summary>
		/// Shows the matrix once one is available (a finished calculation or an overlapping copy
		/// of the last one); until then the view is filled with the blank colour. A redraw asked
		/// of the layer (e.g. after the radios' matrices were calculated) calculates the composite
		/// again, except the one that shows a calculation just finished.
		/// </summary>
		public override void Draw(Graphics a_Graphics)
		{
			if (!Visible)
			{
				return;
			}
			if (m_Redraw)
			{
				if (!m_MatrixCalculated)
				{
					m_VisiblaeAreaMatrixAvailable = false;
				}
				m_MatrixCalculated = false;
			}
			m_Redraw = false;
			if (!m_VisiblaeAreaMatrixAvailable && !PrepareVisibleAreaMatrix())
			{
				FillWithBlankColor(a_Graphics);
				return;
			}
			DrawMatrix(a_Graphics, m_VisibleAreaMatrix, m_ColorScale);
		}

		/// <summary>
		/// Cancels the calculation still running and starts one on the thread pool that fills
		/// a_MatrixToFill through the data source; the result comes back in OnTaskCompletedEvent
		/// under the "CompositeMatrix" parameter.
		/// </summary>
		private void StartCompoisteMatrixCalculations(GeoMatrixF a_MatrixToFill)
		{
			if (m_TaskItem != null && !m_TaskItem.IsDone)
			{
				m_TaskItem.Cancel();
			}

			m_TaskItem = new TaskItem(Name, Name + " " + m_TaskItemCounter++, null, 0, WorkItemPriority.Normal, true,
				new TaskItemDelegate(m_CompositeMatrixDataSource.CalculateCompositeMatrix), this, null);
			m_TaskItem.Parameters.SetData("CompositeMatrix", a_MatrixToFill);
			m_TaskItem.TaskProgressEvent += new TaskItemEventHandler(OnTaskProgressEvent);
			// Marks the result before OnTaskCompletedEvent asks for the redraw that shows it.
			m_TaskItem.TaskCompletedEvent += new TaskItemEventHandler(OnCompositeMatrixCalculated);
			m_TaskItem.TaskCompletedEvent += new TaskItemEventHandler(OnTaskCompletedEvent);
			m_TaskItem.TaskCancelledEvent += new TaskItemEventHandler(OnTaskCancelledEvent);
			m_TaskItem.ExecuteTaskItem();
		}

		private void OnCompositeMatrixCalculated(TaskItem a_TaskItemSender, EventArgs a_EventArgs)
		{
			m_MatrixCalculated = true;
		}

		private volatile bool m_MatrixCalculated;
	}
}
