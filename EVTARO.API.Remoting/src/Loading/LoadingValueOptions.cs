namespace EVTARO.API.Remoting.Loading
{
  /// <summary>
  /// Selects which values a member loading returns: the kind of value and, for seismic
  /// combinations, which part of the combined value.
  /// </summary>
  public class LoadingValueOptions
  {
    public LoadingValueType ValueType { get; set; }

    public SeismicCombinationValueType SeismicValueType { get; set; }
  }
}
