using ClosedXML.Excel;

namespace Evtaro.Tests.Importer;

/// <summary>
/// A RISA export workbook in the layout XlsmReader reads: four nodes, three members and a rigid
/// link, two supports, four BLCs (one an analysis aid) and two combinations (feet, SoftwareInput
/// data from row 3). A test may change SoftwareInput before the file is saved.
/// </summary>
internal static class RisaWorkbook
{
    public static async Task<T> Read<T>(Action<IXLWorksheet>? change, Func<string, Task<T>> read)
    {
        string path = Path.Combine(Path.GetTempPath(), $"risa-{Guid.NewGuid():N}.xlsx");
        using (var workbook = Create())
        {
            change?.Invoke(workbook.Worksheet("SoftwareInput"));
            workbook.SaveAs(path);
        }
        try { return await read(path); }
        finally { File.Delete(path); }
    }

    public static void Put(IXLWorksheet sheet, int row, int column, params XLCellValue[] values)
    {
        for (int i = 0; i < values.Length; i++)
            sheet.Cell(row, column + i).Value = values[i];
    }

    private static XLWorkbook Create()
    {
        var workbook = new XLWorkbook();
        var s = workbook.AddWorksheet("SoftwareInput");
        var inputs = workbook.AddWorksheet("Inputs");
        // Row-1 anchors: the Distributed, Nodal and Point load blocks, then Member Advanced (128-130).
        foreach (int column in new[] { 89, 106, 121 })
            s.Cell(1, column).Value = "Copy/Paste:";
        s.Cell(1, 127).Value = "Member Advanced Data";
        Put(inputs, 4, 2, "Distributed loads load type to copy", "DL");
        Put(inputs, 5, 2, "Nodal loads load type to copy", "DL");
        Put(inputs, 6, 2, "Point loads load type to copy", "DL");

        // Source labels (columns 3 and 18) beside the export blocks, as after the Copy macros.
        string[] nodes = ["N1", "N2", "N3", "N4"], members = ["M1", "M2", "M3", "R1"];
        for (int i = 0; i < 4; i++)
        {
            s.Cell(3 + i, 3).Value = nodes[i];
            s.Cell(3 + i, 18).Value = members[i];
        }
        Put(s, 3, 11, "N1", 0, 0, 0);
        Put(s, 4, 11, "N2", 0, 10, 0);
        Put(s, 5, 11, "N3", 20, 10, 5);
        Put(s, 6, 11, "N4", 20, 0, 5);
        // Label, I, J, K, rotate, section, type, design list, material.
        Put(s, 3, 33, "M1", "N1", "N2", "", 90, "W14X22", "Column", "", "A992_Gr.50");
        Put(s, 4, 33, "M2", "N2", "N3", "", "", "W16X26", "Beam", "", "A992_Gr.50");
        Put(s, 5, 33, "M3", "N1", "N3", "", "", "HSS6X6X1/4", "VBrace", "", "A500_Gr.B_Rect");
        Put(s, 6, 33, "R1", "N3", "N4", "", "", "RIGID", "Beam", "", "A992_Gr.50");
        Put(s, 3, 44, "N1", "Reaction", "Reaction", "Reaction");
        Put(s, 4, 44, "N4", "", "Reaction", "");
        Put(s, 3, 49, "Dead", "DL");
        Put(s, 4, 49, "Live", "LL");
        Put(s, 5, 49, "Frequency Z", "");
        Put(s, 6, 49, "Wind", "WL");
        // Description, solve, P-delta, SRSS, then BLC#/factor pairs; BLC# 3 is the analysis aid.
        Put(s, 3, 55, "Strength 1.2D+1.6L", "", "", "", 1, 1.2, 2, 1.6);
        Put(s, 4, 55, "Service D+0.6W", "", "", "", 1, 1.0, 4, 0.6, 3, 1.0);
        Put(s, 3, 128, "M2", "AllPIN", "BenPIN");
        return workbook;
    }
}
