/*
 * Builds the program's built-in color tables and stores them, and lets other code read and replace
 * tables, all through the shared DefaultObjectsManager instance. Each table is addressed by a
 * category string plus a name string, and the constants below are those keys. A category groups
 * several named tables, and the manager keeps one name per category as that category's default.
 * SetupDefaultColorTables builds each table with a private factory and passes it to
 * RegisterDefaultColorTable, which stores it as a non-user object. Call it before expecting the
 * public getters to find the built-in tables by these keys. Each factory call creates a new
 * ColorTable instance.
 */
using System.Drawing;

using LibCore;
using LibCore.Data;
using LibInterfaces;
using LibRasterEngine;

namespace LibPropagation
{
	public static class DefaultPropagationColorTables
	{
		/// <summary>
		/// Category keys, passed as a_Category to the manager; one category can hold several
		/// tables, e.g. Terrain and Terrain Alpha both sit under the Terrain category.
		/// </summary>
		public const string c_ColorTablesCategory_Terrain = "ColorTablesCategory_Terrain";
		public const string c_ColorTablesCategory_FS = "ColorTablesCategory_FS";
		public const string c_ColorTablesCategory_Ix = "ColorTablesCategory_Ix";
		public const string c_ColorTablesCategory_Shadow = "ColorTablesCategory_Shadow";
		public const string c_ColorTablesCategory_Conductivity = "ColorTablesCategory_Conductivity";

		/// <summary>
		/// Table names: each is both the key under which SetupDefaultColorTables stores a table and
		/// the Name its factory sets on that table, so a lookup key and the table's own Name match.
		/// </summary>
		public const string c_ColorTable_Terrain = "Terrain";
		public const string c_ColorTable_Terrain_Alpha = "Terrain Alpha";
		public const string c_ColorTable_FS = "Field Strength";
		public const string c_ColorTable_FS_Alpha = "Field Strength Alpha";
		public const string c_ColorTable_FS_Alternative = "Field Strength Alternative";
		public const string c_ColorTable_Ix = "Interference";
		public const string c_ColorTable_Ix_Alpha = "Interference Alpha";
		public const string c_ColorTable_Ix_Alternative = "Interference Alternative";
		public const string c_ColorTable_Shadow = "Shadow";
		public const string c_ColorTable_Shadow_Alpha = "Shadow Alpha";
		public const string c_ColorTable_Conductivity = "Conductivity";
		public const string c_ColorTable_Conductivity_Alpha = "Conductivity Alpha";

		/// <summary>
		/// Use this constant itself as the key: its stored value is
		/// ColorTablesCategory_MobileToBase, without the Ix that the constant's name carries.
		/// </summary>
		public const string c_ColorTablesCategory_MobileToBaseIx = "ColorTablesCategory_MobileToBase";
		public const string c_ColorTable_MobileToBase = "Mobile-to-Base";

		/// <summary>
		/// Only DefaultColorTable_Population sets this name; no category constant is paired with it
		/// here.
		/// </summary>
		public const string c_ColorTable_Population = "Population";

		/// <summary>
		/// Name of an extra table that SetupDefaultColorTables stores under the FS category.
		/// </summary>
		public const string c_TempCompositeMatrixColorTable_FS = "TempCompositeMatrixColorTable_FS";

		//=================================================================
		//=================================================================
		//=================================================================
#region Public access methods

		public static string GetDefaultColorTableName(string a_Category)
		{
			// Passes the category straight through and returns the manager's default name for it;
			// this wrapper adds no check that a table of that name exists.
			return DefaultObjectsManager.Instance.GetDefaultObjectName(a_Category);
		}

		public static void setDefaultColorTableName(string a_Category, string a_Name)
		{
			// Counterpart of GetDefaultColorTableName: hands the category and name to the
			// manager's default-name setter.
			DefaultObjectsManager.Instance.SetDefaultObjectName(a_Category, a_Name);
		}

