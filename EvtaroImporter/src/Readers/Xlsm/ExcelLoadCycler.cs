using System.IO;
using System.Runtime.InteropServices;

namespace EvtaroImporter.Readers.Xlsm;

/// <summary>
/// Drives Excel via late-bound COM: opens the .xlsm, writes one BLC at a time into its selector
/// cells, recalculates, and bulk-reads the displayed results range. The .xlsm still does
/// the actual calculation; we don't reimplement any of it.
/// </summary>
internal sealed class ExcelLoadCycler : IDisposable
{
    private const int XlCalculationAutomatic = -4105;
    private const int MsoAutomationSecurityLow = 1;

    private object? _app;
    private object? _workbook;
    private object? _softwareInputSheet;
    private object? _inputsSheet;
    private IDisposable? _messageFilter;
    private bool _disposed;

    public void OpenWorkbook(string path)
    {
        _messageFilter = ExcelComMessageFilter.Register();
        var excelType = Type.GetTypeFromProgID("Excel.Application")
            ?? throw new IOException("Excel is not installed (Excel.Application ProgID not registered).");
        _app = Activator.CreateInstance(excelType)
            ?? throw new IOException("Could not create an Excel.Application instance.");
        dynamic app = _app!;
        app.Visible = false;
        app.DisplayAlerts = false;
        // Suppress modal prompts that would otherwise stall COM calls.
        app.AskToUpdateLinks = false;
        app.EnableEvents = false;
        app.ScreenUpdating = false;
        app.AutomationSecurity = MsoAutomationSecurityLow;

        try
        {
            _workbook = app.Workbooks.Open(
                Filename: path,
                UpdateLinks: 0,
                ReadOnly: false,
                IgnoreReadOnlyRecommended: true);
        }
        catch (COMException ex)
        {
            throw new IOException(
                $"Could not open workbook '{path}' for COM automation. " +
                "If you have it open in Excel, close it and retry.", ex);
        }

        app.Calculation = XlCalculationAutomatic;
        dynamic workbook = _workbook!;
        _softwareInputSheet = workbook.Sheets[BandMap.SoftwareInputSheet];
        _inputsSheet = workbook.Sheets[BandMap.InputsSheet];
        ((dynamic)_softwareInputSheet!).Activate();
    }

    /// <summary>
    /// Cycles one BLC: writes its name into the distributed, nodal and point selector cells
    /// of the Inputs sheet, then forces a full recalculation.
    /// </summary>
    public void CycleBlc(
        string blcName,
        string distributedSelectorCell,
        string nodalSelectorCell,
        string pointSelectorCell)
    {
        if (_inputsSheet is null || _app is null)
        {
            throw new InvalidOperationException("OpenWorkbook must be called first.");
        }

        dynamic inputs = _inputsSheet!;
        dynamic app = _app!;

        SetCell(inputs, distributedSelectorCell, blcName);
        SetCell(inputs, nodalSelectorCell, blcName);
        SetCell(inputs, pointSelectorCell, blcName);

        app.CalculateFull();
    }

    /// <summary>
    /// Invokes a workbook macro by its qualified name.
    /// </summary>
    public void RunMacro(string qualifiedMacroName)
    {
        if (_app is null)
        {
            throw new InvalidOperationException("OpenWorkbook must be called first.");
        }

        ((dynamic)_app).Run(qualifiedMacroName);
    }

    /// <summary>
    /// Bulk-reads the given 1-based cell rectangle from the SoftwareInput sheet.
    /// </summary>
    public object[,] BulkRead(int startRow, int endRow, int startCol, int endCol)
    {
        if (_softwareInputSheet is null)
        {
            throw new InvalidOperationException("OpenWorkbook must be called first.");
        }

        dynamic sheet = _softwareInputSheet!;
        dynamic? topLeft = null;
        dynamic? bottomRight = null;
        dynamic? range = null;
        try
        {
            topLeft = sheet.Cells[startRow, startCol];
            bottomRight = sheet.Cells[endRow, endCol];
            range = sheet.Range[topLeft, bottomRight];
            object? value = range.Value2;

            if (value is null)
            {
                return new object[endRow - startRow + 1, endCol - startCol + 1];
            }

            if (value is object[,] grid)
            {
                return grid;
            }

            // Single-cell range: Excel returns the value boxed directly, not as a 2-D array.
            return new object[,] { { value } };
        }
        finally
        {
            ReleaseCom(range);
            ReleaseCom(bottomRight);
            ReleaseCom(topLeft);
        }
    }

    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        _disposed = true;

        try { ((dynamic?)_workbook)?.Close(SaveChanges: false); } catch { }
        try { ((dynamic?)_app)?.Quit(); } catch { }

        ReleaseCom(_softwareInputSheet);
        ReleaseCom(_inputsSheet);
        ReleaseCom(_workbook);
        ReleaseCom(_app);

        _softwareInputSheet = null;
        _inputsSheet = null;
        _workbook = null;
        _app = null;

        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();
        System.GC.Collect();

        _messageFilter?.Dispose();
        _messageFilter = null;
    }

    private static void SetCell(dynamic sheet, string address, object value)
    {
        dynamic? comObj = null;
        try
        {
            comObj = sheet.Range[address];
            comObj.Value2 = value;
        }
        finally
        {
            ReleaseCom(comObj);
        }
    }

    private static void ReleaseCom(object? comObj)
    {
        if (comObj is null)
        {
            return;
        }

        try
        {
            Marshal.ReleaseComObject(comObj);
        }
        catch
        {
            // Releasing a non-COM object or one already released is harmless.
        }
    }
}
