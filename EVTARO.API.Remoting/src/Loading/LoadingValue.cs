namespace EVTARO.API.Remoting.Loading
{
  /// <summary>
  /// One value of a member loading and where it lies at the requested position.
  /// </summary>
  internal sealed class LoadingValue : ILoadingValue
  {
    internal LoadingValue(Rpc.Loading.LoadingValue loadingValue)
    {
      Value = loadingValue.Value;
      Location = loadingValue.Location.ToApi();
    }

    public double Value { get; }

    public LoadingValueLocation Location { get; }
  }
}
