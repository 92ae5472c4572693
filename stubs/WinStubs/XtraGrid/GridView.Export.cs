// Stand-in for the vendor grid view's spreadsheet export: writes the grid's data source to an
// .xlsx file through ClosedXML. The options' CustomizeSheetHeader handlers run first, so the
// rows, image and merges they add sit on top; the column captions and data rows follow.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.Export;
using DevExpress.Export.Xl;
using DevExpress.Printing.ExportHelpers;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView
    {
        public void ExportToXlsx(string filePath, XlsxExportOptionsEx options)
        {
            using (XLWorkbook book = new XLWorkbook())
            {
                IXLWorksheet sheet = book.Worksheets.Add("Sheet");
                sheet.ShowGridLines = options == null || options.ShowGridLines;
                SheetContext context = new SheetContext(sheet);
                if (options != null)
                    options.RaiseCustomizeSheetHeader(new ContextEventArgs(context));

                IList rows = ListBindingHelper.GetList(DataSource) as IList;
                // Every property of the data source's items becomes a column, headed by its
                // display name, whereas the vendor export writes the view's visible columns with
                // their captions and display formats.
                PropertyDescriptorCollection columns = ListBindingHelper.GetListItemProperties(DataSource);
                object[] captions = new object[columns.Count];
                for (int i = 0; i < columns.Count; i++)
                    captions[i] = columns[i].DisplayName;
                context.AddRow(captions);
                sheet.Row(context.LastRow).Style.Font.Bold = true;
                if (rows != null)
                    foreach (object row in rows)
                    {
                        object[] values = new object[columns.Count];
                        for (int i = 0; i < columns.Count; i++)
                            values[i] = columns[i].GetValue(row);
                        context.AddRow(values);
                    }
                book.SaveAs(filePath);
            }
        }

        // Writes rows one under another; an image is drawn over the last row written.
        class SheetContext : IExportContext
        {
            readonly IXLWorksheet sheet;

            public SheetContext(IXLWorksheet sheet)
            {
                this.sheet = sheet;
            }

            public int LastRow { get; private set; }

            public void AddRow()
            {
                LastRow++;
            }

            public void AddRow(object[] values)
            {
                LastRow++;
                for (int i = 0; values != null && i < values.Length; i++)
                    sheet.Cell(LastRow, i + 1).Value = XLCellValue.FromObject(values[i] == DBNull.Value ? null : values[i]);
            }

            public void AddRow(CellObject[] cells)
            {
                LastRow++;
                for (int i = 0; cells != null && i < cells.Length; i++)
                {
                    IXLCell cell = sheet.Cell(LastRow, i + 1);
                    cell.Value = XLCellValue.FromObject(cells[i].Value == DBNull.Value ? null : cells[i].Value);
                    Format(cell.Style, cells[i].Formatting);
                }
            }

            static void Format(IXLStyle style, XlFormattingObject formatting)
            {
                if (formatting == null)
                    return;
                if (formatting.Font != null)
                {
                    style.Font.Bold = formatting.Font.Bold;
                    if (formatting.Font.Size > 0)
                        style.Font.FontSize = formatting.Font.Size;
                    if (!string.IsNullOrEmpty(formatting.Font.Name))
                        style.Font.FontName = formatting.Font.Name;
                }
                if (formatting.Alignment != null)
                {
                    style.Alignment.Horizontal = formatting.Alignment.HorizontalAlignment == XlHorizontalAlignment.Left ? XLAlignmentHorizontalValues.Left
                        : formatting.Alignment.HorizontalAlignment == XlHorizontalAlignment.Center ? XLAlignmentHorizontalValues.Center
                        : formatting.Alignment.HorizontalAlignment == XlHorizontalAlignment.Right ? XLAlignmentHorizontalValues.Right
                        : XLAlignmentHorizontalValues.General;
                    style.Alignment.Vertical = formatting.Alignment.VerticalAlignment == XlVerticalAlignment.Top ? XLAlignmentVerticalValues.Top
                        : formatting.Alignment.VerticalAlignment == XlVerticalAlignment.Center ? XLAlignmentVerticalValues.Center
                        : XLAlignmentVerticalValues.Bottom;
                }
            }

            public void InsertImage(Image image, Size size)
            {
                MemoryStream png = new MemoryStream();
                image.Save(png, ImageFormat.Png);
                png.Position = 0;
                sheet.AddPicture(png).MoveTo(sheet.Cell(Math.Max(LastRow, 1), 1)).WithSize(size.Width, size.Height);
            }

            public void MergeCells(XlCellRange range)
            {
                sheet.Range(range.TopLeft.Row + 1, range.TopLeft.Column + 1, range.BottomRight.Row + 1, range.BottomRight.Column + 1).Merge();
            }
        }
    }
}