		public static Collection GetCategoryCollection_ColorTables(string a_Category)
		{
			// Returns the manager's collection for the category as is; this wrapper does not
			// filter it to ColorTable entries.
			return DefaultObjectsManager.Instance.GetCategoryCollection(a_Category);
		}


		public static ColorTable GetDefaultColorTable(string a_Category, bool a_Duplicate)
		{
			// The as cast yields null both when the manager returns null and when the stored
			// default is not a ColorTable; a_Duplicate is forwarded untouched.
			return DefaultObjectsManager.Instance.GetDefaultObject(a_Category, a_Duplicate) as ColorTable;
		}


		public static ColorTable GetColorTable(string a_Category, string a_Name, bool a_Duplicate)
		{
			// Same null rules as GetDefaultColorTable, but looks the table up by an explicit name
			// instead of the category default.
			return DefaultObjectsManager.Instance.GetObject(a_Category, a_Name, a_Duplicate) as ColorTable;
		}


		public static void SetColorTable(string a_Category, string a_Name, ColorTable a_Object,
			bool a_IsUserObject)
		{
			// a_IsUserObject is forwarded as given; the built-in tables are stored with false, so
			// it is what sets a caller's table apart from them.
			DefaultObjectsManager.Instance.SetObject(a_Category, a_Name, a_Object, a_IsUserObject);
		}


#endregion


		//=================================================================
		//=================================================================
		//=================================================================
#region Default Color Tables

		public static void SetupDefaultColorTables()
		{
			// Stores the tables one SetObject call at a time in this order: Terrain, FS, Ix,
			// MobileToBase, Shadow, Conductivity, then the composite-matrix FS table.
			RegisterDefaultColorTable(
				c_ColorTablesCategory_Terrain,
				c_ColorTable_Terrain,
				DefaultColorTable_Terrain());
			RegisterDefaultColorTable(
				c_ColorTablesCategory_Terrain,
				c_ColorTable_Terrain_Alpha,
				DefaultColorTable_TerrainAlpha());

			RegisterDefaultColorTable(
				c_ColorTablesCategory_FS,
				c_ColorTable_FS,
				DefaultColorTable_FS());
			RegisterDefaultColorTable(
				c_ColorTablesCategory_FS,
				c_ColorTable_FS_Alpha,
				DefaultColorTable_FSAlpha());
			RegisterDefaultColorTable(
				c_ColorTablesCategory_FS,
				c_ColorTable_FS_Alternative,
				DefaultColorTable_FSAlternative());

			RegisterDefaultColorTable(
				c_ColorTablesCategory_Ix,
				c_ColorTable_Ix,
				DefaultColorTable_Ix());
			RegisterDefaultColorTable(
				c_ColorTablesCategory_Ix,
				c_ColorTable_Ix_Alpha,
				DefaultColorTable_IxAlpha());

			RegisterDefaultColorTable(
				c_ColorTablesCategory_MobileToBaseIx,
				c_ColorTable_MobileToBase,
				DefaultColorTable_MobileToBase());

			RegisterDefaultColorTable(
				c_ColorTablesCategory_Shadow,
				c_ColorTable_Shadow,
				DefaultColorTable_Shadow());

			RegisterDefaultColorTable(
				c_ColorTablesCategory_Conductivity,
				c_ColorTable_Conductivity,
				DefaultColorTable_Conductivity());

			// Stored under the FS category, so it shows up in that category's collection beside
			// the three field strength tables registered above.
			RegisterDefaultColorTable(
				c_ColorTablesCategory_FS,
				c_TempCompositeMatrixColorTable_FS,
				TempCompositeMatrixColorTable_FS());

			DefaultColorTable_Population();
		}


		private static void RegisterDefaultColorTable(
			string a_Category, string a_Name,
			ColorTable a_ColorTable)
		{
			// Every built-in table goes through here, with false as the user-object flag.
			DefaultObjectsManager.Instance.SetObject(a_Category, a_Name, a_ColorTable, false);
		}


