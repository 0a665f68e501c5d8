namespace EVTARO.API.Remoting.Common
{
    using System.ComponentModel;

    static class EnumExtensions
    {
        /// <summary>
        /// Maps by member name, not by number, so the two enums can be numbered differently. A
        /// remote value with no case here, including any added to the remote enum later, falls to
        /// the default and throws. Each new remote member therefore needs its own case.
        /// </summary>
        internal static Country ToApi(this EVTARO.Rpc.Enums.Country country)
        {
            // Unknown is mapped explicitly like every other member. It is not used as a catch-all
            // for unmapped input.
            switch(country)
            {
                case EVTARO.Rpc.Enums.Country.Unknown:
                    return Country.Unknown;
                case EVTARO.Rpc.Enums.Country.Worldwide:
                    return Country.Worldwide;
                case EVTARO.Rpc.Enums.Country.Usa:
                    return Country.USA;
                case EVTARO.Rpc.Enums.Country.Canada:
                    return Country.Canada;
                case EVTARO.Rpc.Enums.Country.SouthAfrica:
                    return Country.SouthAfrica;
                case EVTARO.Rpc.Enums.Country.Uk:
                    return Country.UK;
                case EVTARO.Rpc.Enums.Country.Europe:
                    return Country.Europe;
                case EVTARO.Rpc.Enums.Country.Ireland:
                    return Country.Ireland;
                case EVTARO.Rpc.Enums.Country.Australia:
                    return Country.Australia;
                case EVTARO.Rpc.Enums.Country.Malaysia:
                    return Country.Malaysia;
                case EVTARO.Rpc.Enums.Country.Singapore:
                    return Country.Singapore;
                case EVTARO.Rpc.Enums.Country.China:
                    return Country.China;
                case EVTARO.Rpc.Enums.Country.Japan:
                    return Country.Japan;
                case EVTARO.Rpc.Enums.Country.India:
                    return Country.India;
                case EVTARO.Rpc.Enums.Country.Korea:
                    return Country.Korea;
                case EVTARO.Rpc.Enums.Country.Taiwan:
                    return Country.Taiwan;
                case EVTARO.Rpc.Enums.Country.Thailand:
                    return Country.Thailand;
                case EVTARO.Rpc.Enums.Country.Finland:
                    return Country.Finland;
                case EVTARO.Rpc.Enums.Country.Norway:
                    return Country.Norway;
                case EVTARO.Rpc.Enums.Country.Sweden:
                    return Country.Sweden;
                case EVTARO.Rpc.Enums.Country.Philippines:
                    return Country.Philippines;
                case EVTARO.Rpc.Enums.Country.Indonesia:
                    return Country.Indonesia;
                default:
                    // Thrown with no message or argument name, so callers see only the exception
                    // type. There is no fallback to Unknown for unmapped values.
                    throw new InvalidEnumArgumentException();
            }
        }
    }
}
namespace EVTARO.API.Remoting.Common
{
    using System;

    /// <summary>
    /// Captures an index and an id (useful for base classes only)
    /// </summary>
    class IdentifiableAndIndexed : Identifiable, IIndexed
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="id">identity</param>
        protected IdentifiableAndIndexed(int index, Guid id)
            : base(id)
        {
            // Any int is accepted and stored unchanged. The documented -1 convention is not
            // enforced here.
            Index = index;
        }

        /// <summary>
        /// Zero based index, -1 if not relevant
        /// </summary>
        public int Index { get; }
    }

    /// <summary>
    /// Captures an index (useful for base classes only)
    /// </summary>
    class Indexed : IIndexed
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="index">index</param>
        protected Indexed(int index)
        {
            // Any int is accepted and stored unchanged. The documented -1 convention is not
            // enforced here.
            Index = index;
        }

        /// <summary>
        /// Zero based index, -1 if not relevant
        /// </summary>
        public int Index { get; }
    }
}
namespace EVTARO.API.Remoting
{
    public enum BuildingDirection
    {
        /// <summary>
        /// Each enum's explicit numbers are part of the public contract. Zero is always Unknown, so
        /// an unset or default value reads as Unknown. Renumbering a member changes what existing
        /// integer values mean.
        /// </summary>
        Unknown = 0,
        Direction1 = 1,
        Direction2 = 2,
    }

