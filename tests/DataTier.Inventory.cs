/*
 * Checks the inventory adjustment lookups and that adjustment rows change a pedimento line's
 * balance. Item creates a uniquely coded item master row and returns its id; the invoice tests
 * also use it. InventoryAdjust searches by part of a code and lists the item's pedimentos and
 * import invoices. AjustarInventario narrows from item to pedimento to invoice to pedimento line.
 * AjusteInventario rows then move the line's balance and write stock moves.
 */
using System;
using System.Data;
using System.Linq;
using dataTierTrakker;
using Xunit;

namespace Tests
{
    public class DataTierInventory
    {
        /// <summary>
        /// An item of its own in the item master; returns its id.
        /// </summary>
        internal static long Item(ABLM.Trakker.Config.ConnectDB conn, out string cicode)
        {
            cicode = "CI" + Db.Key();
            new NewTable(conn) { cicode = cicode, description = "Widget " + cicode, um = "PZ", price = 2.5m, weight_kgs = 1.25m,
                spanish_description = "Pieza " + cicode, htsus = "8536.50", country_id = "US", active = true }.registrar();
            // The id is read back by the code, since registrar is called as a statement.
            var item = new NewTable(cicode, conn);
            item.consultar();
            return item.id_cicode;
        }

        [Fact]
        public void Adjustment_finds_the_pedimento_line_and_moves_its_balance()
        {
            var conn = Db.Conn();
            long item = Item(conn, out string cicode);
            var ped = DataTierPedimento.NewPedimento(conn, item, 10);

            // Dropping the leading "C" shows that buscarCicode matches on part of the code, not
            // only the whole of it.
            var search = new InventoryAdjust(conn) { cicode = cicode.Substring(1) };
            var found = search.buscarCicode().Rows[0];
            Assert.Equal((item, 10m), ((long)found["id_cicode"], (decimal)found["current_balance"]));
            Assert.Equal(ped.pedimentoNo, search.buscarPedimentos(item).Rows[0]["pedimentoNo"]);
            long invoice = (long)search.FacturasImportacion(ped.id_pedimento).Rows[0]["id_invoice"];

            var pick = new AjustarInventario(item, 0, 0, conn);
            Assert.Equal(cicode, pick.cicode().Rows[0]["cicode"]);
            Assert.Equal(ped.id_pedimento, (long)pick.pedimento().Rows.Cast<DataRow>().Single()["id_pedimento"]);
            // The selections are set in the order the later calls use them: pedimento first, then
            // invoice, and then detallePedimento resolves the line into id_pedimento_detail.
            pick.id_pedimento = ped.id_pedimento;
            Assert.Equal(invoice, (long)pick.invoice().Rows[0]["id_invoice"]);
            pick.id_invoice = invoice;
            pick.detallePedimento();
            Assert.True(pick.id_pedimento_detail > 0);

            // Type 2 with quantity 4 and type 1 with quantity 1 take the line from 10 to 10 − 4 +
            // 1 = 7, which is the balance asserted below.
            foreach (var (type, quantity) in new[] { ((short)2, 4L), ((short)1, 1L) })
                new AjusteInventario(conn) { id_pedimentodetail = pick.id_pedimento_detail, quantity = quantity, type_movement = type,
                    trans_date = DateTime.Today, created_date = DateTime.Now, authorized_date = DateTime.Now, id_adjust = 1,
                    status = "A", reason = "count", comment = "", price = 2.5m }.registrar();
            Assert.Equal(7m, (decimal)new AjustarInventario(item, 0, 0, conn).cicode().Rows[0]["current_balance"]);
            // Each of the two adjustments leaves its own stock move row on the pedimento line.
            Assert.Equal(2L, Convert.ToInt64(Db.Sql("SELECT COUNT(*) FROM tblStockMove WHERE id_pedimentodetail = @0", pick.id_pedimento_detail)));
        }

        [Fact]
        public void A_line_not_on_the_pedimento_keeps_the_previous_detail()
        {
            var conn = Db.Conn();
            long item = Item(conn, out _);
            // The detail id is preset to 5 so the test can show that a lookup which finds no line
            // leaves it as it was.
            var pick = new AjustarInventario(item, -1, -1, conn) { id_pedimento_detail = 5 };
            pick.detallePedimento();
            Assert.Equal(5, pick.id_pedimento_detail);
            Assert.Empty(pick.pedimento().Rows);
            // An item with no pedimento lines still returns a row, with balance 0.
            Assert.Equal(0m, (decimal)pick.cicode().Rows[0]["current_balance"]);
        }
    }
}