		/// <summary>
		/// Adds levels in ascending value order with sparse values (0, 1, 11, 12, 21, ...); each
		/// color comes from Color.FromArgb(r, g, b), which is fully opaque, and every level passes
		/// false as the third ColorLevel argument.
		/// </summary>
		private static ColorTable DefaultColorTable_Terrain()
		{
			ColorTable colorTable = new ColorTable();
			
			colorTable.Name = c_ColorTable_Terrain;

			colorTable.AddLevel(new ColorLevel(0, Color.FromArgb(0, 0, 0),false));
			colorTable.AddLevel(new ColorLevel(1, Color.FromArgb(0,255,0),false));
			colorTable.AddLevel(new ColorLevel(11, Color.FromArgb(82,117,168),false));
			colorTable.AddLevel(new ColorLevel(12, Color.FromArgb(218,232,255),false));
			colorTable.AddLevel(new ColorLevel(21, Color.FromArgb(232,208,208),false));
			colorTable.AddLevel(new ColorLevel(22, Color.FromArgb(226,157,138),false));
			colorTable.AddLevel(new ColorLevel(23, Color.FromArgb(248,0,0),false));
			colorTable.AddLevel(new ColorLevel(24, Color.FromArgb(180,0,0),false));
			colorTable.AddLevel(new ColorLevel(31, Color.FromArgb(189,184,170),false));
			colorTable.AddLevel(new ColorLevel(32, Color.FromArgb(255,255,255),false));
			colorTable.AddLevel(new ColorLevel(41, Color.FromArgb(113,178,106),false));
			colorTable.AddLevel(new ColorLevel(42, Color.FromArgb(35,108,58),false));
			colorTable.AddLevel(new ColorLevel(43, Color.FromArgb(191,210,154),false));
			colorTable.AddLevel(new ColorLevel(51, Color.FromArgb(176,149,60),false));
			colorTable.AddLevel(new ColorLevel(52, Color.FromArgb(213,194,135),false));
			colorTable.AddLevel(new ColorLevel(71, Color.FromArgb(235,235,202),false));
			colorTable.AddLevel(new ColorLevel(72, Color.FromArgb(210,210,129),false));
			colorTable.AddLevel(new ColorLevel(73, Color.FromArgb(162,202,81),false));
			colorTable.AddLevel(new ColorLevel(74, Color.FromArgb(130,184,157),false));
			colorTable.AddLevel(new ColorLevel(81, Color.FromArgb(229,224,71),false));
			colorTable.AddLevel(new ColorLevel(82, Color.FromArgb(181,124,51),false));
			colorTable.AddLevel(new ColorLevel(90, Color.FromArgb(194,224,242),false));
			colorTable.AddLevel(new ColorLevel(95, Color.FromArgb(124,172,197),false));
			colorTable.AddLevel(new ColorLevel(99, Color.FromArgb(255,255,255),false));


			return colorTable;
		}


		/// <summary>
		/// Unlike the terrain table, the levels here run from 0 to 3000 and every one passes true
		/// as the third ColorLevel argument.
		/// </summary>
		private static ColorTable DefaultColorTable_TerrainAlpha()
		{
			ColorTable colorTable = new ColorTable();
			
			colorTable.Name = c_ColorTable_Terrain_Alpha;

			colorTable.AddLevel(new ColorLevel(0, Color.FromArgb(0, 128, 255), true));
			colorTable.AddLevel(new ColorLevel(1, Color.FromArgb(0, 128, 0), true));
			colorTable.AddLevel(new ColorLevel(100, Color.FromArgb(0, 255, 0), true));
			colorTable.AddLevel(new ColorLevel(200, Color.FromArgb(255, 255, 128), true));
			// The 05 is an ordinary decimal literal in C#, so this blue component is 5.
			colorTable.AddLevel(new ColorLevel(500, Color.FromArgb(254, 146, 05), true));
			colorTable.AddLevel(new ColorLevel(1000, Color.FromArgb(200, 53, 50), true));
			colorTable.AddLevel(new ColorLevel(2000, Color.FromArgb(128, 128, 128), true));
			colorTable.AddLevel(new ColorLevel(3000, Color.FromArgb(255, 255, 255), true));


			return colorTable;
		}


