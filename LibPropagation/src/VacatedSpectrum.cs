/*
 * Finds vacated radios near an analyzed radio and keeps those whose 22 dBu contour may reach the
 * analyzed radio's own 22 dBu contour. Set22dBuContour computes a 22 dBµ contour and stores it on
 * a propagation under c_22dBuContourName, and the Get and Is methods look it up by that name.
 * ExtractVacatedRadios queries online radio databases through the gateway around the radio.
 * FootprintTest needs the analyzed propagation to already hold its 22 dBu contour; it builds one
 * propagation and contour per queried radio and stores the overlapping ones in VacatedRadios.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization.Formatters.Binary;

using LibCore;
using LibCore.Geo;
using LibCore.Data;
using LibCore.Units;

using LibRasterEngine;
using LibGeotools;

using LibPointCollections.Geo;

using LibControls;

using LibPointCollections;

using LibPointCollections.CoordinateSystems;

using LibRadioDatabases;
using LibRCGatewayShared;
using LibRadioEngineering;
using LibRadioEngineering.Interfaces;

namespace LibPropagation
{
	public class VacatedSpectrum
	{
		/// <summary>
		/// Lookup key shared by Set, Get and Is22dBuContour; a contour stored under another name is
		/// not found by them.
		/// </summary>
		public static string c_22dBuContourName = "22 dBu Contour";

		public VacatedSpectrum()
		{
		}

		/// <summary>
		/// Builds a 22 dBµ descriptor with the FCC chart group, then calculates the contour for the
		/// propagation's radio. It stores the contour on the propagation and returns it.
		/// </summary>
		public static ContourBase Set22dBuContour(SingleRadioPropagation a_SingleRadioPropagation)
		{
			ContourBase result;
			string name = c_22dBuContourName;

			PropagationContourDescriptor contourDescriptor = new PropagationContourDescriptor(
				(dBµ)(22.0),
				"FCC");

			contourDescriptor.Name = name;
			PropagationContour contour = new PropagationContour(a_SingleRadioPropagation.Radio, contourDescriptor);
			contour.Calculate(null);
			// Named after calculating, with the same key the lookups use.
			contour.Name = c_22dBuContourName;
			a_SingleRadioPropagation.SetContour(contour);
			result = contour;

			return result;
		}

		public static ContourBase Get22dBuContour(SingleRadioPropagation a_SingleRadioPropagation)
		{
			ContourBase result = a_SingleRadioPropagation.GetContour(c_22dBuContourName);

			return result;
		}

		public static bool Is22dBuContour(SingleRadioPropagation a_SingleRadioPropagation)
		{
			ContourBase result = a_SingleRadioPropagation.GetContour(c_22dBuContourName);

			return result != null;
		}

		/// <summary>
		/// Returns null for a null radio, when no database list exists or when the gateway call
		/// throws; otherwise returns a list that may be empty.
		/// </summary>
		public static List<IRadio> ExtractVacatedRadios(IRadio a_AnalyzedRadio)
		{
			if (a_AnalyzedRadio == null)
				return null;


			Megahertz loFrequency = new Megahertz();
			loFrequency = a_AnalyzedRadio.Frequency;

			Megahertz hiFrequency = new Megahertz();
			hiFrequency = a_AnalyzedRadio.Frequency;

			// The search radius is 113 km by default. With known ERP and antenna height, the
			// best-fit 22 dBµ distance is multiplied by 1.25 and clamped to 50–113 km, e.g. 60
			// gives 75 km, 30 gives 50 km, 100 gives 113 km. A NaN best-fit distance is kept
			// unclamped.
			Kilometer distance = (Kilometer)113.0;

			if (!a_AnalyzedRadio.ERP.IsNaN())
			{
				if (!a_AnalyzedRadio.AntennaHeightAGL.IsNaN())
				{
					distance = (Kilometer)(double)BestFitAreaExtent.BestFitDistance(a_AnalyzedRadio.ERP, a_AnalyzedRadio.AntennaHeightAGL, ((dBµ)(22.0)));
					if (!distance.IsNaN())
					{
						distance.Value *= 1.25;
						if (distance < (Kilometer)50.0)
							distance = (Kilometer)50.0;
						else if (distance > (Kilometer)113.0)
							distance = (Kilometer)113.0;
					}
				}
			}

			// Center-to-corner distance of the square that encloses the search circle, e.g. 100 km
			// gives about 141.4 km.
			Kilometer boxDiagonalToCoverCircle = (Kilometer)(double)((Math.Sqrt(2)) * distance.Value);

			LatLon radioLatLon = a_AnalyzedRadio.LocationLatLon;

			GeoCalc.GetLatLonFromBearing(radioLatLon, boxDiagonalToCoverCircle, (Degree)315.0, GeoCalcMethodEnum.Ellipsoid);
			GeoCalc.GetLatLonFromBearing(radioLatLon, boxDiagonalToCoverCircle, (Degree)135.0, GeoCalcMethodEnum.Ellipsoid);

			RadioQueryDefinition query = new RadioQueryDefinition();
			query.FrequencyEnabled = true;
			// Both ends of the frequency range are the analyzed radio's frequency, written with
			// seven decimals.
			query.Frequency = loFrequency.ToString("0.0000000") + " - " + hiFrequency.ToString("0.0000000");
			query.LocationEnabled = true;
			string lat = radioLatLon.Lat.ToString();
			string lon = radioLatLon.Lon.ToString();
			query.LocationLat = lat;
			query.LocationLon = lon;
			query.LocationRadius = distance.ToString("0.0000000");
			query.ExpiresDateFrom = "01/01/2009";
			query.ExpiresDateTo = "03/30/2009";

			List<RadioDatabase> databases = query.DatabasesToQuery.RadioDatabases;

			if (databases == null)
			{
				LibCore.Log.Error("No Databases are available.");
				return null;
			}

			// Only databases whose display name contains "Vacated" are switched on here; the
			// others keep their current Enabled state.
			foreach (RadioDatabase database in databases)
			{
				if (database.DisplayName.Contains("Vacated"))
				{
					database.Enabled = true;
				}
			}

			List<IRadio> result = new List<IRadio>();

			string response;
			string remoteMessage = null;
			try
			{
				string address = LibRCGatewayShared.GatewayServices.GatewayServiceAddress;
				string method = "QueryRadios";
				// QueryRadios receives the request text. A null or non-string reply leaves the
				// list empty, and a thrown exception is logged and makes the method return null.
				response = GatewayHelper.CallRemoteFunction(address, method, query.QueryRequest, out remoteMessage) as string;

				if (response != null)
				{
					RadioDatabaseHelper.ImportRadiosFromText(response, result);
				}
			}
			catch (Exception ex)
			{
				LibCore.Log.Error("Exception thrown while Querying Online Databases", ex);
				return null;
			}
			return result;
		}


		public static void FootprintTest(SingleRadioPropagation a_SingleRadioPropagation)
		{
			// This method only ever sets the footprint result to Unknown, and an early return
			// leaves VacatedRadios as it was.
			a_SingleRadioPropagation.FootprintTest = FootprintTestEnum.Unknown;
			// The remote query runs before the 22 dBu contour check below, so it happens even when
			// that check ends the method.
			List<IRadio> a_QueriedVacatedRadios = ExtractVacatedRadios(a_SingleRadioPropagation.Radio);
			if (a_QueriedVacatedRadios == null || a_QueriedVacatedRadios.Count == 0)
				return;

			List<SingleRadioPropagation> SingleRadioPorpagations = new List<SingleRadioPropagation>();

			ContourBase contour22dBu = Get22dBuContour(a_SingleRadioPropagation);
			if (contour22dBu == null) // verify existence
				return;

			ContourBase queriedVacatedRadioContour;
			SingleRadioPropagation queriedVacatedRadioPropagation;
			LatLonBoundingBox queriedVacatedRadioContourBounds;

			LatLonBoundingBox analyzedContourBounds = contour22dBu.GetBoundingBox();

			// Semi-transparent fill. The same drawing properties object goes to every vacated
			// contour, so a later change to it affects them all.
			Color color = Color.FromArgb(80, 15, 255, 47);
			BrushPlus brush = new BrushPlus(color);
			brush.Enabled = true;

			LibControls.PolyLineDrawingProperties dp = new LibControls.PolyLineDrawingProperties();
			dp.FillBrushPlus = brush;

			// The vacated radios are made as the interfering radios are, through an interfering
			// study of the analyzed radio, which gives each its δF, distance, DHAAT and clearance.
			InterferingStudy vacatedStudy = new InterferingStudy(a_SingleRadioPropagation);

			int loops = 0;
			foreach (IRadio queriedVacatedRadio in a_QueriedVacatedRadios) // populate -> one radio -> one propagation -> one 22 dBu contour
			{
				queriedVacatedRadioPropagation = vacatedStudy.IntroduceNewRadio(queriedVacatedRadio);
				queriedVacatedRadioContour = Set22dBuContour(queriedVacatedRadioPropagation);
				if (queriedVacatedRadioContour != null)
				{
					queriedVacatedRadioContour.ContourDescriptor.ContourDrawingProperties = dp;
					queriedVacatedRadioContour.ContourDescriptor.DrawContourLevel = false;
					queriedVacatedRadioContourBounds = queriedVacatedRadioContour.GetBoundingBox();
					// Only bounding boxes are compared, so a radio is kept when the boxes overlap
					// even if the contour outlines do not touch.
					if (queriedVacatedRadioContourBounds.Overlap(analyzedContourBounds))
					{
						SingleRadioPorpagations.Add(queriedVacatedRadioPropagation);
					}
					// Counts radios that got a contour; every tenth one lets the main form handle
					// pending messages during the long loop.
					loops++;
					if (loops % 10 == 0) // Process Messages periodically
						LibCore.MainFormReference.DoEvents();
				}
			}
			// Replaces the analyzed propagation's vacated list, which is empty when no box
			// overlapped.
			a_SingleRadioPropagation.VacatedRadios = SingleRadioPorpagations;
		}
		//
		// The activated (TaskItem Way)
		//
		private void FootprintTestTread(SingleRadioPropagation a_SingleRadioPropagation)
		{
			TaskItemDelegate taskItemDelegate = new TaskItemDelegate(FootprintTest);
			TaskItem taskItem = new TaskItem("FootprintTest", "FootprintTest for " + a_SingleRadioPropagation.Radio.Name, "", 0, WorkItemPriority.Highest, true, taskItemDelegate, this, (TaskItemEventHandler)null);
			ReusableTaskGroups.Instance.AddAndExecuteTaskItem("Footprint Test", taskItem);
		}

		private static object FootprintTest(TaskItem a_TaskItem)
		{
			bool returnThis = false;

			return returnThis;
		}
	}
}
