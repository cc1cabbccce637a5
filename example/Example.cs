/*
 * Builds a perpendicularity goal and a mirror goal over three points, runs the solver for 100
 * steps and prints each particle's final coordinates.
 */
#:project ../src/Solver.csproj
using KangarooSolver;
using KangarooSolver.Goals;
using Rhino.Geometry;

// Pulls two segments perpendicular and mirrors their ends across x = y.
var origin = new Point3d(0, 0, 0);
var endA = new Point3d(3, 0.5, 0);
var endB = new Point3d(1, 2, 0);
var goals = new List<GoalObject>
{
  new SignedPerpendicular(new Line(origin, endA), new Line(origin, endB), new Plane(origin, new Vector3d(0, 0, 1)), 1),
  new Symmetry(new List<Point3d> { endA }, new List<Point3d> { endB }, new List<Point3d>(), new Plane(origin, new Vector3d(1, -1, 0)), 1)
};

var solver = new Solver();
// Points within 0.001 of each other share a particle, so the origin both lines start from is moved
// as one particle, as are the ends that both goals name.
foreach (var goal in goals) solver.AssignPIndex(goal, 0.001);
for (int i = 0; i < 100; i++) solver.Step(goals);
foreach (var particle in solver.Particles)
{
  Console.WriteLine($"{particle.Position.X:F3} {particle.Position.Y:F3} {particle.Position.Z:F3}");
}