    /// <summary>
    /// Defines the outcome of checks
    /// </summary>
    public enum CheckStatus
    {
        Unknown = 0,
        NotRequired = 1,
        NotApplicable = 2,
        Pass = 3,
        Warning = 4,
        Fail = 5,
        Invalid = 6,
        Beyond = 7,
        Error = 8,
    }

    /// <summary>
    /// Defines the general entity type that reports and requires functionality may be associated
    /// with.
    /// </summary>
    public enum EntityType
    {
        Unknown = 0,
        ConstructionPoint = 1,
        ConstructionPointGroup = 2,
        HorizontalConstructionPlane = 3,
        VerticalConstructionPlane = 4,
        SlopedConstructionPlane = 5,
        Member = 6,
        SlabItem = 7,
        Slab = 8,
        StructuralWall = 9,
        Roof = 10,
        WindWall = 11,
        Pile = 12,
        SlabOpening = 13,
        SlabPatch = 14,
        Loadcase = 15,
        Combination = 16,
        Envelope = 17,
        Support = 18,
    }

    /// <summary>
    /// Defines the head code of the database
    /// </summary>
    public enum HeadCode
    {
        Unknown = 0,
        BS = 1,
        AISC = 2,
        EC = 3,
        UnitedStatesAISC = 4,
        EuropeEC = 5,
        UnitedKingdomEC = 6,
        IrelandEC = 7,
        SingaporeEC = 8,
        MalaysiaEC = 9,
        India = 10,
        UnitedKingdomBS = 11,
        SouthAfricaBS = 12,
        SingaporeBS = 13,
        MalaysiaBS = 14,
        Australia = 15,
        IrelandBS = 16,
        CzechRepublicEC = 17,
        EstoniaEC = 18,
        FinlandEC = 19,
        NorwayEC = 20,
        SwedenEC = 21,
    }

    /// <summary>
    /// Identifies object as an entity
    /// </summary>
    public interface IEntity
    {
        /// <summary>
        /// Lets callers tell which kind of entity an object is without type checks.
        /// </summary>
        EntityType EntityType { get; }
    }

    /// <summary>
    /// Redefines the method of a specifier using a three-state system
    /// </summary>
    public enum Tristate
    {
        /// <summary>
        /// Unknown is zero so that a default value is distinguishable from an explicit None.
        /// </summary>
        Unknown = 0,
        None = 1,
        Negative = 2,
        Positive = 3,
    }
}
namespace EVTARO.API.Remoting.Common
{
    using System;

    /// <summary>
    /// Identifiable entities are typically database entries that have an identifier
    /// </summary>
    public interface IIdentifiable
    {
        /// <summary>
        /// Unique identifier
        /// </summary>
        Guid Id { get; }
    }

    /// <summary>
    /// Index object
    /// </summary>
    public interface IIndexed
    {
        /// <summary>
        /// The index is meant to be zero based, with -1 where it is not relevant, as stated on the
        /// implementing classes.
        /// </summary>
        int Index { get; }
    }
}
namespace EVTARO.API.Remoting.Document
{
    using EVTARO.API.Remoting.Structure;
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// A common base type for all documents
    /// </summary>
    public interface IDocument
    {
        /// <summary>
        /// Unique identifier of the model
        /// </summary>
        Guid ModelId { get; }

        /// <summary>
        /// The path to the document
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Closes the document
        /// </summary>
        /// <param name="force">force</param>
        Task<bool> CloseAsync(bool force);

