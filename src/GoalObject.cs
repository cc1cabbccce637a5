using System.Collections.Generic;
using Rhino.Geometry;

namespace KangarooSolver
{

  /// <summary>
  /// A goal reads its particles' positions and sets the move it wants for each and how strongly.
  /// </summary>
  public abstract class GoalObject
  {
    public Point3d[] PPos;
    public int[] PIndex;
    public Vector3d[] Move;
    public double[] Weighting;

    public abstract void Calculate(List<Particle> p);

    public Point3d[] GetCurrentPositions(List<Particle> p)
    {
      var pos = new Point3d[PIndex.Length];
      for (int i = 0; i < PIndex.Length; i++)
      {
        pos[i] = p[PIndex[i]].Position;
      }
      return pos;
    }
  }
}