		/// <summary>
		/// Unit is set to dBu, and the levels run from 1 to 100, each passing true.
		/// </summary>
		private static ColorTable DefaultColorTable_FS()
		{
			ColorTable colorTable = new ColorTable();
			
			colorTable.Name = c_ColorTable_FS;
			colorTable.Unit = "dBu";

			// The lowest level here is 1, while FS Alpha and FS Alternative start at 0.
			colorTable.AddLevel(new ColorLevel(1, Color.FromArgb(255, 255, 255), true));
			colorTable.AddLevel(new ColorLevel(10, Color.FromArgb(128, 128, 128), true));
			colorTable.AddLevel(new ColorLevel(30, Color.FromArgb(0, 0, 255), true));
			colorTable.AddLevel(new ColorLevel(40, Color.FromArgb(0, 255, 255), true));
			colorTable.AddLevel(new ColorLevel(50, Color.FromArgb(0, 255, 0), true));
			colorTable.AddLevel(new ColorLevel(60, Color.FromArgb(255, 255, 0), true));
			colorTable.AddLevel(new ColorLevel(70, Color.FromArgb(255, 0, 0), true));
			// The top level, 100, is black; in FS Alpha the top level is 128 and white.
			colorTable.AddLevel(new ColorLevel(100, Color.FromArgb(0, 0, 0), true));


			return colorTable;
		}


		/// <summary>
		/// Same unit and the same colors for the levels 10 to 70 as the FS table, but it starts at
		/// 0 and tops out at 128 in white.
		/// </summary>
		private static ColorTable DefaultColorTable_FSAlpha()
		{
			ColorTable colorTable = new ColorTable();
			
			colorTable.Name = c_ColorTable_FS_Alpha;
			colorTable.Unit = "dBu";

			colorTable.AddLevel(new ColorLevel(0, Color.FromArgb(255, 255, 255), true));
			colorTable.AddLevel(new ColorLevel(10, Color.FromArgb(128, 128, 128), true));
			colorTable.AddLevel(new ColorLevel(30, Color.FromArgb(0, 0, 255), true));
			colorTable.AddLevel(new ColorLevel(40, Color.FromArgb(0, 255, 255), true));
			colorTable.AddLevel(new ColorLevel(50, Color.FromArgb(0, 255, 0), true));
			colorTable.AddLevel(new ColorLevel(60, Color.FromArgb(255, 255, 0), true));
			colorTable.AddLevel(new ColorLevel(70, Color.FromArgb(255, 0, 0), true));
			colorTable.AddLevel(new ColorLevel(128, Color.FromArgb(255, 255, 255), true));


			return colorTable;
		}


		/// <summary>
		/// Builds the same levels and unit as DefaultColorTable_FSAlpha with only a different Name;
		/// each call makes its own instance, so editing one stored table leaves the other
		/// unchanged.
		/// </summary>
		private static ColorTable DefaultColorTable_FSAlternative()
		{
			ColorTable colorTable = new ColorTable();

			colorTable.Name = c_ColorTable_FS_Alternative;
			colorTable.Unit = "dBu";

			colorTable.AddLevel(new ColorLevel(0, Color.FromArgb(255, 255, 255), true));
			colorTable.AddLevel(new ColorLevel(10, Color.FromArgb(128, 128, 128), true));
			colorTable.AddLevel(new ColorLevel(30, Color.FromArgb(0, 0, 255), true));
			colorTable.AddLevel(new ColorLevel(40, Color.FromArgb(0, 255, 255), true));
			colorTable.AddLevel(new ColorLevel(50, Color.FromArgb(0, 255, 0), true));
			colorTable.AddLevel(new ColorLevel(60, Color.FromArgb(255, 255, 0), true));
			colorTable.AddLevel(new ColorLevel(70, Color.FromArgb(255, 0, 0), true));
			colorTable.AddLevel(new ColorLevel(128, Color.FromArgb(255, 255, 255), true));


			return colorTable;
		}


