using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using ClosedXML.Excel;
using EvtaroImporter.Model;
using EvtaroImporter.Readers.Xlsm.Translation;
using EvtaroImporter.Reading;

namespace EvtaroImporter.Readers.Xlsm;

/// <summary>
/// Reads a RISA-3D export workbook. Two phases:
/// 
///   Phase 1 (fast): cell-by-cell read of the node, member, boundary-condition,
///   basic-load-case and combination blocks of the "SoftwareInput" sheet.
///   Pure ClosedXML, no Excel. Returns model + errors + BLC catalog.
/// 
///   Phase 2 (slow): drive Excel over COM, open the workbook, cycle the selected
///   BLCs, and parse the load rows on each cycle. Populates
///   <see cref="Load"/> rows on the returned model.
/// 
/// This runs in two stages because Excel COM is heavyweight, and we want
/// phase-1 errors to surface without it. <see cref="ReadPreviewAsync"/> reads
/// the BLC catalog and row counts only.
/// </summary>
public sealed class XlsmReader : IStructuralModelReader
{
    private readonly IProgress<string>? _progress;
    private readonly XlsmReaderOptions _options;

    // Phase 2 per-BLC bulk-read cap: the last row fetched from each load block
    // in one bulk COM call.
    private const int Phase2MaxScanRow = 1000;

    /// <param name="progress">
    /// Optional progress sink. Used to report Excel cycling so the user sees
    /// activity during the slow part.
    /// </param>
    /// <param name="options">
    /// Reader-level options. Defaults to <see cref="XlsmReaderOptions.Strict"/>.
    /// </param>
    public XlsmReader(IProgress<string>? progress = null, XlsmReaderOptions? options = null)
    {
        _progress = progress;
        _options = options ?? XlsmReaderOptions.Strict;
    }

    public Task<PreviewResult> ReadPreviewAsync(string sourcePath, CancellationToken ct)
    {
        ct.ThrowIfCancellationRequested();
        _progress?.Report("Reading workbook (preview)...");

        var collector = new ErrorCollector();
        using var workbook = new XLWorkbook(sourcePath);
        var sheet = workbook.Worksheet(BandMap.SoftwareInputSheet);

        // Only BLC names + row counts. No coordinate/material translation is run.
        var blcResult = ReadBasicLoadCases(sheet, collector);

        return Task.FromResult(new PreviewResult(
            blcResult.Loadcases
                .Select(lc => new BasicLoadCasePreview(lc.Name, lc.Type))
                .ToList(),
            CountFilteredRows(sheet, BandMap.Nodes.LabelCol),
            CountFilteredRows(sheet, BandMap.Members.LabelCol),
            CountFilteredRows(sheet, BandMap.Combinations.DescriptionCol),
            collector.Errors));
    }

    public Task<ReadResult> ReadFullAsync(
        string sourcePath,
        IReadOnlyCollection<string> blcsToInclude,
        CancellationToken ct)
    {
        var progress = _progress;
        var options = _options;
        return Task.Run(() => DoReadFull(sourcePath, blcsToInclude, options, progress, ct), ct);
    }

    // ------------------------------------------------------------------
    // Full read
    // ------------------------------------------------------------------

    private static ReadResult DoReadFull(
        string sourcePath, IReadOnlyCollection<string> blcsToInclude,
        XlsmReaderOptions options, IProgress<string>? progress, CancellationToken ct)
    {
        ct.ThrowIfCancellationRequested();
        var collector = new ErrorCollector();

        progress?.Report("Reading workbook (Phase 1)...");

        WorkbookLayout layout;
        List<Node> nodes;
        List<Section> sections;
        List<Material> materials;
        List<Member> members;
        List<RigidLink> rigidLinks;
        List<Support> supports;
        BasicLoadCasesResult blcs;
        List<Combination> combinations;

        using (var workbook = new XLWorkbook(sourcePath))
        {
            // Resolve the layout before any cell read; a layout problem is
            // reported as an error.
            IXLWorksheet softwareInputSheet = workbook.Worksheet(BandMap.SoftwareInputSheet);
            IXLWorksheet inputsSheet = workbook.Worksheet(BandMap.InputsSheet);
            try
            {
                layout = WorkbookLayoutDetector.Detect(softwareInputSheet, inputsSheet);
            }
            catch (InvalidDataException ex)
            {
                collector.AddError("(WorkbookLayout)", ex.Message);
                return new ReadResult(null, collector.Errors, collector.DeferredItems);
            }

            // Stale-export detection runs before any block is parsed so a half-refreshed export
            // area fails fast instead of producing misleading per-cell errors.
            DetectStaleExports(softwareInputSheet, collector);
            // Any error so far (layout or stale export) stops phase 1 before the node and member
            // blocks are read.
            if (collector.HasErrors)
                return new ReadResult(null, collector.Errors, collector.DeferredItems);

            nodes = ReadNodes(softwareInputSheet, collector);
            var nodeLabels = nodes.Select(n => n.Id).ToHashSet(StringComparer.Ordinal);

            (members, sections, materials, rigidLinks) = ReadMembers(softwareInputSheet, collector, nodeLabels, options);
            var memberLabels = members.Select(m => m.Id).ToHashSet(StringComparer.Ordinal);
            supports = ReadBoundaryConditions(softwareInputSheet, collector, nodeLabels);
            blcs = ReadBasicLoadCases(softwareInputSheet, collector);
            combinations = ReadCombinations(softwareInputSheet, collector, blcs);

            // The detector resolves the column indices of the member advanced
            // (release) block.
            var memberReleases = ReadMemberAdvancedData(
                softwareInputSheet, collector, memberLabels, layout.MemberAdvanced);
            // Releases are applied as a separate rebuild because Member is immutable; members with
            // no recognized release on either end keep null Start/End releases and import as
            // rigid.
            if (memberReleases.Count > 0)
                members = ApplyReleases(members, memberReleases);
        }

        // Phase 1 bailed: workbook-wide structural errors are present, so the
        // rest of the pipeline can't produce a meaningful result. Return the
        // errors without touching Excel.
        if (collector.HasErrors)
            return new ReadResult(null, collector.Errors, collector.DeferredItems);

        // Phase 2 — only if the user actually selected BLCs to include.
        IReadOnlyList<Load> loads = Array.Empty<Load>();
        if (blcsToInclude.Count > 0)
        {
            var memberLabelSet = members.Select(m => m.Id).ToHashSet(StringComparer.Ordinal);
            var nodeLabelSet = nodes.Select(n => n.Id).ToHashSet(StringComparer.Ordinal);
            var blcIdSet = blcs.Loadcases.Select(lc => lc.Id).ToHashSet(StringComparer.Ordinal);

            // The label sets are rebuilt here rather than reusing nodeLabels/memberLabels from the
            // using block, because members may have been replaced by ApplyReleases and those
            // locals are out of scope.
            loads = RunOnSta(() => CollectLoads(
                sourcePath, blcsToInclude, memberLabelSet, nodeLabelSet, blcIdSet,
                layout, collector, progress, ct));

            // Phase 2 errors (unknown BLC, COM failure, bad load rows) discard the whole model,
            // including the phase 1 result, so a partially loaded model is never returned.
            if (collector.HasErrors)
                return new ReadResult(null, collector.Errors, collector.DeferredItems);
        }

        var model = new StructuralModel(
            nodes: nodes,
            sections: sections,
            materials: materials,
            members: members,
            supports: supports,
            loadcases: blcs.Loadcases,
            loads: loads,
            combinations: combinations,
            rigidLinks);

        return new ReadResult(model, collector.Errors, collector.DeferredItems);
    }