        /// <summary>
        /// Saves the document to the specified path
        /// </summary>
        /// <param name="path">path</param>
        /// <param name="coreOnly">coreOnly - only save the core parts of the model</param>
        Task<bool> SaveToAsync(string path, bool coreOnly);

        /// <summary>
        /// Model for the document
        /// </summary>
        Task<IModel> GetModelAsync();
    }
}
namespace EVTARO.API.Remoting.Geometry
{
    using System.Collections.Generic;

    /// <summary>
    /// Captures an arc segment in a plane
    /// </summary>
    public interface IArcSegment2D : ISegment2D
    {
        IPoint2D Centre { get; }
        double Radius { get; }
        Orientation Orientation { get; }
    }

    /// <summary>
    /// Captures an arc segment in 3d space
    /// </summary>
    public interface IArcSegment3D : ISegment3D
    {
        IPoint3D Centre { get; }
        double Radius { get; }
        IVector3D Normal { get; }
        Orientation Orientation { get; }
    }

    /// <summary>
    /// Captures a triad of normal mutually perpendicular axes
    /// </summary>
    public interface IAxisTriad
    {
        IVector3D XAxis { get; }
        IVector3D YAxis { get; }
        IVector3D ZAxis { get; }
    }

    /// <summary>
    /// Captures a local coordinate system
    /// </summary>
    public interface ILocalCoordSystem3D
    {
        IPoint3D Origin { get; }
        IAxisTriad Axis { get; }
    }

    /// <summary>
    /// Captures an infinite plane
    /// </summary>
    public interface IPlane
    {
        IPoint3D Origin { get; }
        IVector3D Normal { get; }
        ILocalCoordSystem3D LCS { get; }
        /// <summary>
        /// Converts a point given in the plane's local 2D coordinates into global 3D coordinates,
        /// using the plane's local coordinate system.
        /// </summary>
        IPoint3D Local2Global(IPoint2D point);
    }

    /// <summary>
    /// Captures a 2d point
    /// </summary>
    public interface IPoint2D
    {
        double X { get; }
        double Y { get; }
    }

