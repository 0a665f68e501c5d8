namespace EVTARO.API.Remoting.Loading
{
  /// <summary>
  /// A point of a member loading (zero, minimum or maximum) given by span and position.
  /// </summary>
  internal sealed class PointOfInterest : IPointOfInterest
  {
    internal PointOfInterest(Rpc.Loading.PointOfInterest pointOfInterest)
    {
      Type = pointOfInterest.Type.ToApi();
      ValueType = pointOfInterest.ValueType.ToApi();
      SpanIndex = pointOfInterest.SpanIndex;
      Position = pointOfInterest.Position;
    }

    public PointOfInterestType Type { get; }

    public LoadingValueType ValueType { get; }

    public int SpanIndex { get; }

    public double Position { get; }
  }
}
