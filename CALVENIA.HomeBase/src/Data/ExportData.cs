/*
 * Reads every stored order with its vehicle, frames, axles and wheels, and writes their
 * wheel-alignment values to a two-sheet .xls file that the user names in a save dialog.
 * StartExport drives the flow: it loads the language and unit settings, CollectData builds
 * ExportRows, and ExportToExcel asks for a path and calls WriteToExcel, which builds both sheets
 * with CreateWorksheet. The shared _useUnits flag picks how CreateCell renders each number, so it
 * must be set before each sheet is built. Stored values equal to the no-value marker become NaN
 * and are written as empty cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using ExcelLibrary.SpreadSheet;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Windows;
using CALVENIA.Math;
using Microsoft.Win32;

namespace CALVENIA.HomeBase.Data;

/// <summary>
/// Measurements for one axle in one frame. Any field not assigned during collection keeps the
/// struct default of 0 and is exported as 0, not as a blank.
/// </summary>
internal struct AxleData
{
    public double TotalToe { get; set; }
    public double OutOfSqaure { get; set; }
    public double LeftCamber { get; set; }
    public double RightCamber { get; set; }
    public double LeftToe { get; set; }
    public double RightToe { get; set; }
    public double ToeCentrePoint { get; set; }
}

/// <summary>
/// One spreadsheet row: a vehicle's order with before-adjustment and after-adjustment axles, listed
/// in axle-number order.
/// </summary>
internal class ExportRow
{
    public string RegNumber { get; set; }
    public string Date { get; set; }
    public int Milage { get; set; }
    public List<AxleData> BeforeAxles { get; set; }

    public List<AxleData> AfterAxles { get; set; }

    /// <summary>
    /// Rows with an empty registration number or no before-adjustment axles are left out of the
    /// export.
    /// </summary>
    public bool IsValid()
    {
        return RegNumber != "" && BeforeAxles.Count() > 0;
    }
}

public class ExportData
{
    /// <summary>
    /// Stored value that ReplaceWithNaN turns into NaN.
    /// </summary>
    private double dbHandler_NoValue = -100000;
    protected IConfigurationService ConfServ;
    private List<ExportRow> ExportRows { get; set; }

    private dynamic _language;
    private OrderSubject _orderSubject;

    /// <summary>
    /// Fixes the header layout at 3 leading columns plus 14 per axle, 73 columns in all.
    /// </summary>
    private const int _noOfAxles = 5;

    private AngleUnit _unitToe;
    private AngleUnit _unitCamber;

    /// <summary>
    /// Read by CreateCell while a sheet is built: true gives formatted angle strings, false gives
    /// plain numeric cells.
    /// </summary>
    private bool _useUnits = false;

    /// <summary>
    /// Units must be loaded before the rows are written. If the configuration service is missing,
    /// both units keep their default enum value.
    /// </summary>
    public void StartExport()
    {
        _language = ServiceManager.Services.Service<ILanguageService>().Translate;
        ConfServ = ServiceManager.Services.Service<IConfigurationService>();

        if (ConfServ != null)
        {
            _unitToe = ConfServ.HomeBaseConfiguration.UnitTOE;
            _unitCamber = ConfServ.HomeBaseConfiguration.UnitCamber;
        }

        // CollectData must fill ExportRows before ExportToExcel, because CreateWorksheet reads
        // that list.
        CollectData();
        ExportToExcel();
    }

    private void CollectData()
    {
        ExportRows = new List<ExportRow>();

        _orderSubject = (OrderSubject)ServiceManager.Services.Service<ICommandService>().OrderSubject;

        var orders = _orderSubject.Orders.GetAllOrders();

        foreach (var order in orders)
        {
            var exportRow = new ExportRow();
            exportRow.BeforeAxles = new List<AxleData>();
            exportRow.AfterAxles = new List<AxleData>();

            // Only the first order detail is used. With no detail, frames are looked up by id 0.
            var vehicle = _orderSubject.Vehicles.Find(order.VehicleId);

            var orderDetail = _orderSubject.OrderDetails.FindByOrder(order.OrderId).FirstOrDefault();

            var frames = _orderSubject.Frames.FindFrames(orderDetail?.OrderDetailId ?? 0);

            // Frames with Adjustment 0 give the before values and frames with Adjustment 1 give
            // the after values. Frames with any other value are ignored.
            var beforeFrames = frames.Where(f => f.Adjustment == 0).OrderBy(f => f.FrameNumber);

            foreach (var frame in beforeFrames)
            {
                var axles = _orderSubject.Axles.FindAxles(frame.FrameId).OrderBy(a => a.AxleNumber);

                foreach (var axle in axles)
                {
                    var axleData = new AxleData();

                    // Ordering by RightWheel puts the false (left) wheel first, so index 0 is left
                    // and index 1 is right in the assignments below.
                    var wheels = _orderSubject.Wheels.FindWheels(axle.AxleId).OrderBy(w => w.RightWheel);

                    axleData.TotalToe = ReplaceWithNaN(axle.TotalToe);

                    // Only primary steering axles get a ToeCentrePoint, taken from the left wheel.
                    // Other axles keep 0.
                    if (IsAxlePrimarySteering((AxleTypes)axle.AxleType) && wheels.Any())
                    {
                        axleData.ToeCentrePoint = ReplaceWithNaN(wheels.ElementAt(0).ToeCentrePoint);
                    }

                    axleData.OutOfSqaure = ReplaceWithNaN(axle.OutOfSquare);

                    // Camber and per-wheel toe are filled only when the axle has exactly two
                    // wheels. Otherwise all four stay 0.
                    if (wheels.Count() == 2)
                    {
                        axleData.LeftCamber = ReplaceWithNaN(wheels.ElementAt(0).Camber);
                        axleData.RightCamber = ReplaceWithNaN(wheels.ElementAt(1).Camber);
                        axleData.LeftToe = ReplaceWithNaN(wheels.ElementAt(0).Toe);
                        axleData.RightToe = ReplaceWithNaN(wheels.ElementAt(1).Toe);
                    }

                    exportRow.BeforeAxles.Add(axleData);
                }
            }

            var afterFrames = frames.Where(f => f.Adjustment == 1).OrderBy(f => f.FrameNumber);

            foreach (var frame in afterFrames)
            {
                var axles = _orderSubject.Axles.FindAxles(frame.FrameId).OrderBy(a => a.AxleNumber);

                foreach (var axle in axles)
                {
                    var axleData = new AxleData();

                    var wheels = _orderSubject.Wheels.FindWheels(axle.AxleId).OrderBy(w => w.RightWheel);

                    axleData.TotalToe = ReplaceWithNaN(axle.TotalToe);

                    if (IsAxlePrimarySteering((AxleTypes)axle.AxleType) && wheels.Any())
                    {
                        axleData.ToeCentrePoint = ReplaceWithNaN(wheels.ElementAt(0).ToeCentrePoint);
                    }

                    axleData.OutOfSqaure = ReplaceWithNaN(axle.OutOfSquare);

                    if (wheels.Count() == 2)
                    {
                        axleData.LeftCamber = ReplaceWithNaN(wheels.ElementAt(0).Camber);
                        axleData.RightCamber = ReplaceWithNaN(wheels.ElementAt(1).Camber);
                        axleData.LeftToe = ReplaceWithNaN(wheels.ElementAt(0).Toe);
                        axleData.RightToe = ReplaceWithNaN(wheels.ElementAt(1).Toe);
                    }

                    exportRow.AfterAxles.Add(axleData);
                }
            }

            // A count mismatch is only printed here. The row is still kept, and CreateWorksheet
            // later skips it with a log warning.
            if (exportRow.BeforeAxles.Count != exportRow.AfterAxles.Count)
            {
                Console.WriteLine("MISMatch!");
            }

            exportRow.RegNumber = vehicle.RegNumber;
            exportRow.Date = order.OrderDate.ToString("yyyy-MM-dd");
            exportRow.Milage = order.Milage;

            if (exportRow.IsValid())
            {
                ExportRows.Add(exportRow);
            }
        }

        Console.WriteLine("No of rows {0}", ExportRows.Count);
    }

    /// <summary>
    /// Any fileName passed in is replaced by the dialog's choice. If the user cancels, nothing is
    /// written and no message is shown.
    /// </summary>
    private void ExportToExcel(string fileName = "")
    {
        var fileCreated = false;

        var saveFileDialog = new SaveFileDialog();
        saveFileDialog.Filter = "xls files (*.xls)|*.xls";
        if (saveFileDialog.ShowDialog() == true)
        {
            fileName = saveFileDialog.FileName;

            //Create the Excel-Worksheet
            _useUnits = true;
            fileCreated = WriteToExcel(fileName);
        }

        // Shows the finished message only after WriteToExcel reports a successful save.
        if (fileCreated)
        {
            _MessageBox.Show(string.Format(_language.ExportFinished, fileName), "", MessageBoxButton.OK);
        }
    }

    /// <summary>
    /// Builds both sheets in memory first, then saves once. It returns false after showing a retry
    /// message if the save throws, for example when the file is open elsewhere.
    /// </summary>
    private bool WriteToExcel(string fileName)
    {
        var workBook = new Workbook();

        // The flag must change between the two CreateWorksheet calls, so the first sheet gets
        // formatted strings and the second gets raw numbers.
        _useUnits = true;
        var ws_human = CreateWorksheet("Cam-aligner");

        workBook.Worksheets.Add(ws_human);

        _useUnits = false;
        var ws_raw = CreateWorksheet("Raw Values");

        workBook.Worksheets.Add(ws_raw);

        try
        {
            workBook.Save(fileName);
        }
        catch (Exception)
        {
            _MessageBox.Show(string.Format(_language.FileOpenCloseRetry, fileName), "", MessageBoxButton.OK);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Row 0 holds the headers and data starts at row 1. Axle n (0-based) takes columns 3 + 14n to
    /// 16 + 14n: seven before-adjustment columns, then seven after-adjustment columns. For example,
    /// axle 2's "Total toe" is column 17.
    /// </summary>
    private Worksheet CreateWorksheet(string name)
    {
        var worksheet = new Worksheet(name);

        var i = 0;

        worksheet.Cells[0, i++] = new Cell("Reg number");
        worksheet.Cells[0, i++] = new Cell("Date");
        worksheet.Cells[0, i++] = new Cell("Milage");

        for (var axleNo = 0; axleNo < _noOfAxles; axleNo++)
        {
            worksheet.Cells[0, i++] = new Cell(string.Format("Axle {0} Total toe", axleNo + 1));
            worksheet.Cells[0, i++] = new Cell(string.Format("Axle {0} Left Toe", axleNo + 1));
            worksheet.Cells[0, i++] = new Cell(string.Format("Axle {0} Right Toe", axleNo + 1));
            worksheet.Cells[0, i++] = new Cell(string.Format("Axle {0} SteeringBox", axleNo + 1));
            worksheet.Cells[0, i++] = new Cell(string.Format("Axle {0} OutOfSquare", axleNo + 1));
            worksheet.Cells[0, i++] = new Cell(string.Format("Axle {0} Left Camber", axleNo + 1));
            worksheet.Cells[0, i++] = new Cell(string.Format("Axle {0} Right Camber", axleNo + 1));

            worksheet.Cells[0, i++] = new Cell(string.Format("Axle {0} Total toe after adjust", axleNo + 1));
            worksheet.Cells[0, i++] = new Cell(string.Format("Axle {0} Left Toe after adjust", axleNo + 1));
            worksheet.Cells[0, i++] = new Cell(string.Format("Axle {0} Right Toe after adjust", axleNo + 1));
            worksheet.Cells[0, i++] = new Cell(string.Format("Axle {0} SteeringBox after adjust", axleNo + 1));
            worksheet.Cells[0, i++] = new Cell(string.Format("Axle {0} OutOfSquare after adjust", axleNo + 1));
            worksheet.Cells[0, i++] = new Cell(string.Format("Axle {0} Left Camber after adjust", axleNo + 1));
            worksheet.Cells[0, i++] = new Cell(string.Format("Axle {0} Right Camber after adjust", axleNo + 1));
        }

        var row = 1;
        i = 0;

        foreach (var exportRow in ExportRows)
        {
            // Before and after lists must match in length so they can be paired by index. Rows
            // that don't match are skipped.
            if (exportRow.BeforeAxles.Count == exportRow.AfterAxles.Count)
            {
                worksheet.Cells[row, i++] = new Cell(exportRow.RegNumber);
                worksheet.Cells[row, i++] = new Cell(exportRow.Date);
                worksheet.Cells[row, i++] = new Cell(exportRow.Milage);

                // The loop runs over the row's actual axle count rather than _noOfAxles, so a row
                // with fewer axles leaves its trailing columns empty.
                for (var axleNo = 0; axleNo < exportRow.BeforeAxles.Count; axleNo++)
                {
                    var beforeAxle = exportRow.BeforeAxles[axleNo];
                    var afterAxle = exportRow.AfterAxles[axleNo];

                    worksheet.Cells[row, i++] = CreateCell(beforeAxle.TotalToe, _unitToe);
                    worksheet.Cells[row, i++] = CreateCell(beforeAxle.LeftToe, _unitToe);
                    worksheet.Cells[row, i++] = CreateCell(beforeAxle.RightToe, _unitToe);
                    // The "SteeringBox" header column carries ToeCentrePoint.
                    worksheet.Cells[row, i++] = CreateCell(beforeAxle.ToeCentrePoint, _unitToe);
                    worksheet.Cells[row, i++] = CreateCell(beforeAxle.OutOfSqaure, _unitToe);
                    worksheet.Cells[row, i++] = CreateCell(beforeAxle.LeftCamber, _unitCamber);
                    worksheet.Cells[row, i++] = CreateCell(beforeAxle.RightCamber, _unitCamber);

                    worksheet.Cells[row, i++] = CreateCell(afterAxle.TotalToe, _unitToe);
                    worksheet.Cells[row, i++] = CreateCell(afterAxle.LeftToe, _unitToe);
                    worksheet.Cells[row, i++] = CreateCell(afterAxle.RightToe, _unitToe);
                    worksheet.Cells[row, i++] = CreateCell(afterAxle.ToeCentrePoint, _unitToe);
                    worksheet.Cells[row, i++] = CreateCell(afterAxle.OutOfSqaure, _unitToe);
                    worksheet.Cells[row, i++] = CreateCell(afterAxle.LeftCamber, _unitCamber);
                    worksheet.Cells[row, i++] = CreateCell(afterAxle.RightCamber, _unitCamber);
                }

                // The row index advances only for written rows, so skipped rows leave no gaps. The
                // column index is reset for the next row.
                row++;
                i = 0;
            }
            else
            {
                Global.MainLog.Warning("No of before and after axles are not equal for Reg number: " +
                                       exportRow.RegNumber);
            }
        }

        return worksheet;
    }

    /// <summary>
    /// With units on, the cell is text from CreateString. With units off, NaN becomes an empty text
    /// cell and any other value becomes a numeric cell.
    /// </summary>
    private Cell CreateCell(double value, AngleUnit angleUnit)
    {
        return _useUnits ? new Cell(CreateString(value, angleUnit)) :
            double.IsNaN(value) ? new Cell("") :
            new Cell(value);
    }

    /// <summary>
    /// NaN gives an empty string. Otherwise the value is formatted with Angle.Format in the given
    /// unit.
    /// </summary>
    private string CreateString(double value, AngleUnit angleUnit)
    {
        if (double.IsNaN(value))
        {
            return "";
        }
        else
        {
            return _useUnits ? CALVENIA.Math.Angle.Format(value, angleUnit, false) : String.Format("{0}", value);
        }
    }

    /// <summary>
    /// Example: a stored -100000 becomes NaN and later an empty cell, while 1.5 is returned
    /// unchanged.
    /// </summary>
    private double ReplaceWithNaN(double value)
    {
        if (value == dbHandler_NoValue)
        {
            return double.NaN;
        }

        return value;
    }

    /// <summary>
    /// True only for PrimarySteeringDriven and PrimarySteering. Every other axle type gets false.
    /// </summary>
    private bool IsAxlePrimarySteering(AxleTypes axleType)
    {
        switch (axleType)
        {
            case AxleTypes.PrimarySteeringDriven:
            case AxleTypes.PrimarySteering:
                return true;
        }

        return false;
    }
}