    // ========================================================================
    // Phase 1 — direct cell reads
    // ========================================================================

    /// <summary>
    /// Detect "you edited the source block but haven't re-run the Copy macros"
    /// before trusting the export block.
    /// </summary>
    private static void DetectStaleExports(IXLWorksheet sheet, ErrorCollector errors)
    {
        int lastRow = sheet.LastRowUsed()?.RowNumber() ?? 0;

        int CountWithText(int col)
        {
            int n = 0;
            // Row 3 is the first data row in every block on this sheet; rows 1 and 2 are headers.
            for (int r = BandMap.DataStartRow; r <= lastRow; r++)
            {
                if (!string.IsNullOrWhiteSpace(sheet.Cell(r, col).GetString()))
                    n++;
            }
            return n;
        }

        int sourceNodes = CountWithText(3);
        int exportNodes = CountWithText(BandMap.Nodes.LabelCol);
        int sourceMembers = CountWithText(18);
        int exportMembers = CountWithText(BandMap.Members.LabelCol);

        // Only a source count larger than the export count is treated as stale; an export with
        // extra rows passes. Example: 40 source nodes but 38 export nodes raises the error.
        if (sourceNodes > exportNodes || sourceMembers > exportMembers)
        {
            errors.AddError(
                "(StaleExport)",
                $"The workbook's Copy/Paste export area appears stale " +
                $"(source has {sourceNodes} node(s) / {sourceMembers} member(s); " +
                $"export has {exportNodes} node(s) / {exportMembers} member(s)). " +
                "The engineer likely edited the source area without re-running the Copy macros " +
                "that refresh the export. Open the workbook in Excel, run CopyNodeCoordinatesToClipboard " +
                "and CopyMembersToClipboard (and the other Copy*ToClipboard macros), save, and retry.");
        }
    }

    private static List<Node> ReadNodes(IXLWorksheet sheet, ErrorCollector errors)
    {
        var nodes = new List<Node>();
        var seen = new HashSet<string>(StringComparer.Ordinal);
        int lastRow = sheet.LastRowUsed()?.RowNumber() ?? 0;

        for (int r = BandMap.DataStartRow; r <= lastRow; r++)
        {
            string? label = ReadString(sheet.Cell(r, BandMap.Nodes.LabelCol));
            if (label == null)
                continue;

            // A duplicate label keeps the first row's node; the later row is reported and dropped,
            // so members still resolve to the first coordinates.
            if (!seen.Add(label))
            {
                errors.AddError(Loc(sheet, r, BandMap.Nodes.LabelCol), $"Duplicate Node label '{label}'.");
                continue;
            }

            if (!TryReadNumber(sheet.Cell(r, BandMap.Nodes.XCol), out double xFt))
            { errors.AddError(Loc(sheet, r, BandMap.Nodes.XCol), $"Node '{label}': X coordinate is not numeric."); continue; }
            if (!TryReadNumber(sheet.Cell(r, BandMap.Nodes.YCol), out double yFt))
            { errors.AddError(Loc(sheet, r, BandMap.Nodes.YCol), $"Node '{label}': Y coordinate is not numeric."); continue; }
            if (!TryReadNumber(sheet.Cell(r, BandMap.Nodes.ZCol), out double zFt))
            { errors.AddError(Loc(sheet, r, BandMap.Nodes.ZCol), $"Node '{label}': Z coordinate is not numeric."); continue; }

            // Feet to millimeters.
            double xMm = xFt * UnitFactors.FtToMm;
            double yMm = yFt * UnitFactors.FtToMm;
            double zMm = zFt * UnitFactors.FtToMm;

            // Converted to millimetres first, then mapped from RISA axes to EVTARO axes.
            var (evtaroX, evtaroY, evtaroZ) = AxisTransform.Position(xMm, yMm, zMm);
            nodes.Add(new Node(label, evtaroX, evtaroY, evtaroZ));
        }

        return nodes;
    }

