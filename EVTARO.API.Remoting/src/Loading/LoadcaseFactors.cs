/*
 * Copies the three factors of one loadcase within a combination from the wire message; Combination
 * builds one per position and returns it from GetFactors.
 */
namespace EVTARO.API.Remoting.Loading
{
  /// <summary>
  /// The factors one loadcase takes within a combination.
  /// </summary>
  internal sealed class LoadcaseFactors : ILoadcaseFactors
  {
    internal LoadcaseFactors(Rpc.Loading.LoadcaseFactors factors)
    {
      StrengthFactor = factors.StrengthFactor;
      ServiceFactor = factors.ServiceFactor;
      ServiceQuasiFactor = factors.ServiceQuasiFactor;
    }

    public double StrengthFactor { get; }

    public double ServiceFactor { get; }

    public double ServiceQuasiFactor { get; }
  }
}
