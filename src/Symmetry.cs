/*
 * Mirrors paired points across a plane and pulls the remaining points onto it. The points are
 * stored as above, then below, then mid, and above point i pairs with entry i + pairCount. Each
 * point of a pair moves halfway toward the mirror image of its partner.
 */
using System.Collections.Generic;
using Rhino.Geometry;

namespace KangarooSolver.Goals
{

  public class Symmetry : GoalObject
  {
    private Plane plane;
    private int pairCount;

    public Symmetry(List<Point3d> ptsAbove, List<Point3d> ptsBelow, List<Point3d> ptsMid, Plane plane, double k)
    {
      var ptlist = new List<Point3d>();
      ptlist.AddRange(ptsAbove);
      ptlist.AddRange(ptsBelow);
      ptlist.AddRange(ptsMid);

      PPos = ptlist.ToArray();
      Move = new Vector3d[PPos.Length];
      Weighting = new double[PPos.Length];

      for (int i = 0; i < PPos.Length; i++)
      {
        Weighting[i] = k;
      }
      this.plane = plane;
      pairCount = ptsAbove.Count;
    }

    public override void Calculate(List<Particle> p)
    {
      var pos = GetCurrentPositions(p);

      for (int i = 0; i < pairCount; i++)
      {

        double dista = plane.DistanceTo(pos[i]);
        // Subtracting twice the signed distance along the normal reflects the point: with plane
        // XY, (0,0,3) maps to (0,0,-3).
        var mirrorPtA = pos[i] - plane.ZAxis * 2 * dista;
        double distb = plane.DistanceTo(pos[i + pairCount]);
        var mirrorPtB = pos[i + pairCount] - plane.ZAxis * 2 * distb;

        Move[i] = 0.5 * (mirrorPtB - pos[i]);
        Move[i + pairCount] = 0.5 * (mirrorPtA - pos[i + pairCount]);
      }
      // Points after both pair blocks get the full move to their closest point on the plane.
      for (int i = 2 * pairCount; i < pos.Length; i++)
      {
        Move[i] = plane.ClosestPoint(pos[i]) - pos[i];
      }
    }
  }
}