    private static (List<Member> Members, List<Section> Sections, List<Material> Materials, List<RigidLink> RigidLinks)
        ReadMembers(IXLWorksheet sheet, ErrorCollector errors, HashSet<string> nodeLabels, XlsmReaderOptions options)
    {
        // Member issues are accumulated as Warnings when
        // SkipUnrecognizedMembers is true, Errors otherwise.
        void AddMemberIssue(string location, string message)
        {
            if (options.SkipUnrecognizedMembers)
                errors.AddWarning(location, message);
            else
                errors.AddError(location, message);
        }
        var members = new List<Member>();
        var rigidLinks = new List<RigidLink>();
        var seenLabels = new HashSet<string>(StringComparer.Ordinal);

        // Section instances keyed by the *original* RISA section name so two
        // members that used the same RISA section produce one Section entry.
        var sectionByName = new Dictionary<string, Section>(StringComparer.Ordinal);
        // Same for materials, keyed by the original RISA material name.
        var materialByName = new Dictionary<string, Material>(StringComparer.Ordinal);

        int skippedPlaceholders = 0; // type=0 or section=0; these are blank template rows
        int skippedUnrecognized = 0; // counted only when SkipUnrecognizedMembers is true
        int lastRow = sheet.LastRowUsed()?.RowNumber() ?? 0;
        for (int r = BandMap.DataStartRow; r <= lastRow; r++)
        {
            string? label = ReadString(sheet.Cell(r, BandMap.Members.LabelCol));
            if (label == null)
                continue;

            string? typeIn = ReadString(sheet.Cell(r, BandMap.Members.TypeCol));

            // Template rows pre-populated with type='0' or section='0' reserve
            // panel slots without importing them; skip them silently.
            if (typeIn == "0")
            { skippedPlaceholders++; continue; }
            // This is the section cell, the same cell read into sectionName below.
            if (ReadString(sheet.Cell(r, BandMap.Members.SectionCol)) == "0")
            { skippedPlaceholders++; continue; }

            if (!seenLabels.Add(label))
            {
                errors.AddError(Loc(sheet, r, BandMap.Members.LabelCol), $"Duplicate Member label '{label}'.");
                continue;
            }

            string? iNode = ReadString(sheet.Cell(r, BandMap.Members.INodeCol));
            string? jNode = ReadString(sheet.Cell(r, BandMap.Members.JNodeCol));
            string? kNode = ReadString(sheet.Cell(r, BandMap.Members.KNodeCol));
            string? sectionName = ReadString(sheet.Cell(r, BandMap.Members.SectionCol));
            string? materialName = ReadString(sheet.Cell(r, BandMap.Members.MaterialCol));

            // A blank or non-numeric beta angle silently becomes 0 because the result of
            // TryReadNumber is discarded.
            _ = TryReadNumber(sheet.Cell(r, BandMap.Members.RotateCol), out double betaAngleValue);

            // A RIGID section or a RIGID material alone makes the row a rigid link; it never
            // enters the member, section or material lists, so loads on it are counted as orphans
            // in phase 2.
            bool isRigidLink = string.Equals(sectionName, "RIGID", StringComparison.OrdinalIgnoreCase)
                || string.Equals(materialName, "RIGID", StringComparison.OrdinalIgnoreCase);

            if (isRigidLink)
            {
                if (iNode == null || !nodeLabels.Contains(iNode))
                {
                    AddMemberIssue(Loc(sheet, r, BandMap.Members.INodeCol),
                        $"Rigid link '{label}': I Node '{iNode ?? "(blank)"}' is missing or unknown.");
                    if (options.SkipUnrecognizedMembers) skippedUnrecognized++;
                    continue;
                }
                if (jNode == null || !nodeLabels.Contains(jNode))
                {
                    AddMemberIssue(Loc(sheet, r, BandMap.Members.JNodeCol),
                        $"Rigid link '{label}': J Node '{jNode ?? "(blank)"}' is missing or unknown.");
                    if (options.SkipUnrecognizedMembers) skippedUnrecognized++;
                    continue;
                }
                rigidLinks.Add(new RigidLink(label, iNode, jNode));
                continue;
            }

            // Built-up compound sections the translator can't map are deferred
            // to manual definition in EVTARO's section database.
            if (sectionName != null && IsBuiltUpCompoundSection(sectionName)
                && !SectionNameTranslator.Translate(sectionName).HasValue)
            {
                string category = DescribeCompoundSection(sectionName).Category;
                errors.AddDeferred(new DeferredItem(
                    DeferredItemKind.BuiltUpSection,
                    label,
                    $"compound section '{sectionName}' — define once in EVTARO's section database " +
                    $"(Home → Materials → Sections → Manage Sections → {category} → Add). " +
                    $"Then re-import.",
                    Loc(sheet, r, BandMap.Members.SectionCol),
                    iNode,
                    jNode,
                    sectionName));
                continue;
            }

            // All checks below run before skipping, so one row can report several issues at once
            // instead of stopping at the first.
            bool memberIssue = false;
            if (iNode == null || !nodeLabels.Contains(iNode))
            {
                AddMemberIssue(Loc(sheet, r, BandMap.Members.INodeCol), $"Member '{label}': I Node '{iNode ?? "(blank)"}' is missing or unknown.");
                memberIssue = true;
            }
            if (jNode == null || !nodeLabels.Contains(jNode))
            {
                AddMemberIssue(Loc(sheet, r, BandMap.Members.JNodeCol), $"Member '{label}': J Node '{jNode ?? "(blank)"}' is missing or unknown.");
                memberIssue = true;
            }
            if (kNode != null)
            {
                // Orientation by K Node is not supported; any non-blank K Node
                // is treated as an issue.
                AddMemberIssue(Loc(sheet, r, BandMap.Members.KNodeCol),
                    $"Member '{label}': non-blank K Node ('{kNode}') — orientation by K-node is not supported in v1.");
                memberIssue = true;
            }

            // The initial Beam value is overwritten by the out parameter of TryMap, so it never
            // survives a failed mapping.
            MemberType type = MemberType.Beam;
            if (!MemberTypeFromRisaType.TryMap(typeIn, out type))
            {
                AddMemberIssue(Loc(sheet, r, BandMap.Members.TypeCol), $"Member '{label}': unrecognized Type '{typeIn ?? "(blank)"}'.");
                memberIssue = true;
            }

            Section? section = null;
            if (sectionName == null)
            {
                AddMemberIssue(Loc(sheet, r, BandMap.Members.SectionCol), $"Member '{label}': missing section.");
                memberIssue = true;
            }
            else if (!sectionByName.TryGetValue(sectionName, out section))
            {
                (string Name, SectionGroup Group)? sectionMapping = SectionNameTranslator.Translate(sectionName);
                if (!sectionMapping.HasValue)
                {
                    AddMemberIssue(Loc(sheet, r, BandMap.Members.SectionCol),
                        $"Member '{label}': unrecognized section '{sectionName}'.");
                    memberIssue = true;
                }
                else
                {
                    section = new Section(sectionName, sectionMapping.Value.Name, sectionMapping.Value.Group);
                    sectionByName[sectionName] = section;
                }
            }

            Material? material = null;
            if (materialName == null)
            {
                AddMemberIssue(Loc(sheet, r, BandMap.Members.MaterialCol), $"Member '{label}': missing material.");
                memberIssue = true;
            }
            else if (!materialByName.TryGetValue(materialName, out material))
            {
                if (!MaterialNameTranslator.TryTranslate(materialName, out var evtaroMaterial))
                {
                    AddMemberIssue(Loc(sheet, r, BandMap.Members.MaterialCol),
                        $"Member '{label}': unrecognized material '{materialName}'.");
                    memberIssue = true;
                }
                else
                {
                    material = new Material(materialName, evtaroMaterial, MaterialKind.Steel);
                    materialByName[materialName] = material;
                }
            }

            // Under strict options each issue is an error and the whole read later fails;
            // otherwise the row is skipped and counted once, however many issues it had.
            if (memberIssue)
            {
                if (options.SkipUnrecognizedMembers) skippedUnrecognized++;
                continue;
            }

            members.Add(new Member(
                label,
                type,
                iNode!,
                jNode!,
                section!.Id,
                material!.Id,
                null,
                null,
                betaAngleValue * Math.PI / 180,
                null,
                null));
        }

        // Placeholder rows are an expected RISA template artifact, reported
        // under the non-blocking Warning severity.
        if (skippedPlaceholders > 0)
        {
            // The message names Type='0' but the count also includes rows skipped for section '0'.
            errors.AddWarning("(Members)",
                $"{skippedPlaceholders} placeholder row(s) with Type='0' skipped — " +
                $"these are template rows reserving slots for unused panels.");
        }
        if (skippedUnrecognized > 0)
        {
            errors.AddWarning("(Members)",
                $"{skippedUnrecognized} member row(s) skipped — see warnings above for the " +
                $"unrecognized Type/Section/Material/Node entries. " +
                "Add these members manually in EVTARO after the push, or fix the workbook and re-import with strict mode.");
        }

        // Sections and materials are emitted once per distinct RISA name, in first-use order of
        // the dictionary.
        return (members, sectionByName.Values.ToList(), materialByName.Values.ToList(), rigidLinks);
    }

