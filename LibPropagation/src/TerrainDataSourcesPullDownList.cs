/*
 * Feeds a property grid drop-down with terrain source names. As a StringConverter it reports a
 * standard, exclusive list, so only listed names can be chosen. The list joins every raster
 * terrain group with one fixed raster source, taken only when the raster engine offers it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using LibCore;
using LibCore.Units;
using LibCore.Data;
using LibRasterEngine;
using LibRadioEngineering.Interfaces;
using LibRadioEngineering;
using LibPopulationEngine;
using LibRadioDatabases;

namespace LibPropagation
{
	//----------------------------------------------------------------------
	public class TerrainDataSourcesPullDownList : StringConverter
	{
		//----------------------------------------------------------------------
		public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		//----------------------------------------------------------------------
		public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Returning true makes the editor reject typed values that are not in the list.
			return true;
		}
		//----------------------------------------------------------------------
		public static string[] TerrainDataSources
		{
			get
			{
				// Raster terrain groups come first; among the engine's raster sources only "Global
				// 30 Second" is added.
				List<String> terrainSources = RasterTerrain.Instance.GetGroups();

				foreach (String source in RasterEngine.Instance.RasterSources)
				{
					if (source == "Global 30 Second")
					{
						terrainSources.Add(source);
					}
				}

				return terrainSources.ToArray();
			}
		}
		//----------------------------------------------------------------------
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// The list is rebuilt on each request, so terrain groups added later appear the next
			// time the drop-down opens.
			return new StandardValuesCollection(TerrainDataSources);
		}
	}	
}
