/*
 * Checks that an AiscCatalog over an empty document from the shared fixture finds a section and a
 * material by name, and gives null for a section name it lacks.
 */
using EvtaroImporter.Model;
using EvtaroImporter.Writer;
using Evtaro.Tests.Library;

namespace Evtaro.Tests.Importer;

public class AiscCatalogTests(CreationFixture fixture) : IClassFixture<CreationFixture>
{
    [Fact]
    public async Task The_catalog_finds_sections_and_materials_by_name_through_the_stand_in()
    {
        var catalog = new AiscCatalog(await fixture.OpenEmptyAsync());

        var section = await catalog.FindSectionAsync(new Section("HSS6X6X1/4", "HSS6X6X1/4", SectionGroup.SquareHss), default);
        Assert.Equal("HSS6X6X1/4", section?.LongName);
        // The material is asked for by its first name, with an underscore, and comes back under
        // the spaced name.
        var material = await catalog.FindMaterialAsync(new Material("A992_Gr.50", "A992 Gr.50", MaterialKind.Steel), default);
        Assert.Equal("A992 Gr.50", material?.Name);
        Assert.Null(await catalog.FindSectionAsync(new Section("W14X999", "W14X999", SectionGroup.WAndM), default));
    }
}