    // ------------------------------------------------------------------
    // Built-up compound sections — defer-to-manual recognition. A leading
    // "2" followed by a letter marks a compound of two shapes:
    //
    //   2MC  → Miscellaneous-channel shapes (e.g. "2MC12X10.6")
    //   2C   → C-channel sections (e.g. "2C10X15.3")
    //   2L   → Angle sections (e.g. "2L4X4X1/2")
    //   2HP, 2W, 2M, 2S → I-section compounds (e.g. "2W24X55")
    //
    // "MC" is checked before "C" and "M" so the channel category wins.
    // ------------------------------------------------------------------
    private static bool IsBuiltUpCompoundSection(string section)
    {
        // Any digit 2 followed by a letter qualifies, e.g. "2L4X4X1/2"; "2X" style names with
        // non-letter second characters do not.
        return section.Length >= 2
            && section[0] == '2'
            && char.IsLetter(section[1]);
    }

    /// <summary>
    /// Map the leading section-shape prefix to its EVTARO section-database category
    /// and a short description of the compound. Used to build the defer message.
    /// <paramref name="section"/> is the raw RISA section name (starts with '2').
    /// </summary>
    private static (string Category, string ConstructorHint) DescribeCompoundSection(string section)
    {
        // After the leading '2', peek at the next characters.
        string suffix = section[1..].TrimStart();

        // Order matters: "MC" must be tested before "C" and "M", otherwise a 2MC name would fall
        // into the C or I-section branch.
        if (suffix.StartsWith("MC", StringComparison.OrdinalIgnoreCase))
            return ("Rolled Channels (back to back)", "back-to-back miscellaneous channel");
        if (suffix.StartsWith("C", StringComparison.OrdinalIgnoreCase))
            return ("Rolled Channels (back to back)", "back-to-back channel");
        if (suffix.StartsWith("L", StringComparison.OrdinalIgnoreCase))
            return ("Double Angles", "double angle (back-to-back)");
        // HP/W/M/S-prefix compounds are I-section doubles.
        if (suffix.StartsWith("HP", StringComparison.OrdinalIgnoreCase)
            || suffix.StartsWith("W", StringComparison.OrdinalIgnoreCase)
            || suffix.StartsWith("M", StringComparison.OrdinalIgnoreCase)
            || suffix.StartsWith("S", StringComparison.OrdinalIgnoreCase))
            return ("Double Rolled I Sections", "double rolled I-section");

        return ("the appropriate compound-section category", "compound section");
    }

    private static List<Support> ReadBoundaryConditions(IXLWorksheet sheet, ErrorCollector errors, HashSet<string> nodeLabels)
    {
        var supports = new List<Support>();
        var seenNodes = new HashSet<string>(StringComparer.Ordinal);
        int lastRow = sheet.LastRowUsed()?.RowNumber() ?? 0;

        for (int r = BandMap.DataStartRow; r <= lastRow; r++)
        {
            string? nodeLabel = ReadString(sheet.Cell(r, BandMap.BoundaryConditions.NodeLabelCol));
            if (nodeLabel == null)
                continue;

            if (!nodeLabels.Contains(nodeLabel))
            {
                errors.AddError(Loc(sheet, r, BandMap.BoundaryConditions.NodeLabelCol), $"Boundary condition at unknown node '{nodeLabel}'.");
                continue;
            }
            // Only the first boundary condition for a node is kept; later rows for the same node
            // are errors.
            if (!seenNodes.Add(nodeLabel))
            {
                errors.AddError(Loc(sheet, r, BandMap.BoundaryConditions.NodeLabelCol), $"Duplicate boundary condition for node '{nodeLabel}'.");
                continue;
            }

            // X/Y/Z cells hold either "Reaction" (= fixed) or a number (= spring stiffness)
            // or blank (= free in that DOF). Numeric values are not supported in v1.
            if (!TryParseRestraintFlag(sheet.Cell(r, BandMap.BoundaryConditions.XCol), errors, nodeLabel, "X", out bool hasX)
                || !TryParseRestraintFlag(sheet.Cell(r, BandMap.BoundaryConditions.YCol), errors, nodeLabel, "Y", out bool hasY)
                || !TryParseRestraintFlag(sheet.Cell(r, BandMap.BoundaryConditions.ZCol), errors, nodeLabel, "Z", out bool hasZ))
                continue;

            // Only translations are ever restrained; all rotation DOFs are released regardless of
            // the workbook.
            var (evtaroX, evtaroY, evtaroZ) = AxisTransform.RestraintFlags(hasX, hasY, hasZ);
            // The support id is derived from the node label, so uniqueness follows from the
            // duplicate check above.
            supports.Add(new Support(
                Id: "bc-" + nodeLabel,
                NodeId: nodeLabel,
                Restraint: new Restraint(TranslationX: evtaroX, TranslationY: evtaroY, TranslationZ: evtaroZ,
                                        RotationX: false, RotationY: false, RotationZ: false)));
        }

        return supports;
    }

    private static bool TryParseRestraintFlag(
        IXLCell cell, ErrorCollector errors, string nodeLabel, string axis, out bool flag)
    {
        flag = false;
        // Blank means free in that direction and is a successful parse.
        if (cell.IsEmpty()) return true;
        string text = cell.GetString().Trim();
        if (string.IsNullOrEmpty(text)) return true;
        // The match is case-sensitive; "reaction" is rejected as unrecognized.
        if (string.Equals(text, "Reaction", StringComparison.Ordinal))
        {
            flag = true;
            return true;
        }
        // A numeric cell is reported as an unsupported spring rather than as an unknown value.
        if (cell.TryGetValue<double>(out _))
        {
            errors.AddError(CellLoc(cell), $"BC at node '{nodeLabel}' axis {axis}: numeric spring stiffness is not supported in v1.");
            return false;
        }
        errors.AddError(CellLoc(cell), $"BC at node '{nodeLabel}' axis {axis}: unrecognized value '{text}'.");
        return false;
    }

