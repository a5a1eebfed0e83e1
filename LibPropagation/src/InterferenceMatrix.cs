/*
 * Computes and describes an interference grid built from one receiving propagation matrix and a
 * list of interfering ones. CalculateMatrix hands both inputs to the IInterferenceSettings object,
 * stores the returned grid with this object as its Parent, and derives PercentInterference from
 * its cells. ICalculate.Calculate runs the same method as a task through ReusableTaskGroups.
 * GetAdditionalDataAtPosition reads the result and the source matrices at one point and writes
 * field-strength, ENBW, C/I and ACPR text into nested collections. The settings must be set before
 * calculating, and point details need a calculated grid and a non-null interferor list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using LibCore;
using LibCore.Data;
using LibCore.Interfaces;
using LibCore.Units;
using LibPointCollections.Geo;

namespace LibPropagation
{
    [Serializable]
    [TypeConverter(typeof(PropertyGridSorter))]
    public class InterferenceMatrix : ICalculate, IHasGeoMatrixF, ISerializable
    {
        public const string c_InterferenceMatrix = "Interference Matrix";
        public const int c_ClassVersion = 1;

        private string m_Name;
        private bool m_Enabled = true;
        private IInterferenceSettings m_InterferenceSettings;
        /// <summary>
        /// Marked NonSerialized, but GetObjectData writes it explicitly under "m_Matrix", so the
        /// grid is still included when serialized through ISerializable.
        /// </summary>
        [NonSerialized]
        private GeoMatrixF m_Matrix;
        /// <summary>
        /// NaN means no percentage is available. It is the starting value, and
        /// CalculatePercentInterference sets it again when a grid has no finite cell.
        /// </summary>
        private Percent m_PercentInterference = (Percent)double.NaN;
        private PropagationMatrix m_PropagationMatrixReceivingIx;
        private List<PropagationMatrix> m_PropagationMatricesCausingIx;

        [NonSerialized]
        public static object m_InterferenceCalculatorLock = new object();

        /// <summary>
        /// A read-only blank row whose display name is a dash line, ordered first in the category
        /// by PropertyGridOrder. It always returns an empty string and carries no data.
        /// </summary>
        [Category("Interference Matrix")]
        [DisplayName("———————————")]
        [PropertyGridOrder(0)]
        [ReadOnly(true)]
        [Browsable(true)]
        public string EmptyRowBefore_InterferenceSettings
        {
            get { return string.Empty; }
        }

        [Description("Interference Settings")]
        [Browsable(true)]
        [Category("Interference Matrix")]
        [DisplayName("Interference Settings")]
        [PropertyGridOrder(1)]
        public IInterferenceSettings InterferenceSettings
        {
            get { return m_InterferenceSettings; }
            set { m_InterferenceSettings = value; }
        }

        /// <summary>
        /// A second blank row of the same kind, placed between the settings and the matrix entries.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(true)]
        [Category("Interference Matrix")]
        [DisplayName("———————————")]
        [PropertyGridOrder(2)]
        public string EmptyRowAfter_InterferenceMatrixSettings
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Assigning here does not set Parent or recompute PercentInterference; CalculateMatrix
        /// does both after storing a new grid.
        /// </summary>
        [Description("Interference Matrix")]
        [PropertyGridOrder(3)]
        [Editor(typeof(LibControls.UIModalEditor), typeof(UITypeEditor))]
        [UIEditor("LibControls.Editors.GeoMatrixEditor", "Matrix Editor", true)]
        [Browsable(true)]
        [Category("Interference Matrix")]
        [DisplayName("Matrix")]
        public GeoMatrixF Matrix
        {
            get { return m_Matrix; }
            set { m_Matrix = value; }
        }

        [PropertyGridOrder(4)]
        [Browsable(true)]
        [DisplayName("———————————")]
        [ReadOnly(true)]
        [Category("Interference Matrix")]
        public string EmptyRowAfter_Matrix
        {
            get { return string.Empty; }
        }

        [Category("Interference Matrix")]
        [Browsable(true)]
        [DisplayName("% Interference")]
        [PropertyGridOrder(5)]
        [Description("% Interference")]
        public Percent PercentInterference
        {
            get { return m_PercentInterference; }
            set { m_PercentInterference = value; }
        }

        [Browsable(false)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Browsable(false)]
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>
        /// Fixed text that is also returned as TaskDescription and passed to the TaskItem built in
        /// ICalculate.Calculate.
        /// </summary>
        [Browsable(false)]
        public string TaskName
        {
            get { return "Interference matrix Calculation Task"; }
        }

        [Browsable(false)]
        public string TaskDescription
        {
            get { return TaskName; }
        }

        [Browsable(false)]
        public PropagationMatrix PropagationMatrixReceivingIx
        {
            get { return m_PropagationMatrixReceivingIx; }
            set { m_PropagationMatrixReceivingIx = value; }
        }

        [Browsable(false)]
        public List<PropagationMatrix> PropagationMatricesCausingIx
        {
            get { return m_PropagationMatricesCausingIx; }
            set { m_PropagationMatricesCausingIx = value; }
        }

        [System.IO.IODescription("Occurs when an Interference Matrix is calculated")]
        public event GenericEventHandler<object, ResultAvailableEventArgs> MatrixAvailableEvent;

        protected void FireMatrixAvailableEvent(ResultAvailableEventArgs a_EventArgs)
        {
            // Copies the delegate to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot cause a null invocation.
            GenericEventHandler<object, ResultAvailableEventArgs> handler = MatrixAvailableEvent;
            if (handler != null)
            {
                handler(this, a_EventArgs);
            }
        }

        /// <summary>
        /// Leaves the settings and Name null. CalculateMatrix on such an instance throws inside its
        /// try block and returns false.
        /// </summary>
        public InterferenceMatrix()
        {
        }

        public InterferenceMatrix(IInterferenceSettings a_InterferenceSettings)
        {
            m_InterferenceSettings = a_InterferenceSettings;
            m_Name = c_InterferenceMatrix;
        }

        /// <summary>
        /// Reads the keys GetObjectData writes, and reads the version but ignores it. There is no
        /// try/catch here, so a missing key throws and stops construction. The "as" casts yield
        /// null for stored values of another type.
        /// </summary>
        public InterferenceMatrix(SerializationInfo info, StreamingContext context)
        {
            info.GetInt32("c_ClassVersion");
            m_Name = info.GetString("m_Name");
            m_Enabled = info.GetBoolean("m_Enabled");
            m_InterferenceSettings = info.GetValue("m_InterferenceSettings", typeof(IInterferenceSettings)) as IInterferenceSettings;
            m_PercentInterference = (Percent)info.GetDouble("m_PercentInterference");
            m_Matrix = info.GetValue("m_Matrix", typeof(GeoMatrixF)) as GeoMatrixF;
            m_PropagationMatrixReceivingIx = info.GetValue("m_PropagationMatrixReceivingIx", typeof(PropagationMatrix)) as PropagationMatrix;
            m_PropagationMatricesCausingIx = info.GetValue("m_PropagationMatricesCausingIx", typeof(List<PropagationMatrix>)) as List<PropagationMatrix>;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("c_ClassVersion", c_ClassVersion);
            info.AddValue("m_Name", m_Name);
            info.AddValue("m_Enabled", m_Enabled);
            info.AddValue("m_InterferenceSettings", m_InterferenceSettings);
            // Percent is stored as a double and cast back in the deserializing constructor, so NaN
            // survives the round trip.
            info.AddValue("m_PercentInterference", (double)m_PercentInterference);
            info.AddValue("m_Matrix", m_Matrix);
            info.AddValue("m_PropagationMatrixReceivingIx", m_PropagationMatrixReceivingIx);
            info.AddValue("m_PropagationMatricesCausingIx", m_PropagationMatricesCausingIx);
        }

        private IPropagationCalculator CreateInterferenceCalculator()
        {
            return null;
        }

        /// <summary>
        /// Runs the calculation with no task, so there is no cancellation check. The true/false
        /// result is dropped, and a failure shows only in the log.
        /// </summary>
        public void CalculateMatrix()
        {
            CalculateMatrix(null);
        }

        /// <summary>
        /// Sets PercentInterference to the share of finite cells whose value is above zero,
        /// skipping NaN and infinities. For example, cells 3, 0, NaN and -1 give 3 valid cells and
        /// 1 interfered cell, so the result is 33.33. With no grid, an empty grid or a null value
        /// array, the previous percentage is left unchanged. When every cell is NaN or infinite it
        /// becomes NaN.
        /// </summary>
        public void CalculatePercentInterference()
        {
            if (m_Matrix == null || Matrix.IsEmpty)
            {
                return;
            }

            float[,] values = Matrix.Matrix;
            if (values == null)
            {
                return;
            }

            int interferedCount = 0;
            int validCount = 0;
            int totalCount = 0;

            foreach (float value in values)
            {
                totalCount++;
                if (!float.IsNaN(value) && !float.IsInfinity(value))
                {
                    // Zero and negative values count as valid but not interfered; foreach visits
                    // every element of the two-dimensional array whatever its shape.
                    if (value > 0f)
                    {
                        interferedCount++;
                    }
                    validCount++;
                }
            }

            if (validCount > 0)
            {
                m_PercentInterference = (Percent)((double)interferedCount / validCount * 100d);
                return;
            }

            m_PercentInterference = (Percent)double.NaN;
        }

        /// <summary>
        /// Returns a boxed true on success. It returns false when the task was already cancelled or
        /// when any step throws. A cancelled task is acknowledged before any work, so no grid is
        /// computed. On failure the error is logged, and the task is cancelled and then
        /// acknowledged. Because m_Matrix is assigned before Parent is set, a null grid from the
        /// settings leaves m_Matrix null and the call returns false.
        /// </summary>
        public object CalculateMatrix(TaskItem a_Task)
        {
            if (a_Task != null && a_Task.Cancelled)
            {
                a_Task.AcknowledgeCancel();
                return false;
            }

            try
            {
                GeoMatrixF matrix = m_InterferenceSettings.CalculateInterferenceMatrix(m_PropagationMatrixReceivingIx, m_PropagationMatricesCausingIx);
                m_Matrix = matrix;
                m_Matrix.Parent = this;
                // Runs after m_Matrix is replaced, so the percentage is taken from the new grid;
                // an empty new grid leaves the old percentage in place. The task is marked
                // completed only after this step.
                CalculatePercentInterference();
                if (a_Task != null)
                {
                    a_Task.Completed();
                }
            }
            catch (Exception)
            {
                Log.Error("Error during Interference Matrix calculations");
                if (a_Task != null)
                {
                    a_Task.Cancel();
                    a_Task.AcknowledgeCancel();
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Wraps CalculateMatrix in a TaskItemDelegate and builds a TaskItem that carries this
        /// object, Normal priority and no event handler. It hands the task to the shared
        /// ReusableTaskGroups instance under the "Interference Matrix Calculations" group and
        /// returns it to the caller. Cancellation is checked only when CalculateMatrix starts.
        /// </summary>
        TaskItem ICalculate.Calculate()
        {
            TaskItemDelegate calculateDelegate = new TaskItemDelegate(CalculateMatrix);
            TaskItem task = new TaskItem("Interference Matrix Calculations", TaskName, TaskDescription, 0, WorkItemPriority.Normal, true, calculateDelegate, this, (TaskItemEventHandler)null);
            ReusableTaskGroups.Instance.AddAndExecuteTaskItem("Interference Matrix Calculations", task);
            return task;
        }

        private void CalculationUpdate(object sender, ProgressBarEventArgs e)
        {
        }

        /// <summary>
        /// Adds point details under the layer collection. First comes the interference value at
        /// l_LatLon, shown as dBµ with at most two decimals. Then a "Field Strength" sub-collection
        /// holds the receiving radio's value, with an "Interferors" sub-collection beneath it that
        /// has one entry per interferor. The holder's Object must be a Collection and m_Matrix must
        /// already be calculated, or a null dereference follows.
        /// </summary>
        public void GetAdditionalDataAtPosition(LibCore.Geo.LatLon l_LatLon, CollectionDataHolder a_LayerCollectionDataHolder)
        {
            Collection collection = a_LayerCollectionDataHolder.Object as Collection;
            Collection fieldStrengthCollection = collection.CreateSubCollection("keyIxFieldStrength", "Field Strength", "Field Strength", "NestedCollection=true; Expanded=false");
            Collection interferorsCollection = fieldStrengthCollection.CreateSubCollection("keyInterferors", "Interferors", "Interferors", "NestedCollection=true; Expanded=false");

            dBµ interference = (dBµ)(double)m_Matrix.GetValue(l_LatLon, false);
            collection.SetObject(interference.ToString("0.##"), "keyIx", "Interference", "Interference at the current point", null);

            string radioName;
            string text;
            float value;

            // The receiving entry is added only when a receiving matrix exists. A NaN value gives
            // empty text, but the ENBW and C/I for the receiver's modulation and the settings' DAQ
            // are still appended.
            if (m_PropagationMatrixReceivingIx != null && m_PropagationMatrixReceivingIx.Matrix != null)
            {
                value = (float)m_PropagationMatrixReceivingIx.Matrix.GetValue(l_LatLon, false);
                if (!float.IsNaN(value))
                {
                    text = value.ToString("0.##");
                }
                else
                {
                    text = string.Empty;
                }

                Kilohertz enbw = TSB88.ACPRManager.Instance.GetENBW(m_PropagationMatrixReceivingIx.Radio.Modulation);
                float desiredCI = (float)TSB88.ACPRManager.Instance.GetDesiredCI(m_PropagationMatrixReceivingIx.Radio.Modulation, m_InterferenceSettings.DAQ);
                text += enbw.ToString(" (ENBW=0.## ");
                text += desiredCI.ToString("C/I=0.##)");

                radioName = m_PropagationMatrixReceivingIx.Radio.Name;
                // Names not already ending in "MHz" get the radio's frequency appended, formatted
                // with up to four decimals.
                if (!radioName.EndsWith("MHz"))
                {
                    radioName = radioName + " " + m_PropagationMatrixReceivingIx.Radio.Frequency.ToString("0.####");
                }

                fieldStrengthCollection.SetObject(text, "keyReceivingIx", "FS: " + radioName, "Field Strength receiving Interference", null);
            }

            // index advances only for interferors that are added, so keys run keyInterferor0,
            // keyInterferor1 and so on without gaps. The list must not be null. The receiving
            // matrix must be set whenever any interferor has a finite value, because its radio is
            // read below.
            int index = 0;
            foreach (PropagationMatrix interferor in m_PropagationMatricesCausingIx)
            {
                if (interferor != null && interferor.Matrix != null)
                {
                    value = (float)interferor.Matrix.GetValue(l_LatLon, false);
                    if (!float.IsNaN(value))
                    {
                        text = value.ToString("0.##");
                        // The offset is receiving frequency minus interferor frequency, so an
                        // interferor above the receiver gives a negative offset.
                        Kilohertz deltaFrequency = (Kilohertz)(m_PropagationMatrixReceivingIx.Radio.Frequency - interferor.Radio.Frequency);
                        dBµ acpr;
                        // Settings whose Name contains this marker (a case-sensitive match) take
                        // the desired D/U from a lookup keyed by the receiver modulation, a fixed
                        // interferor modulation name and the offset, ignoring the interferor's own
                        // modulation. All other settings compute ACPR from the interferor
                        // modulation, the offset and the receiver's ENBW.
                        if (m_InterferenceSettings.Name.Contains("ICOM"))
                        {
                            acpr = (dBµ)(float)TSB88.ACPRManager.Instance.GetDesiredDU_NDXN(m_PropagationMatrixReceivingIx.Radio.Modulation, "NXDN Digital", deltaFrequency);
                            text = text + " " + acpr.ToString("(ACPR=0.##)");
                        }
                        else
                        {
                            Kilohertz enbw = TSB88.ACPRManager.Instance.GetENBW(m_PropagationMatrixReceivingIx.Radio.Modulation);
                            acpr = (dBµ)TSB88.ACPRManager.Instance.ACPR(interferor.Radio.Modulation, deltaFrequency, enbw);
                            text = text + " " + acpr.ToString("(ACPR=0.##)");
                        }
                    }
                    else
                    {
                        text = string.Empty;
                    }

                    // An interferor with a NaN value still gets an entry, with empty text.
                    interferorsCollection.SetObject(text, "keyInterferor" + index, "FS: " + interferor.Radio.Name, "Field strength of Inteferor", null);
                    index++;
                }
            }
        }
    }
}
