/*
 * Pairs a name with a list of geometries. The parameterless constructor leaves the list null.
 * AddGeometry creates the list on first use, while the two-argument constructor starts it with one
 * geometry.
 */
using System.Collections.Generic;
using LibCore;
using LibCore.Geo;
using LibGeotools.Geometries;

namespace LibRadioControls
{
  public class ShapeFileNamedObject
  {
    private string m_Name;
    private List<Geometry> m_GeometryCollection;

    public string Name { get { return m_Name; } set { m_Name = value; } }
    public List<Geometry> GeometryCollection { get { return m_GeometryCollection; } set { m_GeometryCollection = value; } }

    public ShapeFileNamedObject()
    {
    }

    public ShapeFileNamedObject(string a_Name, Geometry a_Geometry)
    {
      m_Name = a_Name;
      m_GeometryCollection = new List<Geometry>();
      m_GeometryCollection.Add(a_Geometry);
    }

    public void AddGeometry(Geometry a_Geometry)
    {
      // This covers objects made by the parameterless constructor or given a null list through the
      // setter.
      if (m_GeometryCollection == null)
        m_GeometryCollection = new List<Geometry>();

      m_GeometryCollection.Add(a_Geometry);
    }


  }
}
