namespace EVTARO.API.Remoting
{
    using System.ComponentModel;

    internal static partial class EnumExtensions
    {
        internal static EVTARO.Rpc.Enums.HeadCode ToRpc(this HeadCode headCode)
        {
            switch (headCode)
            {
                case HeadCode.Unknown:
                    return EVTARO.Rpc.Enums.HeadCode.Unknown;
                case HeadCode.BS:
                    return EVTARO.Rpc.Enums.HeadCode.Bs;
                case HeadCode.AISC:
                    return EVTARO.Rpc.Enums.HeadCode.Aisc;
                case HeadCode.EC:
                    return EVTARO.Rpc.Enums.HeadCode.Ec;
                case HeadCode.UnitedStatesAISC:
                    return EVTARO.Rpc.Enums.HeadCode.UnitedStatesAisc;
                case HeadCode.EuropeEC:
                    return EVTARO.Rpc.Enums.HeadCode.EuropeEc;
                case HeadCode.UnitedKingdomEC:
                    return EVTARO.Rpc.Enums.HeadCode.UnitedKingdomEc;
                case HeadCode.IrelandEC:
                    return EVTARO.Rpc.Enums.HeadCode.IrelandEc;
                case HeadCode.SingaporeEC:
                    return EVTARO.Rpc.Enums.HeadCode.SingaporeEc;
                case HeadCode.MalaysiaEC:
                    return EVTARO.Rpc.Enums.HeadCode.MalaysiaEc;
                case HeadCode.India:
                    return EVTARO.Rpc.Enums.HeadCode.India;
                case HeadCode.UnitedKingdomBS:
                    return EVTARO.Rpc.Enums.HeadCode.UnitedKingdomBs;
                case HeadCode.SouthAfricaBS:
                    return EVTARO.Rpc.Enums.HeadCode.SouthAfricaBs;
                case HeadCode.SingaporeBS:
                    return EVTARO.Rpc.Enums.HeadCode.SingaporeBs;
                case HeadCode.MalaysiaBS:
                    return EVTARO.Rpc.Enums.HeadCode.MalaysiaBs;
                case HeadCode.Australia:
                    return EVTARO.Rpc.Enums.HeadCode.Australia;
                case HeadCode.IrelandBS:
                    return EVTARO.Rpc.Enums.HeadCode.IrelandBs;
                case HeadCode.CzechRepublicEC:
                    return EVTARO.Rpc.Enums.HeadCode.CzechRepublicEc;
                case HeadCode.EstoniaEC:
                    return EVTARO.Rpc.Enums.HeadCode.EstoniaEc;
                case HeadCode.FinlandEC:
                    return EVTARO.Rpc.Enums.HeadCode.FinlandEc;
                case HeadCode.NorwayEC:
                    return EVTARO.Rpc.Enums.HeadCode.NorwayEc;
                case HeadCode.SwedenEC:
                    return EVTARO.Rpc.Enums.HeadCode.SwedenEc;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        // Here rather than in EVTARO.API.Remoting.Sections, whose converter class is not partial.
        internal static EVTARO.Rpc.Catalog.SectionGroup ToRpc(this Sections.SectionGroup sectionGroup)
        {
            switch (sectionGroup)
            {
                case Sections.SectionGroup.SG_W:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgW;
                case Sections.SectionGroup.SG_HP:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgHp;
                case Sections.SectionGroup.SG_S:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgS;
                case Sections.SectionGroup.SG_WT:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgWt;
                case Sections.SectionGroup.SG_C:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgC;
                case Sections.SectionGroup.SG_MC:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgMc;
                case Sections.SectionGroup.SG_L:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgL;
                case Sections.SectionGroup.SG_2L:
                    return EVTARO.Rpc.Catalog.SectionGroup.Sg2L;
                case Sections.SectionGroup.SG_2LLBB:
                    return EVTARO.Rpc.Catalog.SectionGroup.Sg2Llbb;
                case Sections.SectionGroup.SG_2LSBB:
                    return EVTARO.Rpc.Catalog.SectionGroup.Sg2Lsbb;
                case Sections.SectionGroup.SG_2CBB:
                    return EVTARO.Rpc.Catalog.SectionGroup.Sg2Cbb;
                case Sections.SectionGroup.SG_HSSS:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgHsss;
                case Sections.SectionGroup.SG_HSSR:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgHssr;
                case Sections.SectionGroup.SG_HSSC:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgHssc;
                case Sections.SectionGroup.SG_PIPE:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgPipe;
                case Sections.SectionGroup.SG_BAR:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgBar;
                case Sections.SectionGroup.SG_FLT:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgFlt;
                case Sections.SectionGroup.SG_ROD:
                    return EVTARO.Rpc.Catalog.SectionGroup.SgRod;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }
    }
}
