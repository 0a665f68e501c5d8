namespace EvtaroImporter.Readers.Xlsm;

/// <summary>Column indices for the v4.7-PS2 .xlsm cached-value band.</summary>
internal static class BandMap
{
    public const string SoftwareInputSheet = "SoftwareInput";
    public const string InputsSheet        = "Inputs";

    /// <summary>
    /// Header is at row 2 and data starts at row 3, so the first data record is row 3, not row 2.
    /// </summary>
    public const int DataStartRow = 3;          // header at row 2; data rows 3..N

    public static class Nodes
    {
        /// <summary>
        /// Each node has both an Id and a Label column. Members link by Id, and loads and supports
        /// link by label.
        /// </summary>
        public const int IdCol    = 10;   // NODE.1
        public const int LabelCol = 11;   // NODE.2
        public const int XCol     = 12;   // X-COORD.2
        public const int YCol     = 13;   // Y-COORD.2
        public const int ZCol     = 14;   // Z-COORD.2
    }

    public static class Members
    {
        public const int IdCol         = 32;  // MEM.33
        public const int LabelCol      = 33;  // MEM.34
        public const int INodeCol      = 34;  // I-NODE.2
        public const int JNodeCol      = 35;  // J-NODE.2
        public const int KNodeCol      = 36;  // K-NODE.2
        public const int RotateCol     = 37;  // ROTATE.2
        public const int SectionCol    = 38;  // SECTION.2
        public const int TypeCol       = 39;  // TYPE.2
        public const int DesignListCol = 40;  // DESIGN_LIST.2
        public const int MaterialCol   = 41;  // MATERIAL.2
        public const int DesignRuleCol = 42;  // DESIGN_RULE.2
    }

    public static class BoundaryConditions
    {
        public const int NodeLabelCol = 44;  // BOUNDARY.3
        public const int XCol         = 45;  // SUPPORT_X.2
        public const int YCol         = 46;  // SUPPORT_Y.2
        public const int ZCol         = 47;  // SUPPORT_Z.2
    }

    public static class Loadcases
    {
        public const int DescriptionCol = 49;  // LOADCASE_DESC.2
        public const int CategoryCol    = 50;  // LOAD_CATEGORY.2
        public const int XGravityCol    = 51;  // X_GRAVITY.2
        public const int YGravityCol    = 52;  // Y_GRAVITY.2
        public const int ZGravityCol    = 53;  // Z_GRAVITY.2
    }

    public static class Combinations
    {
        public const int DescriptionCol  = 55; // COMBO_DESC.2
        public const int SolveCol        = 56; // SOLVE_EQUATION
        public const int PDeltaCol       = 57; // USE_PDELTA
        public const int SrssCol         = 58; // USE_SRSS
        /// <summary>
        /// If each term is a BLC column followed by its factor column, the 9 terms span columns
        /// 59–76. Term k then has its BLC at 59+2k and its factor at 60+2k.
        /// </summary>
        public const int FirstTermBlcCol = 59; // first BLC term column (BLC + factor pairs)
        public const int TermCount       = 9;
    }

    public static class NodalLoads
    {
        public const int NodeLabelCol = 107;  // NODE_LABEL.2
        public const int TypeCol      = 108;  // TYPE.2
        public const int DirectionCol = 109;  // DIRECTION
        public const int MagnitudeCol = 110;  // MAGNITUDE.2
    }

    public static class DistributedLoads
    {
        public const int MemberLabelCol = 90; // MEMBER_LABEL
        public const int DirectionCol   = 91; // DIRECTION.2
        public const int StartMagCol    = 92; // START_MAGNITUDE
        public const int EndMagCol      = 93; // END_MAGNITUDE.2
        public const int StartLocCol    = 94; // START_LOCATION
        public const int EndLocCol      = 95; // END_LOCATION.2
    }

    public static class PointLoads
    {
        public const int MemberLabelCol = 122; // MEMBER_LABEL.4
        public const int DirectionCol   = 123; // DIRECTION.3
        public const int MagnitudeCol   = 124; // VALUE_.2
        public const int LocationCol    = 125; // LOCATION_.2
    }

    public static class MemberAdvanced
    {
        public const int LabelCol    = 128;  // MEMBER_LABEL.5
        public const int IReleaseCol = 129;  // RELEASE_STRING.3
        public const int JReleaseCol = 130;  // RELEASE_STRING.4
    }
}