    // ========================================================================
    // Basic Load Cases + Combinations (Phase 1 non-load sections)
    // ========================================================================

    private sealed record BasicLoadCasesResult(
        IReadOnlyList<Loadcase> Loadcases,
        // Position-indexed (1-based) lookup: row position N within the BLC block →
        // the Loadcase at that row, or null if the BLC was skipped (analysis-aid
        // or duplicate). Combinations reference loadcases by 1-based position number.
        IReadOnlyDictionary<int, Loadcase?> ByPosition);

    private static BasicLoadCasesResult ReadBasicLoadCases(IXLWorksheet sheet, ErrorCollector errors)
    {
        var loadcases = new List<Loadcase>();
        var byPosition = new Dictionary<int, Loadcase?>();
        var seenNames = new HashSet<string>(StringComparer.Ordinal);
        int position = 0;

        int lastRow = sheet.LastRowUsed()?.RowNumber() ?? 0;
        for (int r = BandMap.DataStartRow; r <= lastRow; r++)
        {
            string? desc = ReadString(sheet.Cell(r, BandMap.Loadcases.DescriptionCol));
            if (desc == null)
                continue;

            // The position counter increments for each non-blank BLC row.
            position++;

            // Analysis-aid BLCs are dropped; combinations referencing these
            // positions drop the matching terms at lookup.
            if (desc is "Frequency Z" or "Frequency X" or "U-Frame Stiffness")
            {
                byPosition[position] = null;
                continue;
            }

            if (!seenNames.Add(desc))
            {
                errors.AddError(Loc(sheet, r, BandMap.Loadcases.DescriptionCol), $"Duplicate BLC description '{desc}'.");
                byPosition[position] = null;
                continue;
            }

            string? categoryIn = ReadString(sheet.Cell(r, BandMap.Loadcases.CategoryCol));
            LoadcaseType type = LoadcaseType.Other;
            if (!LoadcaseTypeFromCategory.TryMap(categoryIn, out type))
            {
                // Unknown categories pass through but warn so engineers
                // know something didn't map cleanly.
                errors.AddWarning(Loc(sheet, r, BandMap.Loadcases.CategoryCol),
                    $"BLC '{desc}': unrecognized Category '{categoryIn ?? "(blank)"}', defaulting to Other.");
            }

            // The description doubles as the loadcase id, which is why duplicate descriptions must
            // be rejected.
            var lc = new Loadcase(Id: desc, Name: desc, Type: type);
            loadcases.Add(lc);
            byPosition[position] = lc;
        }

        return new BasicLoadCasesResult(loadcases, byPosition);
    }

    private static List<Combination> ReadCombinations(
        IXLWorksheet sheet, ErrorCollector errors, BasicLoadCasesResult blcs)
    {
        var combinations = new List<Combination>();
        var seenNames = new HashSet<string>(StringComparer.Ordinal);
        int lastRow = sheet.LastRowUsed()?.RowNumber() ?? 0;

        for (int r = BandMap.DataStartRow; r <= lastRow; r++)
        {
            string? desc = ReadString(sheet.Cell(r, BandMap.Combinations.DescriptionCol));
            if (desc == null)
                continue;

            // Analysis-aid combinations are driven by analysis configuration,
            // not user-built. Drop them.
            if (desc is "Frequency-Z" or "Frequency-X" or "U-Frame Stiffness")
                continue;

            if (!seenNames.Add(desc))
            {
                // Cosmetic only — both copies of the name would be ambiguous for downstream
                // editing but the import data is otherwise consistent. Allow with a warning
                // instead of failing the whole read.
                errors.AddWarning(Loc(sheet, r, BandMap.Combinations.DescriptionCol),
                    $"Duplicate Combination description '{desc}' — using the first occurrence; ignoring this row.");
                continue;
            }

            CombinationCategory category = CombinationCategoryFromName.Map(desc);

            var terms = new List<CombinationTerm>();
            // Nine term slots, each a BLC#/factor column pair starting at column 59: slot 0 uses
            // 59/60, slot 8 uses 75/76.
            for (int t = 0; t < BandMap.Combinations.TermCount; t++)
            {
                int blcCol = BandMap.Combinations.FirstTermBlcCol + t * 2;
                int factorCol = blcCol + 1;
                IXLCell blcCell = sheet.Cell(r, blcCol);
                IXLCell factorCell = sheet.Cell(r, factorCol);

                string? blcText = ReadString(blcCell);
                if (blcText == null) continue;                       // unused slot

                if (!TryReadNumber(blcCell, out double blcPositionDouble))
                {
                    errors.AddWarning(Loc(sheet, r, blcCol),
                        $"Combination '{desc}' term {t + 1}: BLC# is not numeric; term dropped.");
                    continue;
                }
                // The number is truncated, so a BLC# of 3.7 resolves to position 3.
                int blcPosition = (int)blcPositionDouble;
                if (!blcs.ByPosition.TryGetValue(blcPosition, out Loadcase? targetBlc))
                {
                    // An out-of-range position is a hard error, unlike a skipped BLC position,
                    // which only drops the term with a warning.
                    errors.AddError(Loc(sheet, r, blcCol),
                        $"Combination '{desc}' term {t + 1}: BLC# {blcPosition} is not a known BLC.");
                    continue;
                }
                if (targetBlc is null)
                {
                    errors.AddWarning(Loc(sheet, r, blcCol),
                        $"Combination '{desc}' term {t + 1}: BLC# {blcPosition} refers to a skipped analysis-aid BLC; term dropped.");
                    continue;
                }

                if (!TryReadNumber(factorCell, out double factor))
                {
                    errors.AddWarning(Loc(sheet, r, factorCol),
                        $"Combination '{desc}' term {t + 1}: Factor is not numeric; term dropped.");
                    continue;
                }

                terms.Add(new CombinationTerm(LoadcaseId: targetBlc.Id, Factor: factor));
            }

            // A combination whose terms were all dropped is still emitted with an empty term list.
            combinations.Add(new Combination(
                Id: desc,
                Name: desc,
                Category: category,
                Terms: terms));
        }

        return combinations;
    }

    // ========================================================================
    // Member Advanced — releases
    // ========================================================================

    /// <summary>
    /// Releases captured from the workbook's I/J Release columns, per end.
    /// A null end is imported as rigid.
    /// </summary>
    private sealed record MemberEndReleases(
        Releases? Start,
        Releases? End);

