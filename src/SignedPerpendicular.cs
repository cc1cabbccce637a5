/*
 * Drives two segments toward being perpendicular with a fixed turning sense about the plane's
 * normal, the sign coming from which side of normal × A the direction of B lies on. One
 * constructor binds four particle indices and the other four positions, both in the order A start,
 * A end, B start, B end. Every branch gives each segment's ends equal and opposite moves.
 */
using System.Collections.Generic;
using Rhino.Geometry;

namespace KangarooSolver.Goals
{

  public class SignedPerpendicular : GoalObject
  {
    private Vector3d normal;

    public SignedPerpendicular(int LAStart, int LAEnd, int LBStart, int LBEnd, Plane plane, double strength)
    {
      PIndex = new int[4] { LAStart, LAEnd, LBStart, LBEnd };
      Move = new Vector3d[4];
      Weighting = new double[4] { strength, strength, strength, strength };
      normal = plane.ZAxis;
    }

    public SignedPerpendicular(Line LA, Line LB, Plane plane, double strength)
    {
      PPos = new Point3d[4] { LA.From, LA.To, LB.From, LB.To };
      Move = new Vector3d[4];
      Weighting = new double[4] { strength, strength, strength, strength };
      normal = plane.ZAxis;
    }

    public override void Calculate(List<Particle> p)
    {
      var pos = GetCurrentPositions(p);
      var LAVec = pos[1] - pos[0];
      var LBVec = pos[3] - pos[2];

      if (LAVec.IsTiny() || LBVec.IsTiny())
      {
        // A zero-length segment has no direction, so nothing moves and Unitize is never called on
        // it.
        Move[3] = Move[2] = Move[1] = Move[0] = Vector3d.Zero;
      }

      else
      {
        double LALength = LAVec.Length;
        double LBLength = LBVec.Length;
        var LAUnit = LAVec;
        LAUnit.Unitize();
        var LBUnit = LBVec;
        LBUnit.Unitize();

        var signumVec = Vector3d.CrossProduct(normal, LAVec);
        signumVec.Unitize();
        // With normal Z and A along X, signumVec is Y, and a positive projection means B already
        // turns the right way.
        double signumProj = signumVec * LBVec;

        if (signumProj < 0)
        {
          if (LALength > LBLength)
          {
            // This is the part of B that lies across A; quarter moves of opposite sign on B's ends
            // shrink it so B swings back through A's direction while the longer line stays put.
            var across = LBVec - (LBVec * LAUnit) * LAUnit;
            Move[2] = 0.25 * across;
            Move[3] = -Move[2];
            Move[0] = Move[1] = Vector3d.Zero;
          }

          else
          {
            var across = LAVec - (LAVec * LBUnit) * LBUnit;
            Move[0] = 0.25 * across;
            Move[1] = -Move[0];
            Move[3] = Move[2] = Vector3d.Zero;
          }
        }

        else if (signumProj == 0)
        {
          // When B is exactly parallel to A, it gets a full unit nudge sideways to break the tie.
          Move[0] = Move[2] = signumVec;
          Move[1] = Move[3] = -signumVec;
        }

        else
        {
          // Target places B's end along normal × A, scaled down when B is longer.
          var moveB = 0.25 * (pos[2] + signumProj * signumVec - pos[3]);
          // For example, with A = (1,0,0) and B from the origin to (1,1,0), the target is (0,1,0),
          // so moveB is (-0.25,0,0), scaled by 1/√2.
          if (LBLength > LALength) moveB *= LALength / LBLength;
          var bisector = LAUnit + LBUnit;
          bisector.Unitize();
          // Reflects moveB through the bisector of the two unit directions, giving A the mirrored
          // move.
          var moveA = moveB - 2 * (moveB - bisector * (bisector * moveB));
          Move[3] = moveB;
          Move[1] = moveA;
          Move[0] = -Move[1];
          Move[2] = -Move[3];
        }
      }
    }
  }
}
