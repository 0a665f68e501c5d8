/*
 * Finds where data sits in a workbook by scanning for fixed label text instead of relying on fixed
 * addresses. Detect scans row 1 of the software-input sheet for the copy/paste anchors and the
 * member-advanced anchor, then places each block's data columns at consecutive offsets after its
 * anchor. FindLabelRow scans column B of the inputs sheet for each selector label stem, and the
 * row it finds becomes a column-C cell address. A missing anchor or label throws
 * InvalidDataException.
 */
using ClosedXML.Excel;

namespace EvtaroImporter.Readers.Xlsm;

/// <summary>Anchor text embedded once per copy/paste block (Distributed, Nodal, Point) — never changes unlike bullet wording.</summary>
internal static class WorkbookLayoutDetector
{
    private const string CopyPasteAnchorLabel = "Copy/Paste:";
    private const string MemberAdvancedAnchorLabel = "Member Advanced Data";

    // Label stems on the Inputs sheet — only their row numbers come from the file.
    private const string DistributedSelectorLabel = "distributed loads load type to copy";
    private const string NodalSelectorLabel = "nodal loads load type to copy";
    private const string PointSelectorLabel = "point loads load type to copy";

    public static WorkbookLayout Detect(IXLWorksheet softwareInput, IXLWorksheet inputs)
    {
        List<int> copyPasteAnchors = [];
        // Zero means not found, because columns are 1-based. If the label repeats, the later
        // column overwrites the earlier one.
        int memberAdvancedAnchorCol = 0;
        // An empty sheet falls back to 150 columns, finds only blank headers and then fails the
        // anchor check below.
        int lastCol = softwareInput.LastColumnUsed()?.ColumnNumber() ?? 150;

        for (int col = 1; col <= lastCol; col++)
        {
            string header = softwareInput.Cell(1, col).GetString().Trim();
            // The header is matched exactly, case-sensitively, after trimming.
            if (header == CopyPasteAnchorLabel) copyPasteAnchors.Add(col);
            else if (header == MemberAdvancedAnchorLabel) memberAdvancedAnchorCol = col;
        }

        // The count must be exactly three, so an extra anchor fails just as a missing one does.
        if (copyPasteAnchors.Count != 3)
            throw new InvalidDataException($"Expected 3 '{CopyPasteAnchorLabel}' anchors in {softwareInput.Name} row 1; found {copyPasteAnchors.Count}. The workbook may use an unrecognised template revision.");
        if (memberAdvancedAnchorCol == 0)
            throw new InvalidDataException($"Expected a '{MemberAdvancedAnchorLabel}' anchor in {softwareInput.Name} row 1 but none was found.");

        // The anchors were collected left to right, so their order in the list fixes which block
        // is which.
        int distributedBase = copyPasteAnchors[0];   // first Copy/Paste block is the Distributed one
        int nodalBase = copyPasteAnchors[1];
        int pointBase = copyPasteAnchors[2];

        int distributedSelectorRow = FindLabelRow(inputs, DistributedSelectorLabel);
        int nodalSelectorRow = FindLabelRow(inputs, NodalSelectorLabel);
        int pointSelectorRow = FindLabelRow(inputs, PointSelectorLabel);
        // For example, a Distributed anchor in column 10 gives data columns 11–16, and a selector
        // found on row 7 becomes "C7".
        return new WorkbookLayout(
            new DistributedLoadLayout(distributedBase + 1, distributedBase + 2, distributedBase + 3, distributedBase + 4, distributedBase + 5, distributedBase + 6),
            new NodalLoadLayout(nodalBase + 1, nodalBase + 2, nodalBase + 3, nodalBase + 4),
            new PointLoadLayout(pointBase + 1, pointBase + 2, pointBase + 3, pointBase + 4),
            new MemberAdvancedLayout(memberAdvancedAnchorCol + 1, memberAdvancedAnchorCol + 2, memberAdvancedAnchorCol + 3),
            $"C{distributedSelectorRow}", $"C{nodalSelectorRow}", $"C{pointSelectorRow}");
    }

    /// <summary>Returns the 1-based row whose column B text starts with <paramref name="labelStart"/>, or throws if no such row exists.</summary>
    private static int FindLabelRow(IXLWorksheet inputs, string labelStart)
    {
        int lastRow = inputs.LastRowUsed()?.RowNumber() ?? 500;

        for (int row = 1; row <= lastRow; row++)
            if (inputs.Cell(row, 2).GetString().Trim().StartsWith(labelStart, StringComparison.OrdinalIgnoreCase))
                return row;

        throw new InvalidDataException($"Couldn't find a row in {inputs.Name} column B whose label starts with '{labelStart}'. The workbook may use an unrecognised template revision.");
    }
}
