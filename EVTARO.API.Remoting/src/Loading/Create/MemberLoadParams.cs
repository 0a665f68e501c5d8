namespace EVTARO.API.Remoting.Loading.Create
{
    /// <summary>
    /// One load on a member span: its global direction, how it is measured, where it starts and
    /// ends as fractions of the span, and its value at each end.
    /// </summary>
    public class MemberLoadParams
    {
        public enum LoadDirectionGlobal
        {
            X,
            Y,
            Z,
        }

        public enum ApplicableMeasuring
        {
            AlongElement,
            InProjection,
        }

        public LoadDirectionGlobal Direction { get; set; }

        public ApplicableMeasuring Measuring { get; set; }

        public double StartPosition { get; set; }

        public double EndPosition { get; set; }

        public double StartValue { get; set; }

        public double EndValue { get; set; }

        /// <summary>
        /// Force: a point load at StartPosition of StartValue; otherwise distributed from
        /// StartPosition to EndPosition.
        /// </summary>
        public MemberLoadType Type { get; set; }
    }
}