    /// <summary>
    /// Captures a 3d point
    /// </summary>
    public interface IPoint3D
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
    }

    /// <summary>
    /// Captures a 2d polygon given by a sequence of vertices
    /// </summary>
    public interface IPolygon2D
    {
        /// <summary>
        /// The vertices are an ordered sequence, so their order defines the edges.
        /// </summary>
        IReadOnlyList<IPoint2D> Vertices { get; }
    }

    /// <summary>
    /// Captures a composite 2d polygon
    /// </summary>
    public interface IPolygonWithHoles2D
    {
        IPolygon2D Contour { get; }
        /// <summary>
        /// The holes are separate polygons that lie inside the contour.
        /// </summary>
        IReadOnlyList<IPolygon2D> Holes { get; }
    }

    /// <summary>
    /// Captures a segment on a 2d plane
    /// </summary>
    public interface ISegment2D
    {
        /// <summary>
        /// The type of segment
        /// </summary>
        SegmentType Type { get; }

        /// <summary>
        /// Gets the point for this location
        /// </summary>
        IPoint2D GetPoint(Location loc);

        /// <summary>
        /// The length of the segment
        /// </summary>
        double Magnitude { get; }
    }

    /// <summary>
    /// Captures a segment is space
    /// </summary>
    public interface ISegment3D
    {
        /// <summary>
        /// The type of segment
        /// </summary>
        SegmentType Type { get; }

        /// <summary>
        /// Gets the point for this location
        /// </summary>
        IPoint3D GetPoint(Location loc);

        /// <summary>
        /// Gets the point given the local x
        /// </summary>
        IPoint3D GetPoint(double localX);

        /// <summary>
        /// Gets the LCS for the indicated local x
        /// </summary>
        ILocalCoordSystem3D GetLCS(double localX);

        /// <summary>
        /// The length of the segment
        /// </summary>
        double Magnitude { get; }
    }

    /// <summary>
    /// Captures a 3d vector 
    /// </summary>
    public interface IVector3D
    {
        double X { get; }
        double Y { get; }
        double Z { get; }
    }

    /// <summary>
    /// Defines a linear position on a segment
    /// </summary>
    public enum Location
    {
        Unknown = 0,
        Start = 1,
        End = 2,
        Centre = 3,
    }

    /// <summary>
    /// Defines a sense of rotation about an axis
    /// </summary>
    public enum Orientation
    {
        Unknown = 0,
        Clockwise = 1,
        Counterclockwise = 2,
    }

    /// <summary>
    /// Defines the type of segment
    /// </summary>
    public enum SegmentType
    {
        Unknown = 0,
        Line = 1,
        Arc = 2,
    }
}
namespace EVTARO.API.Remoting.Loading
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using EVTARO.API.Remoting.Common;
    using EVTARO.API.Remoting.Geometry;
    using EVTARO.API.Remoting.Solver;

    /// <summary>
    /// Defines a pseudo member loading case class
    /// </summary>
    public enum CombinationClass
    {
        Unknown = 0,
        Gravity = 1,
        Lateral = 2,
        SeismicElf = 3,
        VibrationMass = 4,
        SeismicRsa = 5,
    }

    /// <summary>
    /// Defines member length long term distance measuring type
    /// </summary>
    public enum DistanceMeasuring
    {
        Unknown = 0,
        AlongElement = 1,
        InProjection = 2,
    }

    /// <summary>
    /// Defines the loadcase type plus additional information to identify loadcase with specialist properties
    /// </summary>
    public enum ExtendedLoadcaseType
    {
        Unknown = 0,
        Dead = 1,
        SelfWeight = 2,
        SlabDry = 3,
        SlabWet = 4,
        Imposed = 5,
        RoofImposed = 6,
        Wind = 7,
        Snow = 8,
        SnowDrift = 9,
        SeismicElf = 10,
        Temperature = 11,
        Settlement = 12,
        SeismicRsa = 13,
        SnowVolume2 = 14,
        SnowVolume3 = 15,
        Ice = 16,
        ImposedOther = 17,
        AncillaryDead = 18,
        AncillaryLive = 19,
        PipeworkEmpty = 20,
        PipeworkContent = 21,
        CableTrayEmpty = 22,
        CableTrayContent = 23,
        PipeworkTesting = 24,
        PipeworkContentDead = 25,
        PipeworkTestingDead = 26,
    }

    /// <summary>
    /// Defines the factoring type
    /// </summary>
    public enum FactoringType
    {
        Unknown = 0,
        Ec = 1,
        Asd = 2,
        Lrfd = 3,
        Bs = 4,
        IndiaWs = 5,
        Australia = 6,
        IndiaLs = 7,
    }

    /// <summary>
    /// A combination is itself a loading case, so it shares Name, Index and Id with loadcases and
    /// envelopes.
    /// </summary>
    public interface ICombination : ILoadingCase, IIndexed, IIdentifiable, IEntity
    {
        int Count { get; }
        /// <summary>
        /// Takes a position within the combination. Count gives how many positions there are.
        /// </summary>
        Task<ILoadcase> GetLoadcaseAsync(int index);
        /// <summary>
        /// Returns the factors synchronously, unlike GetLoadcaseAsync. The same position index is
        /// used for both calls.
        /// </summary>
        ILoadcaseFactors GetFactors(int index);
        CombinationClass CombinationClass { get; }
        bool Active { get; }
        bool Strength { get; }
        bool LiveLoadReductions { get; }
        bool Service { get; }
        FactoringType FactoringType { get; }
        double Kamplifier { get; }
        KamplifierTarget KamplifierTarget { get; }
        bool AutoKamplifier { get; }
        KamplifierSource KamplifierSource { get; }
        Tristate NhlX { get; }
        Tristate NhlY { get; }
        double NhlStrengthFactorX { get; }
        double NhlStrengthFactorY { get; }
        double NhlServiceFactorX { get; }
        double NhlServiceFactorY { get; }
        /// <summary>
        /// Refers to another loading case by identity rather than by object.
        /// </summary>
        Guid SLSId { get; }
    }

    /// <summary>
    /// Captures the combined displacements/rotations
    /// </summary>
    public interface IDisplacement
    {
        double Mx { get; }
        double My { get; }
        double Mz { get; }
        double Rx { get; }
        double Ry { get; }
        double Rz { get; }
        IVector3D Mov { get; }
        IVector3D Rot { get; }
    }

    /// <summary>
    /// An envelope groups combinations by their identity, and Count gives how many it holds.
    /// </summary>
    public interface IEnvelope : ILoadingCase, IIndexed, IIdentifiable, IEntity
    {
        int Count { get; }
        /// <summary>
        /// Returns only the combination identity. The combination itself must be looked up by
        /// matching its Id.
        /// </summary>
        Guid GetCombinationId(int index);
    }

    /// <summary>
    /// Captures a generic loadcase
    /// </summary>
    public interface ILoadcase : ILoadingCase, IIndexed, IIdentifiable, IEntity
    {
        LoadcaseType Type { get; }
        /// <summary>
        /// This overlaps Type combined with Speciality, giving a single value that carries both the
        /// base type and the specialist kind.
        /// </summary>
        ExtendedLoadcaseType ExtendedType { get; }
        LoadcaseSpeciality Speciality { get; }
        bool LiveLoadReductions { get; }
        double LongTerm { get; }
    }

    public interface ILoadcaseFactors
    {
        double StrengthFactor { get; }
        double ServiceFactor { get; }
        double ServiceQuasiFactor { get; }
    }

    /// <summary>
    /// Captures a generic loading case
    /// </summary>
    public interface ILoadingCase : IIndexed, IIdentifiable, IEntity
    {
        string Name { get; }
        string UserName { get; }
        /// <summary>
        /// This is a separate integer from Index. The two may differ, so do not substitute one for
        /// the other.
        /// </summary>
        int ReferenceIndex { get; }
    }

    /// <summary>
    /// Generic loading combined with location
    /// </summary>
    public interface ILoadingValue
    {
        double Value { get; }
        LoadingValueLocation Location { get; }
    }

    public interface IMemberLoading : IIdentifiable
    {
        LoadingCaseType Type { get; }
        AnalysisType Analysis { get; }
        LoadingResultType ResultType { get; }
        Guid MemberId { get; }
        /// <summary>
        /// A single position may yield more than one value, each tagged with its own
        /// LoadingValueLocation. Callers should not assume exactly one result.
        /// </summary>
        Task<IEnumerable<ILoadingValue>> GetValueAsync(LoadingValueOptions options, LoadingDirection direction, int spanIndex, double position, CancellationToken cancelationToken = default);
        /// <summary>
        /// Type defaults to Unknown when no filter is given. The token defaults to none, so the
        /// remote call cannot be cancelled unless a token is supplied.
        /// </summary>
        Task<IEnumerable<IPointOfInterest>> GetPointOfInterest(LoadingValueOptions options, LoadingDirection direction, PointOfInterestType type = PointOfInterestType.Unknown, CancellationToken cancelationToken = default);
    }

    public interface IPointOfInterest
    {
        PointOfInterestType Type { get; }
        LoadingValueType ValueType { get; }
        int SpanIndex { get; }
        double Position { get; }
    }

    /// <summary>
    /// Defines how the factor is managed across capacity and strength checks
    /// </summary>
    public enum KamplifierSource
    {
        Unknown = 0,
        X = 1,
        Y = 2,
        AverageXy = 3,
        MaximumXy = 4,
    }

    /// <summary>
    /// Defines what the kamplifier is meant to be applied to
    /// </summary>
    public enum KamplifierTarget
    {
        Unknown = 0,
        LateralLoads = 1,
        AllLoads = 2,
    }

    /// <summary>
    /// Defines direction of load
    /// </summary>
    public enum LoadDirection
    {
        Unknown = 0,
        Z = 1,
        X = 2,
        Y = 3,
        Zg = 4,
        Yg = 5,
        Xg = 6,
        U = 7,
        V = 8,
    }

    /// <summary>
    /// Defines the load source (applicable for certain load types)
    /// </summary>
    public enum LoadSourceType
    {
        Unknown = 0,
        User = 1,
        Solver = 2,
        Decomposition1Way = 3,
        Decomposition2Way = 4,
        DecompositionWind = 5,
        Analysis3dMeshForce = 6,
        IncomingElement = 7,
        DecompositionSimpleWind = 8,
        DecompositionAncillary = 9,
    }

    /// <summary>
    /// Defines load type enumeration
    /// </summary>
    public enum LoadType
    {
        Unknown = 0,
        Point = 1,
        UniformLine = 2,
        UniformRectangular = 3,
        AreaElement = 4,
        VariableAreaElement = 5,
        Member = 6,
        Nodal = 7,
        VariablePolygonal = 8,
        ConstructionPlane = 9,
        Slab = 10,
        Settlement = 11,
        Temperature = 12,
        UniformPolygonal = 13,
        Perimeter = 14,
        Snow = 15,
        Diaphragm = 16,
        LineAncillary = 17,
    }

    /// <summary>
    /// Defines the loadcase specialist types
    /// </summary>
    public enum LoadcaseSpeciality
    {
        Unknown = 0,
        None = 1,
        SelfWeight = 2,
        SlabDry = 3,
        SlabWet = 4,
        RoofLive = 5,
        SnowDrift = 6,
        SnowVolume2 = 7,
        SnowVolume3 = 8,
        Ice = 9,
        ImposedOther = 10,
        AncillaryDead = 11,
        AncillaryLive = 12,
        PipeworkEmpty = 13,
        PipeworkContent = 14,
        CableTrayEmpty = 15,
        CableTrayContent = 16,
    }

    /// <summary>
    /// Defines the base type of a loadcase
    /// </summary>
    public enum LoadcaseType
    {
        Unknown = 0,
        Dead = 1,
        Imposed = 2,
        Wind = 3,
        Snow = 4,
        SeismicElf = 5,
        Temperature = 6,
        Settlement = 7,
        SeismicRsa = 8,
        SeismicRsaTorsion = 9,
    }

    /// <summary>
    /// Defines concreate type loading cases
    /// </summary>
    public enum LoadingCaseType
    {
        Unknown = 0,
        Loadcase = 1,
        Combination = 2,
        Envelope = 3,
    }

    /// <summary>
    /// Defines the member local direction
    /// </summary>
    public enum LoadingDirection
    {
        Unknown = 0,
        Axial = 1,
        Major = 2,
        Minor = 3,
        MajorPrincipal = 4,
        MinorPrincipal = 5,
    }

    /// <summary>
    /// Result type of member loading
    /// </summary>
    public enum LoadingResultType
    {
        Unknown = 0,
        Base = 1,
        NotionalLoadsDirection1Positive = 2,
        NotionalLoadsDirection2Positive = 3,
        NotionalLoadsDirection1Negative = 4,
        NotionalLoadsDirection2Negative = 5,
    }

    /// <summary>
    /// Defines summary enumeration for the location of the loading type
    /// </summary>
    [Flags]
    public enum LoadingValueLocation
    {
        Unknown = 0,
        Exact = 1,
        Left = 2,
        Right = 4,
        Positive = 8,
        Negative = 16,
    }

    /// <summary>
    /// Defines summary enumeration for interrogation of loading types
    /// </summary>
    public enum LoadingValueType
    {
        Unknown = 0,
        Force = 1,
        Moment = 2,
        Displacement = 3,
        Deflection = 4,
        Camber = 5,
        CamberedDeflection = 6,
        EccentricityMoment = 7,
    }

    /// <summary>
    /// Defines summary enumeration for member load types
    /// </summary>
    public enum MemberLoadType
    {
        Unknown = 0,
        Force = 1,
        Moment = 2,
        Udl = 3,
        Vdl = 4,
        Trapezoidal = 5,
        FullUdl = 6,
        EccMoment = 7,
        UdTorsionMoment = 8,
        VdTorsionMoment = 9,
        FullUdTorsionMoment = 10,
    }

    /// <summary>
    /// Point of interest relating to a ILoadingValue
    /// </summary>
    public enum PointOfInterestType
    {
        Unknown = 0,
        Zero = 1,
        Maximum = 2,
        Minimum = 3,
    }

    /// <summary>
    /// Defines the load case classifications for member load combinations for member checking
    /// </summary>
    public enum SeismicCombinationValueType
    {
        Unknown = 0,
        Design = 1,
        Static = 2,
        Seismic = 3,
        StaticPlusSeismic = 4,
        StaticMinusSeismic = 5,
    }
}
namespace EVTARO.API.Remoting.Materials
{
    /// <summary>
    /// Defines the density class of concrete
    /// </summary>
    public enum ConcreteDensityClass
    {
        Unknown = 0,
        Class20 = 1,
        Class18 = 2,
        Class16 = 3,
        Class14 = 4,
        Class12 = 5,
        Class10 = 6,
    }

