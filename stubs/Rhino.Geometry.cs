// Stand-in for the CAD host's geometry types: only the members this project calls.
using System;

namespace Rhino.Geometry
{

  /// <summary>A point in space.</summary>
  public struct Point3d
  {
    public double X, Y, Z;

    public Point3d(double x, double y, double z)
    {
      X = x; Y = y; Z = z;
    }

    public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
    public static Point3d operator +(Point3d a, Vector3d v) => new Point3d(a.X + v.X, a.Y + v.Y, a.Z + v.Z);
    public static Point3d operator -(Point3d a, Vector3d v) => a + -v;
  }

  /// <summary>A direction with a length.</summary>
  public struct Vector3d
  {
    public double X, Y, Z;

    public Vector3d(double x, double y, double z)
    {
      X = x; Y = y; Z = z;
    }

    public static readonly Vector3d Zero;
    public double Length => Math.Sqrt(this * this);
    /// <summary>
    /// This stub always uses a fixed 1e-12 bound, unlike RhinoCommon, whose parameterless IsTiny
    /// compares against its own zero tolerance.
    /// </summary>
    public bool IsTiny() => Math.Abs(X) <= 1e-12 && Math.Abs(Y) <= 1e-12 && Math.Abs(Z) <= 1e-12;

    public bool Unitize()
    {
      var length = Length;
      if (length == 0) return false;
      this = (1 / length) * this;
      return true;
    }

    public static Vector3d CrossProduct(Vector3d a, Vector3d b) =>
      new Vector3d(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
    public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    public static Vector3d operator -(Vector3d a, Vector3d b) => a + -b;
    public static Vector3d operator -(Vector3d a) => -1 * a;
    public static double operator *(Vector3d a, Vector3d b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
    public static Vector3d operator *(double s, Vector3d a) => new Vector3d(s * a.X, s * a.Y, s * a.Z);
    public static Vector3d operator *(Vector3d a, double s) => s * a;
  }

  /// <summary>A plane through an origin with a unit normal.</summary>
  public struct Plane
  {
    public Point3d Origin;
    public Vector3d ZAxis;

    public Plane(Point3d origin, Vector3d normal)
    {
      Origin = origin;
      ZAxis = normal;
      // This stub sets only the origin and the unit normal, unlike RhinoCommon, whose constructor
      // also derives the plane's X and Y axes.
      ZAxis.Unitize();
    }

    public double DistanceTo(Point3d point) => (point - Origin) * ZAxis;
    public Point3d ClosestPoint(Point3d point) => point - DistanceTo(point) * ZAxis;
  }

  /// <summary>A segment between two points.</summary>
  public struct Line
  {
    public Point3d From, To;

    public Line(Point3d from, Point3d to)
    {
      From = from;
      To = to;
    }
  }
}
