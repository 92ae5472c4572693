/*
 * Covers the staging tables of two invoice feeds, manifest-based (tmp_iso_invoice) and order-based
 * (tmp_po_invoice). Each feed's rows are saved, read back and expanded into lines, then marked
 * processed and deleted. getLines fills each line from the item master when its code is known and
 * uses defaults when it is not. Both tests stage one known item and one unknown code.
 */
using System;
using System.Data;
using System.Linq;
using dataTierTrakker;
using Xunit;

namespace Tests
{
    public class DataTierInvoice
    {
        /// <summary>
        /// True when any header row carries the manifest; the tests use it to watch a manifest
        /// appear in or leave a header list.
        /// </summary>
        static bool Listed(DataTable headers, string manifest) => headers.Rows.Cast<DataRow>().Any(r => (string)r["manifest_number"] == manifest);

        [Fact]
        public void Iso_feed_is_staged_listed_by_manifest_processed_and_deleted()
        {
            var conn = Db.Conn();
            DataTierInventory.Item(conn, out string cicode);
            string manifest = "MN" + Db.Key();
            // This row uses the code of the item just created, so its lines take description, unit
            // and weight from the item master.
            new tmp_iso_invoice(conn) { manifest_number = manifest, linenumber = "1", cicode = cicode, description = "Widget", ticket_qty = 12,
                purchase_price = 3.2m, mf_ticket_num = "T1", days_old = 3, trailer = "TR9", Rundate = "2024-07-08", ordernumber = "PO1" }.registrar();
            new tmp_iso_invoice(conn) { manifest_number = manifest, linenumber = "2", cicode = "UNKNOWN" + manifest, ticket_qty = 4, purchase_price = 1m }.registrar();

            // getHeader returns one row per manifest, with its line count and trailer.
            var headers = new tmp_iso_invoice(conn).getHeader(0);
            var header = headers.Rows.Cast<DataRow>().Single(r => (string)r["manifest_number"] == manifest);
            Assert.Equal((2L, "TR9"), ((long)header["line_count"], (string)header["trailer"]));

            var staged = new tmp_iso_invoice(conn) { manifest_number = manifest };
            var lines = staged.getLines();
            Assert.Equal(new[] { "1", "2" }, lines.Select(l => l.linenumber));
            // extended_price 38.4 = 12 × 3.2. The Spanish description, the unit "PZ" and the
            // weight 1.25 come from the item master, and origin marks the ISO feed.
            Assert.Equal((12m, 38.4m, "Pieza " + cicode, "PZ", 1.25m, manifest, "ISO"), (lines[0].ticket_qty, lines[0].extended_price,
                lines[0].spanish_description, lines[0].um, lines[0].weight, lines[0].manifest_number, lines[0].origin));
            Assert.True(lines[0].cicode_id > 0);
            // For an unknown code the line gets id 0, weight 0 and an empty htsus instead of
            // nulls.
            Assert.Equal((0L, 0m, ""), (lines[1].cicode_id, lines[1].weight, lines[1].htsus));

            // MIN(id) selects one row of the manifest, and the assertions expect the first one
            // registered.
            var one = new tmp_iso_invoice(conn) { id = Convert.ToInt64(Db.Sql("SELECT MIN(id) FROM tmp_iso_invoice WHERE manifest_number = @0", manifest)) };
            one.consultar();
            Assert.Equal((cicode, (short)12, 3.2m, (short)3, "2024-07-08", "ISO", "PO1"),
                (one.cicode, one.ticket_qty, one.purchase_price, one.days_old, one.Rundate, one.origin, one.ordernumber));

            // By these assertions getHeader(1) lists only manifests not yet processed, while
            // getHeader(0) keeps showing them after procesar.
            Assert.True(Listed(staged.getHeader(1), manifest));
            staged.procesar();
            Assert.False(Listed(staged.getHeader(1), manifest));
            Assert.True(Listed(staged.getHeader(0), manifest));
            staged.eliminar();
            // eliminar removes every staged line of the manifest.
            Assert.Empty(staged.getLines());
        }

        [Fact]
        public void Po_feed_is_staged_read_by_order_processed_and_deleted()
        {
            var conn = Db.Conn();
            DataTierInventory.Item(conn, out string cicode);
            string order = "PO" + Db.Key();
            new tmp_po_invoice(conn) { ordernumber = order, polinenumber = "10", partnumber = cicode, itemdescription = "Widget",
                orderedquantity = 4, unit_price = 2.75m, itemunitofmeasure = "EA", suppliername = "Proveedor" }.registrar();
            new tmp_po_invoice(conn) { ordernumber = order, polinenumber = "20", partnumber = "NEW" + order, orderedquantity = 1, unit_price = 1m, itemunitofmeasure = "EA" }.registrar();

            // The manifest number set here is carried into each line that getLines builds.
            var staged = new tmp_po_invoice(conn) { ordernumber = order, manifest_number = "M1" };
            var rows = staged.consultar();
            // consultar returns the raw staged rows; a new row starts with processed false.
            Assert.Equal(("Proveedor", false), ((string)rows.Rows[0]["suppliername"], (bool)rows.Rows[0]["processed"]));
            var lines = staged.getLines();
            // extended_price 11 = 4 × 2.75. The unit is the item master's "PZ", not the feed's
            // "EA".
            Assert.Equal((cicode, 4m, 11m, "PZ", order, "M1", "PO"), (lines[0].cicode, lines[0].ticket_qty, lines[0].extended_price,
                lines[0].um, lines[0].order_number, lines[0].manifest_number, lines[0].origin));
            // The unknown part keeps the feed's unit, gets id 0 and has no expiration date.
            Assert.Equal(("20", "EA", 0L, (DateTime?)null), (lines[1].linenumber, lines[1].um, lines[1].cicode_id, lines[1].expiration_date));

            staged.procesar();
            // procesar flags the order's rows, including the second one, as processed.
            Assert.True((bool)staged.consultar().Rows[1]["processed"]);
            staged.eliminar();
            Assert.Empty(staged.consultar().Rows);
        }
    }
}