    /// <summary>
    /// Defines the type of concrete
    /// </summary>
    public enum ConcreteType
    {
        Unknown = 0,
        Normal = 1,
        Lightweight = 2,
    }

    /// <summary>
    /// Defines the strategy to use when calculating properties for a section
    /// </summary>
    public enum CrackedOption
    {
        Unknown = 0,
        Yes = 1,
        No = 2,
        Auto = 3,
    }

    /// <summary>
    /// Engineering materials used to define material properties in calcuations
    /// </summary>
    public interface IHaveMaterial
    {
        IMaterial Material { get; }
    }

    /// <summary>
    /// Captures a generic material
    /// </summary>
    /// <remarks>
    /// Materials include mechanical properties but also
    /// code references.
    /// </remarks>
    public interface IMaterial
    {
        MaterialType Type { get; }
        string Name { get; }
        HeadCode HeadCode { get; }
        double PoissonsRatio { get; }
        double ShearModulus { get; }
        double ThermalExpansionCoefficient { get; }
    }

    /// <summary>
    /// Defines the material type
    /// </summary>
    public enum MaterialType
    {
        Unknown = 0,
        Steel = 1,
        Concrete = 2,
        Timber = 3,
        General = 4,
        ColdFormed = 5,
        ColdRolled = 6,
    }
}
namespace EVTARO.API.Remoting.Reinforcement
{
    /// <summary>
    /// Defines the geometric arrangement of the reinforcement
    /// </summary>
    public enum ReinforcementGeometry
    {
        Unknown = 0,
        Bar = 1,
        Mesh = 2,
    }

