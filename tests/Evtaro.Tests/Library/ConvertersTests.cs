using System.ComponentModel;
using EVTARO.API.Remoting.Geometry;
using EVTARO.API.Remoting.Materials;
using EVTARO.API.Remoting.Reinforcement;
using EVTARO.API.Remoting.Sections;
using RpcEnums = EVTARO.Rpc.Enums;
using RpcGeometry = EVTARO.Rpc.Geometry;
using RpcMaterials = EVTARO.Rpc.Materials;
using RpcSections = EVTARO.Rpc.Sections;

namespace Evtaro.Tests.Library;

public class ConvertersTests
{
    [Fact]
    public void Geometry_and_reinforcement_converters_reject_a_value_they_do_not_name_as_an_invalid_enum_argument()
    {
        Assert.Throws<InvalidEnumArgumentException>(() => ((RpcGeometry.Location)99).ToApi());
        Assert.Throws<InvalidEnumArgumentException>(() => ((RpcGeometry.Orientation)99).ToApi());
        Assert.Throws<InvalidEnumArgumentException>(() => ((Orientation)99).ToRpc());
        Assert.Throws<InvalidEnumArgumentException>(() => ((RpcGeometry.SegmentType)99).ToApi());
        Assert.Throws<InvalidEnumArgumentException>(() => ((RpcEnums.ReinforcementRibType)99).ToApi());
        Assert.Throws<InvalidEnumArgumentException>(() => ((RpcEnums.ReinforcementGeometry)99).ToApi());
        Assert.Throws<InvalidEnumArgumentException>(() => ((RpcEnums.UsedReinforcement)99).ToApi());
    }

    [Fact]
    public void Material_converters_throw_the_exception_each_one_declares()
    {
        Assert.Throws<InvalidEnumArgumentException>(() => ((RpcMaterials.ConcreteType)99).ToApi());
        Assert.Throws<InvalidEnumArgumentException>(() => ((RpcMaterials.ConcreteDensityClass)99).ToApi());
        Assert.Throws<InvalidEnumArgumentException>(() => ((RpcMaterials.MemberConstruction)99).ToApi());
        Assert.Throws<InvalidEnumArgumentException>(() => ((RpcMaterials.MemberFabrication)99).ToApi());
        Assert.Throws<InvalidOperationException>(() => ((RpcMaterials.CrackedOption)99).ToApi());
        Assert.Throws<InvalidOperationException>(() => ((RpcMaterials.MaterialType)99).ToApi());
        Assert.Throws<InvalidOperationException>(() => ((RpcSections.ExtendedSectionType)99).ToApi());
    }
}
