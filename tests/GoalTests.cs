/*
 * Tests the two goals in two ways: Moves calls Calculate directly on hand-made particles and
 * returns the raw moves, while Run merges coincident points into particles through the Solver and
 * steps it a fixed number of times.
 */
using System.Collections.Generic;
using KangarooSolver;
using KangarooSolver.Goals;
using Rhino.Geometry;
using Xunit;

public class GoalTests
{
  static readonly Point3d Origin = new Point3d(0, 0, 0);
  static readonly Plane XY = new Plane(Origin, new Vector3d(0, 0, 1));

  static Vector3d[] Moves(params Point3d[] points)
  {
    var particles = new List<Particle>();
    foreach (var point in points) particles.Add(new Particle(point));
    // Indices 0 to 3 refer to the particles in the order they were passed, so the first segment is
    // points 0 to 1 and the second is points 2 to 3.
    var goal = new SignedPerpendicular(0, 1, 2, 3, XY, 1);
    goal.Calculate(particles);
    return goal.Move;
  }

  static List<Point3d> Run(int steps, params GoalObject[] goals)
  {
    var solver = new Solver();
    foreach (var goal in goals) solver.AssignPIndex(goal, 0.001);
    for (int i = 0; i < steps; i++) solver.Step(new List<GoalObject>(goals));
    return solver.Particles.ConvertAll(x => x.Position);
  }

  static List<Point3d> Points(params Point3d[] points) => new List<Point3d>(points);

  [Fact]
  public void WrongSideMovesShorterSegmentAcrossLonger()
  {
    // The first segment has length 2 and the second has length √2, so only the shorter segment's
    // ends are expected to move, by equal and opposite amounts.
    var move = Moves(Origin, new Point3d(2, 0, 0), new Point3d(0, 1, 0), new Point3d(1, 0, 0));
    var across = new Vector3d(0, -0.25, 0);
    Assert.Equal(new[] { default, default, across, -across }, move);
  }

  [Fact]
  public void ZeroLengthSegmentGivesNoMove()
  {
    // Points 2 and 3 coincide, so the second segment has zero length and every move is expected to
    // be zero.
    var move = Moves(Origin, new Point3d(1, 1, 0), Origin, Origin);
    Assert.Equal(new Vector3d[4], move);
  }

  [Fact]
  public void SymmetryMirrorsPairsAndPullsMidOntoPlane()
  {
    // The stub unitizes the normal (2,0,0) to (1,0,0), which gives the plane x = 1.
    var plane = new Plane(new Point3d(1, 0, 0), new Vector3d(2, 0, 0));
    var above = Points(new Point3d(3, 0, 0), new Point3d(2, 1, 1));
    var below = Points(new Point3d(-2, 1, 0), new Point3d(0, 2, 1));
    var moved = Run(1, new Symmetry(above, below, Points(new Point3d(4, 5, 6)), plane, 1));
    // Each point moves halfway toward its partner's mirror image. The mirror of (-2,1,0) is
    // (4,1,0), so (3,0,0) moves by (0.5,0.5,0). The mid point (4,5,6) is projected fully onto the
    // plane.
    Assert.Equal(Points(new Point3d(3.5, 0.5, 0), new Point3d(2, 1.5, 1), new Point3d(-1.5, 0.5, 0), new Point3d(0, 1.5, 1),
      new Point3d(1, 5, 6)), moved);
  }

  [Fact]
  public void SignedPerpendicularFromLinesEndsPerpendicularOnPositiveSide()
  {
    var p = Run(200, new SignedPerpendicular(new Line(Origin, new Point3d(2, 0, 0)), new Line(Origin, new Point3d(1, 1, 0)), XY, 1));
    // The shared origin merges into one particle.
    Assert.Equal(3, p.Count);
    Assert.Equal(0, (p[1] - p[0]) * (p[2] - p[0]), 9);
    // A positive triple product means the second segment lies counterclockwise of the first in the
    // XY plane.
    Assert.True(Vector3d.CrossProduct(XY.ZAxis, p[1] - p[0]) * (p[2] - p[0]) > 0);
  }

  [Fact]
  public void StepMovesByWeightedMeanOfMoves()
  {
    var mid = Points(new Point3d(2, 0, 0));
    var normal = new Vector3d(1, 0, 0);
    var moved = Run(1, new Symmetry(Points(), Points(), mid, new Plane(Origin, normal), 3),
      new Symmetry(Points(), Points(), mid, new Plane(new Point3d(4, 0, 0), normal), 1));
    // The moves are (-2,0,0) with weight 3 and (2,0,0) with weight 1. Their weighted mean is (3·-2
    // + 2)/4 = -1, which takes x from 2 to 1.
    Assert.Equal(Points(new Point3d(1, 0, 0)), moved);
  }
}