    public interface IReinforcementGrade
    {
        string Name { get; }
        ReinforcementGeometry Geometry { get; }
        double Strength { get; }
        string DetailingPrefix { get; }
        bool UserDefined { get; }
        double ElasticModulus { get; }
        double PartialSafetyFactor { get; }
        ReinforcementRibType RibType { get; }
    }

    public interface IReinforcementSize
    {
        IReinforcementGrade Grade { get; }
        bool UserDefined { get; }
        string Size { get; }
        string Description { get; }
    }

    /// <summary>
    /// Defines the rib geometry of the reinforcement
    /// </summary>
    public enum ReinforcementRibType
    {
        Unknown = 0,
        Plain = 1,
        Type1 = 2,
        Type2 = 3,
        Deformed = 4,
    }

    /// <summary>
    /// Defines the physical instance of reinforcement that has been provided
    /// </summary>
    public enum UsedReinforcement
    {
        Unknown = 0,
        Mesh = 1,
        BarsXy = 2,
        BarsX = 3,
        BarsY = 4,
    }
}
namespace EVTARO.API.Remoting.Sections
{
    /// <summary>
    /// Defines the type of section
    /// </summary>
    public enum ExtendedSectionType
    {
        Unknown = 0,
        Simple = 1,
        Encased = 2,
        Westok = 3,
        ConcreteFilled = 4,
        SolverElement = 5,
        SolverSpring = 6,
        LinkElement = 7,
    }

