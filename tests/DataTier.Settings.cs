/*
 * Tests the settings row: fields saved with registrar are read back with consultar, and the final
 * sequence, virtual sequence and virtual prefix are each saved by their own method. The second
 * test checks that virtual_org_code splits the manifest as it was saved, not the value held in
 * memory.
 */
using dataTierTrakker;
using Xunit;

namespace Tests
{
    public class DataTierSettings
    {
        [Fact]
        public void Settings_are_saved_and_read_back_with_sequences_and_prefix()
        {
            var conn = Db.Conn();
            long id = Db.Key();
            new Parameters(conn) { id_parameter = id, taxid = "AAA010101AAA", port = 25, require_autenticate = true,
                interface_invoice = true, invoice_final_sequence = 7, markup = 1.5m, Decimal_Precision_Calculate = 4 }.registrar();
            var settings = new Parameters(conn) { id_parameter = id };
            settings.consultar();
            // interface_shiper was never set, so it reads back false.
            Assert.Equal(("AAA010101AAA", (short)25, true, true, false), (settings.taxid, settings.port,
                settings.require_autenticate, settings.interface_invoice, settings.interface_shiper));
            Assert.Equal((7L, 1.5m, 4m), (settings.invoice_final_sequence, settings.markup, settings.Decimal_Precision_Calculate));

            // Each of these calls saves its own field; a fresh read shows all three values.
            settings.invoice_final_sequence = 8;
            settings.update_final_sequence();
            settings.invoice_virtual_sequence = 9;
            settings.update_virtual_sequence();
            settings.invoice_virtual_prefix = "V";
            settings.savePrefixVirtual();
            var read = new Parameters(conn) { id_parameter = id };
            read.consultar();
            Assert.Equal((8L, 9L, "V"), (read.invoice_final_sequence, read.invoice_virtual_sequence, read.invoice_virtual_prefix));
        }

        [Theory]
        [InlineData("A;B;", new[] { "A", "B", "" })]
        public void Virtual_org_codes_split_the_saved_manifest(string manifest, string[] codes)
        {
            var conn = Db.Conn();
            long id = Db.Key();
            new Parameters(conn) { id_parameter = id, invoice_virtual_manifest = manifest }.registrar();
            // The object holds "X;Y", but the result is the saved "A;B;" split on ';'; the
            // trailing semicolon gives a last empty code.
            Assert.Equal(codes, new Parameters(conn) { id_parameter = id, invoice_virtual_manifest = "X;Y" }.virtual_org_code());
        }
    }
}
