/*
 * Wraps a PopulationGeometry and tags it with a GeometryOperationEnum value. Every property except
 * GeometryOperation forwards to the wrapped object. The constructors either keep an instance
 * supplied by the caller or build a new PopulationGeometry from a contour or from a geometry and
 * name.
 */
using System;
using LibGeotools.Geometries;

namespace LibPropagation {
	[Serializable]
	public class PopulationGeometryEx {
		/// <summary>
		/// The operation tag is None after every constructor except the one that takes it as an
		/// argument.
		/// </summary>
		GeometryOperationEnum m_GeometryOperationEnum;
		PopulationGeometry m_PopulationGeometry = null;

		/// <summary>
		/// With no wrapped geometry, the string and Geometry getters return null and the number
		/// getters return 0. Setters then drop the value silently, so a later read does not return
		/// what was written.
		/// </summary>
		public string Name { get { if (m_PopulationGeometry == null) { return null; } else { return m_PopulationGeometry.Name; } } set { if (m_PopulationGeometry != null) { m_PopulationGeometry.Name = value; } } }
		public GeometryOperationEnum GeometryOperation { get { return m_GeometryOperationEnum; } set { m_GeometryOperationEnum = value; } }
		public PopulationGeometry PopulationGeometry { get { return m_PopulationGeometry; } set { m_PopulationGeometry = value; } }
		public Geometry Geometry { get { if (m_PopulationGeometry == null) { return null; } else { return m_PopulationGeometry.Geometry; } } set { if (m_PopulationGeometry != null) { m_PopulationGeometry.Geometry = value; } } }
		/// <summary>
		/// A missing wrapped geometry and a real zero area or zero population both read back as 0.
		/// </summary>
		public double AreaSqKm { get { if (m_PopulationGeometry == null) { return 0; } else { return m_PopulationGeometry.AreaSqKm; } } set { if (m_PopulationGeometry != null) { m_PopulationGeometry.AreaSqKm = value; } } }
		public double Population { get { if (m_PopulationGeometry == null) { return 0; } else { return m_PopulationGeometry.Population; } } set { if (m_PopulationGeometry != null) { m_PopulationGeometry.Population = value; } } }
		public string PopulationDataSourceName { get { if (m_PopulationGeometry == null) { return null; } else { return m_PopulationGeometry.PopulationDataSourceName; } } set { if (m_PopulationGeometry != null) { m_PopulationGeometry.PopulationDataSourceName = value; } } }

		/// <summary>
		/// Keeps the given instance itself, so changes made through this wrapper act on the
		/// caller's object.
		/// </summary>
		public PopulationGeometryEx(PopulationGeometry a_PopulationGeometry) {
			m_GeometryOperationEnum = GeometryOperationEnum.None;
			m_PopulationGeometry = a_PopulationGeometry;
		}
		public PopulationGeometryEx(PopulationGeometry a_PopulationGeometry, GeometryOperationEnum a_GeometryOperationEnum) {
			m_GeometryOperationEnum = a_GeometryOperationEnum; 
			m_PopulationGeometry = a_PopulationGeometry;
		}
		/// <summary>
		/// The wrapper creates and holds its own PopulationGeometry here, unlike the constructors
		/// that take an existing instance.
		/// </summary>
		public PopulationGeometryEx(ContourBase a_Contour) {
			m_PopulationGeometry = new PopulationGeometry(a_Contour); ;
			m_GeometryOperationEnum = GeometryOperationEnum.None;
		}

		public PopulationGeometryEx(LibGeotools.Geometries.Geometry a_Geometry, string a_Name) {
			// The population race is always Total for geometries wrapped through this constructor.
			m_PopulationGeometry = new PopulationGeometry(a_Geometry, a_Name, LibPopulationEngine.PopulationRaceEnum.Total);
			m_GeometryOperationEnum = GeometryOperationEnum.None;
		}
	}
}
