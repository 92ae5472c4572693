/*
 * Checks that both copies of the grid export write an .xlsx with a logo and a bold banner above
 * the grid rows, and that a target that cannot be written gives an error and no question. Each
 * test gets its own temporary folder, created in the constructor and deleted in Dispose. The
 * export runs inside a HelpersHost process, and the test then opens the saved workbook with
 * ClosedXML and reads it cell by cell. Dispose also waits on HelpersBusy for the busy bars to be
 * gone before the next test of the shared collection starts.
 */
using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using ClosedXML.Excel.Drawings;
using Xunit;

namespace Tests
{
    // Grid export to .xlsx with the branded header (exportGridtoXLSx of TareasComunes and
    // CommonTask), run from a host program because it starts the busy program (see HelpersHost).
    [Collection("Helpers.WinForms")]
    public class HelpersExport : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each theory row and the failure test get a
        /// fresh folder.
        /// </summary>
        readonly string carpeta = Path.Combine(Path.GetTempPath(), "export_" + Guid.NewGuid().ToString("N"));

        public HelpersExport()
        {
            Directory.CreateDirectory(carpeta);
        }

        public void Dispose()
        {
            // IOException is swallowed so that a file still held open cannot fail the test during
            // cleanup.
            try { Directory.Delete(carpeta, true); } catch (IOException) { }
            HelpersBusy.Esperar(() => HelpersBusy.Barras().Length == 0);
        }

        [Theory]
        [InlineData("TareasComunes")]
        [InlineData("CommonTask")]
        public void exportGridtoXLSx_writes_the_header_then_the_grid_rows(string copia)
        {
            // The reply is "ok " plus the question the host recorded, with the buttons in
            // brackets. The host answers No, so the workbook is not opened.
            using (HelpersHost host = new HelpersHost())
                Assert.Equal("ok Archivo fue creado exitosamente! ¿Desea abrirlo en este momento? [YesNo]", host.Ejecutar("export " + copia + " " + carpeta + "|ventas"));

            // The file is where the code puts it: folder + "\" + name + ".xlsx" (MONO_IOMAP maps it).
            using (XLWorkbook libro = new XLWorkbook(string.Format("{0}\\{1}.xlsx", carpeta, "ventas")))
            {
                IXLWorksheet hoja = libro.Worksheets.Single();
                // Expected layout: row 1 holds only the 48×48 logo, row 2 the bold banner over
                // B2:F2, row 3 is blank, row 4 holds the captions, and rows 5 to 7 hold the three
                // data rows.
                Assert.True(hoja.Cell("A1").IsEmpty());
                IXLPicture logo = hoja.Pictures.Single();
                Assert.Equal(1, logo.TopLeftCell.Address.RowNumber);
                Assert.Equal(48, logo.Width);
                Assert.Equal(48, logo.Height);
                Assert.StartsWith("Este documento ha sido generado desde ", hoja.Cell("A2").GetString());
                Assert.True(hoja.Cell("A2").Style.Font.Bold);
                Assert.Equal("B2:F2", hoja.MergedRanges.Single().RangeAddress.ToString());
                Assert.True(hoja.Row(3).IsEmpty());
                Assert.Equal(new[] { "Factura", "Cantidad", "Importe" }, hoja.Row(4).CellsUsed().Select(c => c.GetString()));
                Assert.Equal("F-001", hoja.Cell("A5").GetString());
                Assert.Equal(3, hoja.Cell("B5").GetValue<int>());
                Assert.Equal(1234.56, hoja.Cell("C5").GetDouble());
                Assert.Equal("F-003", hoja.Cell("A7").GetString());
                // Three data rows that start at row 5 end at row 7.
                Assert.Equal(7, hoja.LastRowUsed().RowNumber());
            }
        }

        [Fact]
        public void Export_that_cannot_write_the_file_reports_it_and_asks_nothing()
        {
            // A folder already holds the file's name, so the file cannot be written.
            Directory.CreateDirectory(Path.Combine(carpeta, "ventas.xlsx"));
            using (HelpersHost host = new HelpersHost())
            {
                Assert.Equal("error Exception Archivo que esta generando está en uso, verifique e intente de nuevo",
                    host.Ejecutar("export TareasComunes " + carpeta + "|ventas"));
                Assert.True(HelpersBusy.Esperar(() => HelpersBusy.Barras().Length == 0), "the busy program is still running");
            }
            // GetFiles lists only files, so the blocking folder named ventas.xlsx is not counted.
            Assert.Empty(Directory.GetFiles(carpeta));
        }
    }
}
