namespace EVTARO.API.Remoting.Geometry
{
    internal sealed class AxisTriad : IAxisTriad
    {
        /// <summary>
        /// Takes the axes as [X, Y, Z], the order the Operations helpers return them in.
        /// </summary>
        internal AxisTriad((double, double, double)[] triad)
        {
            XAxis = new Vector3D(triad[0]);
            YAxis = new Vector3D(triad[1]);
            ZAxis = new Vector3D(triad[2]);
        }

        public IVector3D XAxis { get; }
        public IVector3D YAxis { get; }
        public IVector3D ZAxis { get; }
    }
}