		/// <summary>
		/// Mixes the third argument: the levels -1 and 0 pass false, while 1 and 255 pass true and
		/// use the named System.Drawing colors Red and DarkRed.
		/// </summary>
		private static ColorTable DefaultColorTable_Ix()
		{
			ColorTable colorTable = new ColorTable();
			
			colorTable.Name	= c_ColorTable_Ix;

			colorTable.AddLevel(new ColorLevel(-1, Color.FromArgb(255, 255, 255), false));
			colorTable.AddLevel(new ColorLevel(0, Color.FromArgb(192,255,192), false));
			colorTable.AddLevel(new ColorLevel(1, Color.Red, true));
			colorTable.AddLevel(new ColorLevel(255, Color.DarkRed, true));

			return colorTable;
		}


		/// <summary>
		/// Builds the same four levels as DefaultColorTable_Ix, stored under the Ix Alpha name.
		/// </summary>
		private static ColorTable DefaultColorTable_IxAlpha()
		{
			ColorTable colorTable = new ColorTable();
			
			colorTable.Name	= c_ColorTable_Ix_Alpha;

			colorTable.AddLevel(new ColorLevel(-1, Color.FromArgb(255, 255, 255), false));
			colorTable.AddLevel(new ColorLevel(0, Color.FromArgb(192,255,192), false));
			colorTable.AddLevel(new ColorLevel(1, Color.Red, true));
			colorTable.AddLevel(new ColorLevel(255, Color.DarkRed, true));

			return colorTable;
		}


		/// <summary>
		/// Same level values and colors as the FS Alpha table, 0 through 128, but it sets no Unit.
		/// </summary>
		private static ColorTable DefaultColorTable_Shadow()
		{
			ColorTable colorTable = new ColorTable();
			
			colorTable.Name	= c_ColorTable_Shadow;

			colorTable.AddLevel(new ColorLevel(0, Color.FromArgb(255, 255, 255), true));
			colorTable.AddLevel(new ColorLevel(10, Color.FromArgb(128, 128, 128), true));
			colorTable.AddLevel(new ColorLevel(30, Color.FromArgb(0, 0, 255), true));
			colorTable.AddLevel(new ColorLevel(40, Color.FromArgb(0, 255, 255), true));
			colorTable.AddLevel(new ColorLevel(50, Color.FromArgb(0, 255, 0), true));
			colorTable.AddLevel(new ColorLevel(60, Color.FromArgb(255, 255, 0), true));
			colorTable.AddLevel(new ColorLevel(70, Color.FromArgb(255, 0, 0), true));
			colorTable.AddLevel(new ColorLevel(128, Color.FromArgb(255, 255, 255), true));

			return colorTable;
		}


		/// <summary>
		/// Same levels as the Shadow table, 0 through 128 with no Unit, under the conductivity
		/// name.
		/// </summary>
		private static ColorTable DefaultColorTable_Conductivity()
		{
			ColorTable colorTable = new ColorTable();
			
			colorTable.Name	= c_ColorTable_Conductivity;

			colorTable.AddLevel(new ColorLevel(0, Color.FromArgb(255, 255, 255), true));
			colorTable.AddLevel(new ColorLevel(10, Color.FromArgb(128, 128, 128), true));
			colorTable.AddLevel(new ColorLevel(30, Color.FromArgb(0, 0, 255), true));
			colorTable.AddLevel(new ColorLevel(40, Color.FromArgb(0, 255, 255), true));
			colorTable.AddLevel(new ColorLevel(50, Color.FromArgb(0, 255, 0), true));
			colorTable.AddLevel(new ColorLevel(60, Color.FromArgb(255, 255, 0), true));
			colorTable.AddLevel(new ColorLevel(70, Color.FromArgb(255, 0, 0), true));
			colorTable.AddLevel(new ColorLevel(128, Color.FromArgb(255, 255, 255), true));

			return colorTable;
		}