    /// <summary>
    /// Scan the member advanced block for non-empty Release values, translate
    /// each one, and capture them as per-member, per-end data to apply later.
    /// </summary>
    private static Dictionary<string, MemberEndReleases> ReadMemberAdvancedData(
        IXLWorksheet sheet, ErrorCollector errors, HashSet<string> memberLabels, MemberAdvancedLayout layout)
    {
        var result = new Dictionary<string, MemberEndReleases>(StringComparer.Ordinal);
        int skippedNoMember = 0;

        int lastRow = sheet.LastRowUsed()?.RowNumber() ?? 0;
        for (int r = BandMap.DataStartRow; r <= lastRow; r++)
        {
            string? memberLabel = ReadString(sheet.Cell(r, layout.LabelCol));
            if (memberLabel == null) continue;
            // Rows for members that were skipped, deferred or are rigid links land here and are
            // counted, not reported individually.
            if (!memberLabels.Contains(memberLabel))
            {
                skippedNoMember++;
                continue;
            }

            string? iReleaseText = ReadString(sheet.Cell(r, layout.IReleaseCol));
            string? jReleaseText = ReadString(sheet.Cell(r, layout.JReleaseCol));

            Releases? startRel = null;
            Releases? endRel = null;

            if (iReleaseText != null)
            {
                startRel = ReleasePatternTranslator.Translate(iReleaseText);
                if (startRel == null)
                    errors.AddWarning(Loc(sheet, r, layout.IReleaseCol),
                        $"Member '{memberLabel}': I Release '{iReleaseText}' is not a recognized RISA-documented pattern (AllPIN / BenPIN); end imported as rigid — review and adjust in EVTARO if needed.");
            }
            if (jReleaseText != null)
            {
                endRel = ReleasePatternTranslator.Translate(jReleaseText);
                if (endRel == null)
                    errors.AddWarning(Loc(sheet, r, layout.JReleaseCol),
                        $"Member '{memberLabel}': J Release '{jReleaseText}' is not a recognized RISA-documented pattern (AllPIN / BenPIN); end imported as rigid — review and adjust in EVTARO if needed.");
            }

            // Rows where neither end translated are not stored, so those members keep their
            // original, rigid ends.
            if (startRel != null || endRel != null)
                result[memberLabel] = new MemberEndReleases(startRel, endRel);
        }

        if (skippedNoMember > 0)
            errors.AddWarning("(MemberAdvanced)",
                $"{skippedNoMember} Member Advanced row(s) reference members not present in the model " +
                $"(placeholder rows or deferred items) — release info skipped.");

        return result;
    }

    /// <summary>
    /// Rebuild each member that has release info with the captured Releases on the
    /// specified ends. Members without release info are returned unchanged.
    /// </summary>
    private static List<Member> ApplyReleases(
        List<Member> members,
        Dictionary<string, MemberEndReleases> releases)
    {
        var patched = new List<Member>(members.Count);
        foreach (var m in members)
        {
            if (releases.TryGetValue(m.Id, out var rels))
            {
                patched.Add(m with
                {
                    StartReleases = rels.Start,
                    EndReleases = rels.End,
                });
            }
            else
            {
                patched.Add(m);
            }
        }
        return patched;
    }

    // ========================================================================
    // Phase 2 — Excel load cycling
    // ========================================================================

