using System.Collections.Generic;
using Rhino.Geometry;

namespace KangarooSolver
{

  /// <summary>
  /// Hands goals their particles, then moves each particle by the weighted mean of the goals' moves.
  /// </summary>
  public class Solver
  {
    public List<Particle> Particles = new List<Particle>();

    public void AssignPIndex(GoalObject goal, double tolerance)
    {
      goal.PIndex = new int[goal.PPos.Length];
      for (int i = 0; i < goal.PPos.Length; i++)
      {
        var point = goal.PPos[i];
        var index = Particles.FindIndex(x => (x.Position - point).Length <= tolerance);
        if (index < 0)
        {
          index = Particles.Count;
          Particles.Add(new Particle(point));
        }
        goal.PIndex[i] = index;
      }
    }

    public void Step(List<GoalObject> goals)
    {
      var moveSum = new Vector3d[Particles.Count];
      var weightSum = new double[Particles.Count];
      foreach (var goal in goals)
      {
        goal.Calculate(Particles);
        for (int i = 0; i < goal.PIndex.Length; i++)
        {
          moveSum[goal.PIndex[i]] += goal.Weighting[i] * goal.Move[i];
          weightSum[goal.PIndex[i]] += goal.Weighting[i];
        }
      }

      // A particle that no goal names stays where it is.
      for (int i = 0; i < Particles.Count; i++)
      {
        if (weightSum[i] > 0) Particles[i].Position += (1 / weightSum[i]) * moveSum[i];
      }
    }
  }
}