    /// <summary>
    /// Defines a generic cross-section that can be constructed using any type of member
    /// </summary>
    public interface IExtendedSection
    {
        ExtendedSectionType ExtendedType { get; }
        double TotalDepth { get; }
        double TotalBreadth { get; }
        string Name { get; }
        double TorsionConstant { get; }
        double MajorAxisSecondMomentOfArea { get; }
        double MinorAxisSecondMomentOfArea { get; }
        double CrossSectionalArea { get; }
        double ShearAreaLoadedParallelToMinorAxis { get; }
        double ShearAreaLoadedParallelToMajorAxis { get; }
        /// <summary>
        /// The spring and link sections are separate properties on the same section. The
        /// ExtendedType tells which kind the section is.
        /// </summary>
        ISpringSection SpringSection { get; }
        ILinkElementSection LinkElementSection { get; }
    }

    public interface ILinkElementSection
    {
        ISpringSection SpringX { get; }
        ISpringSection SpringY { get; }
        ISpringSection SpringZ { get; }
    }

    /// <summary>
    /// The tension and compression stiffness and force limits are given separately for both the
    /// axial and torsional actions.
    /// </summary>
    public interface ISpringSection
    {
        double LinearSpringStiffness { get; }
        double RotationalSpringStiffness { get; }
        double AxialStiffnessKTension { get; }
        double AxialFMaxTension { get; }
        double AxialStiffnessKCompression { get; }
        double AxialFMaxCompression { get; }
        double TorsionalStiffnessKTension { get; }
        double TorsionalFMaxTension { get; }
        double TorsionalStiffnessKCompression { get; }
        double TorsionalFMaxCompression { get; }
    }
}
namespace EVTARO.API.Remoting.Solver
{
    using System;