    /// <summary>
    /// Drive Excel through every selected BLC. The caller runs this on a
    /// dedicated STA thread so COM rules for the Excel interop instance are
    /// satisfied.
    /// </summary>
    private static List<Load> CollectLoads(
        string sourcePath,
        IReadOnlyCollection<string> blcsToInclude,
        HashSet<string> memberLabels,
        HashSet<string> nodeLabels,
        HashSet<string> blcIds,
        WorkbookLayout layout,
        ErrorCollector errors,
        IProgress<string>? progress,
        CancellationToken ct)
    {
        var loads = new List<Load>();

        // Only attempt BLCs the model actually knows about. Anything the user
        // somehow requested that isn't in our Loadcases list is reported as an error.
        var actualIds = blcsToInclude.Where(blcIds.Contains).ToList();
        foreach (var phantom in blcsToInclude.Where(b => !blcIds.Contains(b)))
            errors.AddError("(blcsToInclude)", $"Requested BLC '{phantom}' is not in the workbook's BLC list.");

        // HasErrors is workbook-wide; any error already in the collector also skips Excel, not
        // only the phantom BLCs.
        if (errors.HasErrors)
            return loads;

        if (actualIds.Count == 0)
            return loads;

        // Failure to open the workbook lands here as an error rather than a
        // hard exception so phase 1 results aren't lost.
        progress?.Report($"Driving Excel (cycling {actualIds.Count} BLC{(actualIds.Count == 1 ? "" : "s")})...");

        // Disposing the cycler closes Excel on every exit path, including the open failure and
        // cancellation.
        using var cycler = new ExcelLoadCycler();
        try
        {
            cycler.OpenWorkbook(sourcePath);
        }
        catch (IOException ex)
        {
            errors.AddError("(Excel COM)", ex.Message);
            return loads;
        }

        int loadId = 0;
        int orphanedLoads = 0;

        foreach (var blcId in actualIds)
        {
            ct.ThrowIfCancellationRequested();
            // Snapshot of the count so this BLC's entries can be examined separately for the
            // all-zero check.
            int loadsBeforeBlc = loads.Count;

            try
            {
                // The BLC must be selected before each copy macro runs, since the macros refresh
                // the load blocks from the current selection.
                cycler.CycleBlc(
                    blcId,
                    layout.DistributedLoadSelectorCell,
                    layout.NodalLoadSelectorCell,
                    layout.PointLoadSelectorCell);

                // Distributed loads.
                cycler.RunMacro("Sheet55.CopyDistributedLoadToClipboard");
                CollectDistributedLoads(
                    cycler, blcId, memberLabels,
                    layout.DistributedLoads, errors, loads, ref loadId, ref orphanedLoads);

                // Nodal loads.
                cycler.RunMacro("Sheet55.CopyNodalLoadToClipboard");
                CollectNodalLoads(
                    cycler, blcId, nodeLabels,
                    layout.NodalLoads, errors, loads, ref loadId, ref orphanedLoads);

                // Point loads.
                cycler.RunMacro("Sheet55.CopyPointLoadToClipboard");
                CollectPointLoads(
                    cycler, blcId, memberLabels,
                    layout.PointLoads, errors, loads, ref loadId, ref orphanedLoads);

                // Empty-BLC detection: only warn if every entry we collected is
                // zero-magnitude AND we got at least one entry. This catches the
                // "row index landed on an empty template" failure mode.
                int newEntries = loads.Count - loadsBeforeBlc;
                if (newEntries > 0)
                {
                    int zeroCount = 0;
                    for (int i = loadsBeforeBlc; i < loads.Count; i++)
                        if (loads[i].IsZeroMagnitude()) zeroCount++;

                    // A BLC with no entries at all produces no warning; only non-empty all-zero
                    // results do.
                    if (zeroCount == newEntries)
                    {
                        errors.AddWarning($"Phase 2 BLC '{blcId}'",
                            $"{newEntries} load entr{(newEntries == 1 ? "y" : "ies")} collected but every magnitude is zero — " +
                            $"the workbook's source data for this BLC appears empty.");
                    }
                }

                progress?.Report($"  • {blcId} ... {newEntries} load(s)");
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (COMException ex)
            {
                errors.AddError("(Excel COM)", $"COM error while processing BLC '{blcId}': {ex.Message}. Aborting Phase 2.");
                break;
            }
        }

        progress?.Report("Excel closed.");

        if (orphanedLoads > 0)
        {
            // Orphan loads = rows referencing members/nodes that didn't import
            // cleanly (rigid links, built-up compound sections).
            // Routed to the non-blocking Warning severity.
            errors.AddWarning("(Phase 2)",
                $"{orphanedLoads} load row(s) reference members not present in the model " +
                $"(placeholder rows or deferred items like rigid links / built-up sections) — load skipped.");
        }

        return loads;
    }

    private static void CollectDistributedLoads(
        ExcelLoadCycler cycler, string blcName,
        HashSet<string> memberLabels,
        DistributedLoadLayout layout,
        ErrorCollector errors, List<Load> loads, ref int loadId, ref int orphanedLoads)
    {
        // One bulk read from the label column through the end-location column.
        // Block-relative columns: 1=label, 2=direction, 3=start magnitude,
        // 4=end magnitude, 5=start location, 6=end location.
        int labelCol = layout.MemberLabelCol;
        int locEndCol = layout.EndLocCol;
        object[,] block = cycler.BulkRead(
            BandMap.DataStartRow,
            Phase2MaxScanRow,
            labelCol,
            locEndCol);
        int lastRow = block.GetLength(0);

        for (int i = 1; i <= lastRow; i++)
        {
            // Block row 1 is sheet row 3, so block row i maps to sheet row i + 2 in error
            // locations.
            int rowIndex = BandMap.DataStartRow + (i - 1);

            string? label = CellAsString(block, i, 1);
            if (label == null) continue;

            if (!memberLabels.Contains(label))
            {
                orphanedLoads++;
                continue;
            }

            string? directionText = CellAsString(block, i, 2);
            double? startMag = CellAsDouble(block, i, 3);
            double? endMag = CellAsDouble(block, i, 4);
            double? startLoc = CellAsDouble(block, i, 5);
            double? endLoc = CellAsDouble(block, i, 6);

            var dirMaybe = AxisTransform.LoadDirection(directionText);
            if (dirMaybe is null)
            {
                errors.AddError(LocCol(rowIndex, layout.DirectionCol),
                    $"Distributed load on '{label}' has unrecognized direction '{directionText ?? "(blank)"}'.");
                continue;
            }
            if (startMag is null || endMag is null)
            {
                errors.AddError(LocCol(rowIndex, layout.StartMagCol),
                    $"Distributed load on '{label}' has missing/non-numeric magnitude.");
                continue;
            }
            if (startLoc is null || endLoc is null)
            {
                errors.AddError(LocCol(rowIndex, layout.StartLocCol),
                    $"Distributed load on '{label}' has missing/non-numeric location.");
                continue;
            }

            var (dir, sign) = dirMaybe.Value;
            // kip/in → N/mm.
            double startMagEvtaro = startMag.Value * UnitFactors.KipPerInchToNPerMm * sign;
            double endMagEvtaro = endMag.Value * UnitFactors.KipPerInchToNPerMm * sign;

            // Start and end positions are passed through as read; they are not
            // reordered.
            loadId++;
            loads.Add(new MemberDistributedLoad(
                $"load-{loadId}",
                blcName,
                label,
                startMagEvtaro,
                endMagEvtaro,
                startLoc.Value,
                endLoc.Value,
                dir,
                LoadMeasuring.AlongElement));
        }
    }

    private static void CollectNodalLoads(
        ExcelLoadCycler cycler, string blcName,
        HashSet<string> nodeLabels,
        NodalLoadLayout layout,
        ErrorCollector errors, List<Load> loads, ref int loadId, ref int orphanedLoads)

    {
        // One bulk read from the node column through the magnitude column.
        // Block-relative columns: 1=node, 2=L/D/M flag, 3=direction, 4=magnitude.
        int nodeCol = layout.NodeLabelCol;
        int magCol = layout.MagnitudeCol;
        object[,] block = cycler.BulkRead(
            BandMap.DataStartRow,
            Phase2MaxScanRow,
            nodeCol,
            magCol);
        int lastRow = block.GetLength(0);

        for (int i = 1; i <= lastRow; i++)
        {
            int rowIndex = BandMap.DataStartRow + (i - 1);

            string? nodeLabel = CellAsString(block, i, 1);
            if (nodeLabel == null) continue;
            if (!nodeLabels.Contains(nodeLabel))
            {
                orphanedLoads++;
                continue;
            }

            string? type = CellAsString(block, i, 2);
            string? directionText = CellAsString(block, i, 3);
            double? magnitude = CellAsDouble(block, i, 4);

            // The exact label "L (Load)" is required; displacement and mass rows are rejected, and
            // this check runs before direction, so such rows never reach the direction error.
            if (type != "L (Load)")
            {
                errors.AddError(LocCol(rowIndex, layout.TypeCol),
                    $"Nodal load on '{nodeLabel}' has L/D/M flag '{type ?? "(blank)"}' — only 'L (Load)' is supported in v1.");
                continue;
            }

            if (magnitude is null)
            {
                errors.AddError(LocCol(rowIndex, layout.MagnitudeCol),
                    $"Nodal load on '{nodeLabel}' has missing/non-numeric magnitude.");
                continue;
            }

            var dirMaybe = AxisTransform.LoadDirection(directionText);
            if (dirMaybe is null)
            {
                errors.AddError(LocCol(rowIndex, layout.DirectionCol),
                    $"Nodal load on '{nodeLabel}' has unrecognized direction '{directionText ?? "(blank)"}' (workbook only emits X/Y/Z; moments not supported in v1).");
                continue;
            }

            var (dir, sign) = dirMaybe.Value;
            // kip → N.
            double mag = magnitude.Value * UnitFactors.KipsToN * sign;

            // Only the component matching the direction is set; a direction outside X/Y/Z yields
            // an all-zero force.
            double fx = dir == LoadDirection.GlobalX ? mag : 0;
            double fy = dir == LoadDirection.GlobalY ? mag : 0;
            double fz = dir == LoadDirection.GlobalZ ? mag : 0;

            loadId++;
            loads.Add(new NodePointLoad(
                Id: $"load-{loadId}",
                LoadcaseId: blcName,
                NodeId: nodeLabel,
                Fx: fx, Fy: fy, Fz: fz,
                Mx: 0, My: 0, Mz: 0));
        }
    }

    /// <summary>
    /// Collect point loads from the block written by CopyPointLoadToClipboard.
    /// Data starts at row 3, like the distributed and nodal blocks.
    /// </summary>
    private static void CollectPointLoads(
        ExcelLoadCycler cycler, string blcName,
        HashSet<string> memberLabels,
        PointLoadLayout layout,
        ErrorCollector errors, List<Load> loads, ref int loadId, ref int orphanedLoads)

    {
        // One bulk read from the label column through the location column.
        // Block-relative columns: 1=label, 2=direction, 3=magnitude, 4=location.
        int labelCol = layout.MemberLabelCol;
        int locCol = layout.LocationCol;
        object[,] block = cycler.BulkRead(
            BandMap.DataStartRow,
            Phase2MaxScanRow,
            labelCol,
            locCol);
        int lastRow = block.GetLength(0);
        for (int i = 1; i <= lastRow; i++)
        {
            int rowIndex = BandMap.DataStartRow + (i - 1);

            string? label = CellAsString(block, i, 1);
            if (label == null) continue;
            if (!memberLabels.Contains(label))
            {
                orphanedLoads++;
                continue;
            }

            string? directionText = CellAsString(block, i, 2);
            double? magnitude = CellAsDouble(block, i, 3);
            double? location = CellAsDouble(block, i, 4);

            var dirMaybe = AxisTransform.LoadDirection(directionText);
            if (dirMaybe is null)
            {
                errors.AddError(LocCol(rowIndex, layout.DirectionCol),
                    $"Point load on '{label}' has unrecognized direction '{directionText ?? "(blank)"}'.");
                continue;
            }
            if (magnitude is null)
            {
                errors.AddError(LocCol(rowIndex, layout.MagnitudeCol),
                    $"Point load on '{label}' has missing/non-numeric magnitude.");
                continue;
            }
            if (location is null)
            {
                errors.AddError(LocCol(rowIndex, layout.LocationCol),
                    $"Point load on '{label}' has missing/non-numeric location.");
                continue;
            }

            var (dir, sign) = dirMaybe.Value;
            // kip → N.
            double magEvtaro = magnitude.Value * UnitFactors.KipsToN * sign;

            loadId++;
            loads.Add(new MemberPointLoad(
                $"load-{loadId}",
                blcName,
                label,
                magEvtaro,
                dir,
                location.Value));
        }
    }

    // ========================================================================
    // Typed cell readers for BulkRead-sourced object[,] blocks
    // ========================================================================

    /// <summary>
    /// Pull a trimmed non-empty string out of a BulkRead block at
    /// (row1, col1) — both 1-based relative to the block's rectangle.
    /// Returns null for empty / out-of-bounds cells.
    /// </summary>
    private static string? CellAsString(object[,] data, int row1, int col1)
    {
        // The bound checks let a block with fewer columns than expected return null instead of
        // throwing.
        if (row1 > data.GetUpperBound(0) || col1 > data.GetUpperBound(1)) return null;
        if (row1 < data.GetLowerBound(0) || col1 < data.GetLowerBound(1)) return null;
        object? v = data[row1, col1];
        if (v is null) return null;
        string s = v.ToString()?.Trim() ?? "";
        return s.Length == 0 ? null : s;
    }

    /// <summary>
    /// BulkRead returns a double for numeric cells. Other numeric types are
    /// converted; strings are parsed with the invariant culture.
    /// </summary>
    private static double? CellAsDouble(object[,] data, int row1, int col1)
    {
        if (row1 > data.GetUpperBound(0) || col1 > data.GetUpperBound(1)) return null;
        if (row1 < data.GetLowerBound(0) || col1 < data.GetLowerBound(1)) return null;
        object? v = data[row1, col1];
        if (v is null) return null;
        switch (v)
        {
            case double d: return d;
            // Boxed int, long and decimal from COM are widened explicitly; a plain cast from
            // object to double would fail.
            case int i: return i;
            case long l: return l;
            case decimal m: return (double)m;
            case string s:
                if (double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out var parsed))
                    return parsed;
                break;
        }
        // Last-resort parse of the value's text for any other boxed type.
        if (double.TryParse(v.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out var parsedText))
            return parsedText;
        return null;
    }

