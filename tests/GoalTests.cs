using System.Collections.Generic;
using KangarooSolver;
using KangarooSolver.Goals;
using Rhino.Geometry;
using Xunit;

public class GoalTests
{
  static readonly Plane XY = new Plane(new Point3d(0, 0, 0), new Vector3d(0, 0, 1));

  static Vector3d[] Moves(params Point3d[] points)
  {
    var particles = new List<Particle>();
    foreach (var point in points) particles.Add(new Particle(point));
    var goal = new SignedPerpendicular(0, 1, 2, 3, XY, 1);
    goal.Calculate(particles);
    return goal.Move;
  }

  [Fact]
  public void WrongSideMovesShorterSegmentAcrossLonger()
  {
    var move = Moves(new Point3d(0, 0, 0), new Point3d(2, 0, 0), new Point3d(0, 1, 0), new Point3d(1, 0, 0));
    Assert.Equal(new Vector3d(0, -0.25, 0), move[2]);
    Assert.Equal(new Vector3d(0, 0.25, 0), move[3]);
    Assert.Equal(move[2], move[0]);
    Assert.Equal(move[2], move[1]);
  }

  [Fact]
  public void ZeroLengthSegmentGivesNoMove()
  {
    var move = Moves(new Point3d(0, 0, 0), new Point3d(1, 1, 0), new Point3d(0, 0, 0), new Point3d(0, 0, 0));
    Assert.All(move, m => Assert.Equal(Vector3d.Zero, m));
  }
}