		/// <summary>
		/// Public, as is DefaultColorTable_Population, so callers can build a new instance without
		/// going through the manager; the levels -1, 0 and 49 pass false, all the others pass true.
		/// </summary>
		public static ColorTable DefaultColorTable_MobileToBase()
		{
			ColorTable colorTable = new ColorTable();

			colorTable.Name = c_ColorTable_MobileToBase;

			colorTable.AddLevel(new ColorLevel(-1, Color.FromArgb(255, 255, 255), false));
			colorTable.AddLevel(new ColorLevel(0, Color.FromArgb(0,255,0), false));			
			// The hex components are plain byte values, e.g. 0xDA is 218 and 0xFF is 255.
			colorTable.AddLevel(new ColorLevel(1, Color.FromArgb(0xDA,0xFF,0xFE), true));			
			colorTable.AddLevel(new ColorLevel(10, Color.FromArgb(0xF9,0xFB,0xD4), true));			
			// 49 is the only level above 0 that passes false, and it sits just below the 50 level.
			colorTable.AddLevel(new ColorLevel(49, Color.Yellow, false));			
			colorTable.AddLevel(new ColorLevel(50, Color.FromArgb(0xFD,0xDF,0xDF), true));			
			colorTable.AddLevel(new ColorLevel(95, Color.Red, true));			
			colorTable.AddLevel(new ColorLevel(99, Color.DarkRed, true));			
			colorTable.AddLevel(new ColorLevel(100, Color.Magenta, true));			

			return colorTable;
		}


		/// <summary>
		/// The levels -1 and 0 are both white with false; 50 and 75 share the color 0x80,0xFF,0x80,
		/// and the levels rise to 1000.
		/// </summary>
		public static ColorTable DefaultColorTable_Population()
		{
			ColorTable colorTable = new ColorTable();

			colorTable.Name = c_ColorTable_Population;

			colorTable.AddLevel(new ColorLevel(-1, Color.FromArgb(255, 255, 255), false));
			colorTable.AddLevel(new ColorLevel(0, Color.FromArgb(255, 255, 255), false));
			colorTable.AddLevel(new ColorLevel(25, Color.FromArgb(0xFF,0xFF,0x80), true));
			colorTable.AddLevel(new ColorLevel(50, Color.FromArgb(0x80,0xFF,0x80), true));
			colorTable.AddLevel(new ColorLevel(75, Color.FromArgb(0x80,0xFF,0x80), true));
			colorTable.AddLevel(new ColorLevel(100, Color.FromArgb(0x8E,0x8E,0xFF), true));
			colorTable.AddLevel(new ColorLevel(250, Color.FromArgb(0x92,0x24,0xFF), true));
			colorTable.AddLevel(new ColorLevel(500, Color.FromArgb(0xFF,0x80,0xC0), true));
			colorTable.AddLevel(new ColorLevel(1000, Color.FromArgb(0xFF,0x00,0x80), true));
			

			return colorTable;
		}

		/// <summary>
		/// Same levels as FS Alpha from 0 to 70, then white at 100 instead of 128; within this
		/// class only SetupDefaultColorTables uses it.
		/// </summary>
		private static ColorTable TempCompositeMatrixColorTable_FS()
		{
			ColorTable colorTable = new ColorTable();

			colorTable.Unit = "dBu";
			colorTable.Name = c_TempCompositeMatrixColorTable_FS;

			colorTable.AddLevel(new ColorLevel(0, Color.FromArgb(255, 255, 255), true));
			colorTable.AddLevel(new ColorLevel(10, Color.FromArgb(128, 128, 128), true));
			colorTable.AddLevel(new ColorLevel(30, Color.FromArgb(0, 0, 255), true));
			colorTable.AddLevel(new ColorLevel(40, Color.FromArgb(0, 255, 255), true));
			colorTable.AddLevel(new ColorLevel(50, Color.FromArgb(0, 255, 0), true));
			colorTable.AddLevel(new ColorLevel(60, Color.FromArgb(255, 255, 0), true));
			colorTable.AddLevel(new ColorLevel(70, Color.FromArgb(255, 0, 0), true));
			colorTable.AddLevel(new ColorLevel(100, Color.FromArgb(255, 255, 255), true));


			return colorTable;
		}


#endregion
	}
}
