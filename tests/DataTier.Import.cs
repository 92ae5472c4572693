/*
 * Runs the pedimento file import end to end against the database: a good file becomes one
 * pedimento with its contribution lines, a bad header is rejected with nothing saved, local files
 * are listed by pattern, and import log entries are stored and read back. Each test gets a fresh
 * instance, so the constructor gives it its own temp folder and switches the thread culture to
 * es-MX, and Dispose undoes both. JulianFile first saves the reference rows the file points to
 * (settings row 1, a customs section, two contributions, a payment method) and then writes a file
 * whose codes match them. It hands back the ids that the assertions compare against.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using dataTierTrakker;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The import reads the settings row 1, so these tests run one after the other (one class).
    /// </summary>
    public class DataTierImport : IDisposable
    {
        /// <summary>
        /// A new Guid in "N" form (32 hex digits, no hyphens) makes the folder unique to this
        /// instance, and xUnit builds a new instance for every test.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "julian" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor changes the culture, so Dispose can put the thread back
        /// as it was for the tests that run after this one.
        /// </summary>
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public DataTierImport()
        {
            Directory.CreateDirectory(folder);
            // The file's dates are day first, as the import's users have them.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
            // The recursive delete also removes the .jul files the tests wrote into the folder.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Settings row 1 with the tax id, a customs section and the duty and payment keys the file names;
        /// writes the file and returns its path. {0} in the header stands for the customs section.
        /// </summary>
        string JulianFile(ABLM.Trakker.Config.ConnectDB conn, out string number, out int aduana, out long[] duties, out long payment,
            string header = "501|{1}|{2}|{0}|1|A1|x|x|AAA010101AAA|x|17.5")
        {
            // Reads the existing settings row 1 and overwrites only its tax id, so the header's
            // ninth field matches; the "BBB..." case in the theory below fails on exactly this
            // check.
            var settings = new Parameters(conn) { id_parameter = 1 };
            settings.consultar();
            settings.taxid = "AAA010101AAA";
            settings.registrar();
            short key = Db.Key();
            new AduanaSeccion(conn) { aduana_sec = "S" + key, description = "Aduana " + key, active = true }.registrar();
            // registrar is called as a statement, so the new id is read back by the section code,
            // which carries the test's key.
            aduana = Convert.ToInt32(Db.Sql("SELECT id_aduana FROM AduanaSeccion WHERE aduana_sec = @0", "S" + key));
            duties = new long[2];
            // Makes two contributions, C0-key and C1-key; duties[0] and duties[1] hold their ids
            // in the same order as the two 510 lines of the file.
            for (int i = 0; i < 2; i++)
            {
                new TblContribution(conn) { key = "C" + i + "-" + key, contribution = "Duty " + i, abreviacion = "D" + i }.saveData();
                duties[i] = Convert.ToInt64(Db.Sql("SELECT id FROM TblContribution WHERE `key` = @0", "C" + i + "-" + key));
            }
            new TblPaymentMetod(conn) { key = "M" + key, description = "Cash" }.saveData();
            payment = Convert.ToInt64(Db.Sql("SELECT id FROM TblPaymentMetod WHERE `key` = @0", "M" + key));
            // Joins the header's second and third fields ("24" and the key), which is the number
            // the import is expected to return and store.
            number = "24" + key;
            string path = Path.Combine(folder, "ped" + key + ".jul");
            // Header fields: {0} is the section code, {1} is "24", {2} is the key. Under the
            // day-first culture "01022020" is read as 1 Feb 2020. Each 510 line names a
            // contribution key, a payment key and an amount. The blank line and the 999 line close
            // the file.
            File.WriteAllLines(path, new[] { string.Format(header, "S" + key, "24", key), "505|x|x|x|x|x|100.25", "506|x|1|01022020",
                "510|x|C0-" + key + "|M" + key + "|150.00", "510|x|C1-" + key + "|M" + key + "|20.50", "" , "999|end" });
            return path;
        }

        [Fact]
        public void File_saves_one_pedimento_with_its_duties_once()
        {
            var conn = Db.Conn();
            string path = JulianFile(conn, out string number, out int aduana, out long[] duties, out long payment);
            // process_from_file returns the pedimento number it read from the header.
            Assert.Equal(number, new import_julian_pedimento { myConn = conn }.process_from_file(path));

            var ped = new Pedimento(number, conn);
            ped.consultar();
            // Worked values: customs_value 1754.375 = 100.25 dollars × rate 17.5, and
            // value_contrib 170.50 = 150.00 + 20.50 from the two 510 lines; the file path is kept
            // on the pedimento.
            Assert.Equal(((short)5, aduana, "A1", 17.5m, 100.25m, 1754.375m, 170.50m, new DateTime(2020, 2, 1), path),
                (ped.status_id, ped.aduana_id, ped.cveped, ped.rate_change, ped.value_us_dlls, ped.customs_value, ped.value_contrib, ped.pedimentoDate, ped.origin_julian_file));
            var saved = new PedimentoContribution(conn) { id_pedimento = ped.id_pedimento }.getList();
            // The contributions come back in file order, each with the payment method id and its
            // amount.
            Assert.Equal(new[] { (duties[0], payment, 150m), (duties[1], payment, 20.50m) }, saved.Select(c => (c.contribution, c.payment_type, c.amount)));

            // A second import of the same file still returns the number but leaves one pedimento
            // row and two contribution rows, so a rerun adds no duplicates.
            Assert.Equal(number, new import_julian_pedimento { myConn = conn }.process_from_file(path));
            Assert.Single(new Pedimento(number, conn).Existe().Rows);
            Assert.Equal(2, new PedimentoContribution(conn) { id_pedimento = ped.id_pedimento }.getList().Count);
        }

        [Theory]
        [InlineData("501|{1}|{2}|{0}|1|A1|x|x|BBB010101BBB|x|17.5", "Taxid is wrong")]
        [InlineData("501|{1}|{2}|{0}|2|A1|x|x|AAA010101AAA|x|17.5", "Pedimento type is wrong")]
        [InlineData("501|{1}|{2}|{0}|1|A1|x|x|AAA010101AAA|x|abc", "format")]
        [InlineData("501|{1}|{2}0000000000000000000000000|{0}|1|A1|x|x|AAA010101AAA|x|17.5", "too long")]
        public void Wrong_header_stops_the_import_before_anything_is_saved(string header, string message)
        {
            var conn = Db.Conn();
            string path = JulianFile(conn, out string number, out _, out _, out _, header);
            // Assert.Throws needs the exact type System.Exception, not a subclass; the message
            // must start with the common prefix and contain the case's reason.
            var error = Assert.Throws<Exception>(() => new import_julian_pedimento { myConn = conn }.process_from_file(path));
            Assert.StartsWith("Input file Error...", error.Message);
            Assert.Contains(message, error.Message);
            // No pedimento exists under the number, so validation stops the import before anything
            // is written.
            Assert.Empty(new Pedimento(number, conn).Existe().Rows);
        }

        [Fact]
        public void Local_files_are_listed_by_pattern_and_a_missing_folder_gives_none()
        {
            File.WriteAllText(Path.Combine(folder, "a.jul"), "");
            File.WriteAllText(Path.Combine(folder, "b.jul"), "");
            // The .txt file is there to show that the pattern filter leaves it out.
            File.WriteAllText(Path.Combine(folder, "c.txt"), "");
            var import = new import_julian_pedimento();
            // Only file names are compared, sorted, because the listing order is not part of what
            // is checked.
            Assert.Equal(new[] { "a.jul", "b.jul" }, import.get_local_julian_files(folder, "*.jul").Select(Path.GetFileName).OrderBy(f => f));
            // A folder that does not exist yields an empty result rather than an exception.
            Assert.Empty(import.get_local_julian_files(Path.Combine(folder, "none"), "*.jul"));
        }

        [Fact]
        public void Import_log_is_written_and_read_back_by_id_or_file()
        {
            var conn = Db.Conn();
            string file = "ped" + Db.Key() + ".jul";
            new Interfaz_logs(conn) { origin = "PEDIMENTO", source = folder, filename = file, process_date = new DateTime(2024, 3, 4, 5, 6, 7),
                process_by = 2, error_log = "Taxid is wrong" }.registrar();
            // The lookup is by file name alone; consultar returns the matching rows and also fills
            // the object's fields from them.
            var log = new Interfaz_logs(conn) { filename = file };
            Assert.Single(log.consultar().Rows);
            // process_by is compared as 2L because the field is a long.
            Assert.Equal(("PEDIMENTO", new DateTime(2024, 3, 4, 5, 6, 7), 2L, "Taxid is wrong"), (log.origin, log.process_date, log.process_by, log.error_log));
            // A second lookup by the id the first one filled shows that both keys reach the same
            // log row.
            var byId = new Interfaz_logs(conn) { id = log.id };
            byId.consultar();
            Assert.Equal(file, byId.filename);
        }
    }
}
