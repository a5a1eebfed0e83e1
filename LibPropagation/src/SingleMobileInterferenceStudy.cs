/*
 * Pairs a mobile interference matrix with the macro propagation study it is built from, creating
 * the matrix from the study on first read.
 */
using System;

using LibPointCollections.CoordinateSystems;
using LibRasterEngine;
using LibCore.Geo;
using LibRadioEngineering.Interfaces;
using LibCore.Units;
using LibCore;
using System.Transactions;
using System.Windows.Forms;
using LibPointCollections.Geo;

namespace LibPropagation
{
    [Serializable]
    public class SingleMobileInterferenceStudy
    {
        #region Private Members

        private MobileIxMatrix m_MobileIxMatrix; 
        /// <summary>
        /// Not serialized, so after deserialization it is null until the property is set again.
        /// </summary>
        [NonSerialized]
        private MacroPropagationStudy m_MacroPropagationStudy;

        #endregion

        #region Public Properties

        public MobileIxMatrix MobileIxMatrix
        {
            get
            {
                // Created on first read from the study held at that moment. Set
                // MacroPropagationStudy first, or the matrix is built with whatever reference is
                // held then, possibly null.
                if (m_MobileIxMatrix == null)
                {
                    m_MobileIxMatrix = new MobileIxMatrix(m_MacroPropagationStudy);
                }

                return m_MobileIxMatrix;
            }
            set
            {
                m_MobileIxMatrix = value;
            }
        }

        public MacroPropagationStudy MacroPropagationStudy
        {
            get
            {
                return m_MacroPropagationStudy;
            }
            set
            {
                m_MacroPropagationStudy = value;
            }
        }

        #endregion

        #region Constructor

        public SingleMobileInterferenceStudy(MacroPropagationStudy a_MacroPropagationStudy)
        {
            m_MacroPropagationStudy = a_MacroPropagationStudy;
        }
        #endregion
    }

}
