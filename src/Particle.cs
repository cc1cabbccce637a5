using Rhino.Geometry;

namespace KangarooSolver
{

  /// <summary>
  /// A point that goals move.
  /// </summary>
  public class Particle
  {
    public Point3d Position;

    public Particle(Point3d position)
    {
      Position = position;
    }
  }
}
