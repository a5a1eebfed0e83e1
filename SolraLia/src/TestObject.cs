/*
 * Holds a ColorTable preset with eight levels and exposes it as a browsable property. The
 * property's attributes send editing to the modal editor type and name the ColorTableEditor by
 * string through UIEditor.
 */
using DevExpress.XtraTreeList.Nodes;

using LibCore;
using LibControls;


namespace SolraLia
{
	public class TestObject
	{
		ColorTable m_ColorTable = new ColorTable();


        public TestObject()
        {
            // Levels are added in ascending order of value, from 0 to 3000; each ColorLevel takes
            // a float threshold, an RGB color and a true flag.
            m_ColorTable.AddLevel( new ColorLevel( 0.0F, System.Drawing.Color.FromArgb( 0, 128, 255 ), true ) );
            m_ColorTable.AddLevel( new ColorLevel( 1.0F, System.Drawing.Color.FromArgb( 0, 128, 0 ), true ) );
            m_ColorTable.AddLevel( new ColorLevel( 100.0F, System.Drawing.Color.FromArgb( 0, 255, 0 ), true ) );
            m_ColorTable.AddLevel( new ColorLevel( 200.0F, System.Drawing.Color.FromArgb( 255, 255, 128 ), true ) );
            m_ColorTable.AddLevel( new ColorLevel( 500.0F, System.Drawing.Color.FromArgb( 254, 146, 5 ), true ) );
            m_ColorTable.AddLevel( new ColorLevel( 1000.0F, System.Drawing.Color.FromArgb( 200, 53, 50 ), true ) );
            m_ColorTable.AddLevel( new ColorLevel( 2000.0F, System.Drawing.Color.FromArgb( 128, 128, 128 ), true ) );
            m_ColorTable.AddLevel( new ColorLevel( 3000.0F, System.Drawing.Color.FromArgb( 255, 255, 255 ), true ) );
        }

        [UIEditor( "LibControls.Editors.ColorTableEditor" )]
        [System.ComponentModel.Editor( typeof( UIModalEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
        [System.ComponentModel.Browsable( true )]
        [System.ComponentModel.Category( "Category #1" )]
        [System.ComponentModel.Description( "This is a ColorTable" )]
        public ColorTable TestColorTable
        {
            get { return m_ColorTable; }
            // The setter replaces the whole table reference, so the levels built in the
            // constructor are dropped rather than merged.
            set { m_ColorTable = value; }
        }
	}
}
