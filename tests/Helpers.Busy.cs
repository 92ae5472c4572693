/*
 * Tests systemBusy through a separate host program, one run per library copy. Barras finds the
 * running BarraEstado processes and reads each one's command line from the Linux /proc file
 * system. Esperar polls for a condition, because the busy program starts and ends asynchronously.
 * The Helpers.WinForms collection puts these tests in one xUnit collection, so they do not run in
 * parallel with the dialog tests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
    // Busy indicator: systemBusy(1, msg) starts BarraEstado.exe from Application.StartupPath with
    // the message, systemBusy(2, "") ends it. Run from a host program (see HelpersHost).
    [Collection("Helpers.WinForms")]
    public class HelpersBusy
    {
        // The busy programs running now, with their command lines.
        internal static (Process proceso, string linea)[] Barras()
        {
            // /proc cmdline separates arguments with NUL characters, which become spaces here. A
            // process that exits before it is read gives an IOException and an empty line.
            return Process.GetProcessesByName("BarraEstado").Select(p =>
            {
                string linea = "";
                try { linea = Encoding.UTF8.GetString(File.ReadAllBytes("/proc/" + p.Id + "/cmdline")).Replace('\0', ' '); }
                catch (IOException) { }
                return (p, linea);
            }).ToArray();
        }

        internal static bool Esperar(Func<bool> condicion)
        {
            // This polls up to 100 times at 100 ms, about ten seconds, then checks once more, so
            // the result is the state at the end.
            for (int i = 0; i < 100 && !condicion(); i++)
                Thread.Sleep(100);
            return condicion();
        }

        [Theory]
        [InlineData("TareasComunes")]
        [InlineData("CommonTask")]
        [InlineData("006")]
        public void systemBusy_starts_the_busy_program_with_the_message_and_ends_it(string copia)
        {
            // Each test starts only once no busy program is left, so Single and the counts below
            // see only the program this test started.
            Assert.True(Esperar(() => Barras().Length == 0), "a busy program of an earlier test is still running");
            using (HelpersHost host = new HelpersHost())
            {
                Assert.Equal("ok ", host.Ejecutar("busy1 " + copia + "   Sistema ocupado, cargando datos  "));
                // The last argument ends with a NUL, turned to a space, hence the trailing space
                // in the expected ending.
                Assert.True(Esperar(() => Barras().Any(b => b.linea.EndsWith(" Sistema ocupado, cargando datos "))), "no busy program with the message");
                // The second word of the command line must be BarraEstado.exe beside the test
                // binaries; backslashes become slashes for the comparison.
                Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BarraEstado.exe"), Barras().Single().linea.Split(' ')[1].Replace('\\', '/'));

                Assert.Equal("ok ", host.Ejecutar("busy2 " + copia));
                Assert.True(Esperar(() => Barras().Length == 0));
                // Nothing left to end, or an unknown action: nothing happens.
                Assert.Equal("ok ", host.Ejecutar("busy2 " + copia));
                Assert.Equal("ok ", host.Ejecutar("busy3 " + copia));
                Assert.Empty(Barras());
            }
        }

        [Fact]
        public void Busy_program_started_without_message_ends_with_the_program_that_started_it()
        {
            Assert.True(Esperar(() => Barras().Length == 0), "a busy program of an earlier test is still running");
            HelpersHost host = new HelpersHost();
            // Here the host is disposed without busy2, and the busy program it started still ends.
            Assert.Equal("ok ", host.Ejecutar("busy1 CommonTask "));
            Assert.True(Esperar(() => Barras().Length == 1));
            host.Dispose();
            Assert.True(Esperar(() => Barras().Length == 0));
        }
    }
}