    /// <summary>
    /// Defines the type of load analysis
    /// </summary>
    public enum AnalysisType
    {
        Unknown = 0,
        None = 1,
        FirstOrderLinear = 2,
        FirstOrderNonLinear = 3,
        SecondOrderLinear = 4,
        SecondOrderNonLinear = 5,
        GrillageChaseDown = 6,
        FEChaseDown = 7,
        FirstOrderVibration = 8,
        /// <summary>
        /// Buckling, vibration and seismic analyses are listed alongside the linear and nonlinear
        /// kinds. Each one is a separate value rather than a combination.
        /// </summary>
        SecondOrderBuckling = 9,
        SeismicVibration = 10,
        FirstOrderRsaSeismic = 11,
        SecondOrderRsaSeismic = 12,
        SequentialLoading = 13,
    }

    /// <summary>
    /// Defines a model's degree of freedom.
    /// </summary>
    [Flags]
    public enum DegreeOfFreedom
    {
        Free = 0,
        Fx = 1,
        Fy = 2,
        Fz = 4,
        /// <summary>
        /// The rotational flags start at 16 rather than 8. Code that builds masks must use these
        /// members and not assume consecutive bits.
        /// </summary>
        Mx = 16,
        My = 32,
        Mz = 64,
    }

    /// <summary>
    /// Defines a member's direction on a solver model
    /// </summary>
    public enum Direction
    {
        Unknown = 0,
        Major = 1,
        Minor = 2,
        Axial = 3,
    }
}