    private static string LocCol(int row, int col) =>
        $"SoftwareInput!{XLHelper.GetColumnLetterFromNumber(col)}{row}";

    /// <summary>
    /// Runs the work on a new STA thread and blocks until it finishes; any exception thrown inside
    /// is captured and rethrown on the calling thread, so the caller's error handling and
    /// cancellation still apply. The rethrow loses the original stack trace position.
    /// </summary>
    private static T RunOnSta<T>(Func<T> work)
    {
        T result = default!;
        Exception? error = null;
        var thread = new Thread(() =>
        {
            try { result = work(); }
            catch (Exception ex) { error = ex; }
        });
        // Excel COM interop requires an STA thread.
        thread.SetApartmentState(ApartmentState.STA);
        // Background so a hung Excel call can't keep the process alive after the UI exits.
        thread.IsBackground = true;
        thread.Start();
        // Join blocks the Task.Run pool thread for the whole of phase 2; cancellation is observed
        // only inside the work via the token.
        thread.Join();

        if (error != null)
            throw error;

        return result;
    }

    // ========================================================================
    // Generic helpers
    // ========================================================================

    private static int CountFilteredRows(IXLWorksheet sheet, int filterCol)
    {
        int lastRow = sheet.LastRowUsed()?.RowNumber() ?? 0;
        int count = 0;
        for (int r = BandMap.DataStartRow; r <= lastRow; r++)
        {
            if (ReadString(sheet.Cell(r, filterCol)) != null)
                count++;
        }
        return count;
    }

    private static string? ReadString(IXLCell cell)
    {
        if (cell.IsEmpty())
            return null;
        string s = cell.GetString();
        // Whitespace-only cells count as blank, which is how every reader skips unused rows.
        if (string.IsNullOrWhiteSpace(s))
            return null;
        return s.Trim();
    }

    private static bool TryReadNumber(IXLCell cell, out double value)
    {
        if (cell.IsEmpty())
        {
            value = 0;
            return false;
        }
        // An empty cell is reported as non-numeric rather than zero.
        return cell.TryGetValue<double>(out value);
    }

    private static string Loc(IXLWorksheet sheet, int row, int col) =>
        $"{sheet.Name}!{XLHelper.GetColumnLetterFromNumber(col)}{row}";

    private static string CellLoc(IXLCell cell) =>
        $"{cell.Worksheet.Name}!{cell.Address}";
}
