/*
 * Tests ship-to records and their addresses, the life of a shipset (lookup, report, export, copy,
 * delete) and the backflush of shipped quantities against pedimento balances. NewShipset makes a
 * shipset whose manifest, order and invoice share one key. The backflush test builds two
 * pedimentos through DataTierPedimento.NewPedimento, ships part of their stock, and then checks
 * the order of discharge, the balances and which pedimentos stay open.
 */
using System;
using System.Data;
using System.Linq;
using dataTierTrakker;
using Xunit;

namespace Tests
{
    public class DataTierShipping
    {
        static Shipset NewShipset(ABLM.Trakker.Config.ConnectDB conn, long shipto = 0, long address = 0)
        {
            short key = Db.Key();
            // When shipto and address are not given, they are 0. The date 2024-07-08 is what the
            // read-back test expects.
            var shipset = new Shipset(conn) { manifest = "MF" + key, order_invoice = "OR" + key, warehouse_id = 1, shipto_id = shipto,
                shipto_address_id = address, invoice = "FV" + key, shipset_date = new DateTime(2024, 7, 8) };
            shipset.registrar();
            return shipset;
        }

        [Fact]
        public void Ship_to_is_saved_with_its_addresses()
        {
            var conn = Db.Conn();
            var shipto = new ShipTo(conn) { shipto_name = "Planta " + Db.Key(), address_one = "Calle 1", addresss_three = "Int 2", city = "Juarez", state = "CHIH", zip = "32000" };
            shipto.registrar();
            Assert.True(shipto.id_shipto > 0);
            new TblShipToAddress(conn) { shipto_id = shipto.id_shipto, address_one = "Nave 1", city = "Juarez" }.saveData();
            // This address is built without a connection, yet it is still saved: the ship-to reads
            // back with both addresses, in the order they were saved.
            new TblShipToAddress() { shipto_id = shipto.id_shipto, address_one = "Nave 2", address_three = "Dock", zip_code = "32010" }.saveData();

            var read = new ShipTo(shipto.id_shipto, conn);
            read.Consultar();
            Assert.Equal((shipto.shipto_name, "Int 2", "32000"), (read.shipto_name, read.addresss_three, read.zip));
            Assert.Equal(new[] { "Nave 1", "Nave 2" }, read.address.Select(a => a.address_one));

            var address = new TblShipToAddress(conn) { id = read.address[1].id };
            address.showResult();
            // shipto_id comes back as a decimal, so the expected id is cast to match.
            Assert.Equal(("Dock", "32010", (decimal)shipto.id_shipto), (address.address_three, address.zip_code, address.shipto_id));
            Assert.Contains(address.listarDX().Rows.Cast<DataRow>(), r => (int)r["id"] == address.id);
            // Delete removes only this address; the other one stays.
            address.Delete();
            Assert.Single(new TblShipToAddress(conn) { shipto_id = shipto.id_shipto }.getList());

            read.shipto_name = "Otra";
            read.registrar();
            Assert.Equal(shipto.id_shipto, read.id_shipto);
            // Deleting the ship-to also removes its addresses.
            read.eliminar();
            Assert.Empty(new ShipTo(shipto.id_shipto, conn).Consultar().Rows);
            Assert.Empty(new TblShipToAddress(conn) { shipto_id = shipto.id_shipto }.getList());
        }

        [Fact]
        public void Shipset_is_found_reported_exported_copied_and_deleted()
        {
            var conn = Db.Conn();
            long item = DataTierInventory.Item(conn, out string cicode);
            var shipto = new ShipTo(conn) { shipto_name = "Cliente" };
            shipto.registrar();
            var shipset = NewShipset(conn, shipto.id_shipto);
            // Both constructors add a new line: the first with an explicit id of 0, the second
            // with only the shipset id.
            new ShipsetDetail(0, shipset.id_shipset, conn) { cicode_id = item, quantity = 5 }.registrar();
            new ShipsetDetail(shipset.id_shipset, conn) { cicode_id = item, quantity = 2 }.registrar();

            var byManifest = new Shipset(shipset.manifest, conn);
            // Existe (by manifest) and ExistOrder (by order) each fill id_shipset on their object.
            byManifest.Existe();
            var byOrder = new Shipset(conn) { order_invoice = shipset.order_invoice };
            byOrder.ExistOrder();
            Assert.Equal((shipset.id_shipset, shipset.id_shipset, shipset.order_invoice), (byManifest.id_shipset, byOrder.id_shipset, byManifest.order_invoice));

            var read = new Shipset(shipset.id_shipset, conn);
            read.consultar();
            Assert.Equal((shipset.invoice, new DateTime(2024, 7, 8), "OPEN", shipto.id_shipto), (read.invoice, read.shipset_date, read.status, read.shipto_id));
            var lines = new ShipsetDetail(shipset.id_shipset, conn);
            Assert.Equal(new[] { 5L, 2L }, lines.consultar().Rows.Cast<DataRow>().Select(r => (long)r["quantity"]));
            // Reporte has one row per detail line, with the item's cicode and the ship-to name.
            var report = read.Reporte();
            Assert.Equal((2, cicode, "Cliente"), (report.Rows.Count, report.Rows[0]["cicode"], report.Rows[0]["shipto_name"]));

            Assert.Equal(2, lines.exportShipset().Rows.Count);
            // export takes the lines out of exportShipset and sets the status to "EXPORTED".
            read.export();
            Assert.Empty(lines.exportShipset().Rows);
            read.consultar();
            Assert.Equal("EXPORTED", read.status);

            read.warehouse_id = 9;
            // The copy keeps the manifest, so it is found as the highest id with that manifest. It
            // has the new warehouse, status "OPEN" and both lines.
            read.copiarShipset();
            var copy = new Shipset(conn) { id_shipset = Convert.ToInt64(Db.Sql("SELECT MAX(id_shipset) FROM tblShipset WHERE manifest = @0", shipset.manifest)) };
            copy.consultar();
            Assert.Equal((9L, "OPEN"), (copy.warehouse_id, copy.status));
            Assert.Equal(2, new ShipsetDetail(copy.id_shipset, conn).exportShipset().Rows.Count);

            var first = (long)lines.consultar().Rows[0]["id_shipsetdetail"];
            new ShipsetDetail(first, shipset.id_shipset, conn).eliminar();
            Assert.Single(lines.consultar().Rows);
            // Deleting the shipset also removes its remaining detail lines.
            read.eliminar();
            Assert.Empty(new Shipset(shipset.id_shipset, conn).consultar().Rows);
            Assert.Empty(lines.consultar().Rows);
        }

        [Fact]
        public void Backflush_discharges_the_oldest_pedimentos_first_and_closes_the_empty_ones()
        {
            var conn = Db.Conn();
            long item = DataTierInventory.Item(conn, out _);
            // The older pedimento (2020-01-01) holds 3 and the newer one (2020-03-01) holds 10 of
            // the same item.
            var older = DataTierPedimento.NewPedimento(conn, item, 3, new DateTime(2020, 1, 1));
            var newer = DataTierPedimento.NewPedimento(conn, item, 10, new DateTime(2020, 3, 1));
            var shipset = NewShipset(conn);
            new ShipsetDetail(shipset.id_shipset, conn) { cicode_id = item, quantity = 5 }.registrar();
            var lines = new ShipsetDetail(shipset.id_shipset, conn);
            var line = lines.backflushShipset().Rows.Cast<DataRow>().Single();

            var flush = new BackFlush(conn) { shipsetdetail_id = (long)line["id_shipsetdetail"], cicode_id = item, quantity = (long)line["quantity"], created_by = 1 };
            // Shipping 5 takes all 3 from the older pedimento and 2 from the newer, with error 0,
            // and the line no longer waits for backflush.
            flush.descargar();
            Assert.Equal(0, flush.error_backflush);
            Assert.Empty(lines.backflushShipset().Rows);
            Assert.Equal(new[] { (older.pedimentoNo, 3L), (newer.pedimentoNo, 2L) },
                shipset.ReportBackFlush().Rows.Cast<DataRow>().Select(r => ((string)r["pedimentoNo"], (long)r["quantity"])));
            Assert.Equal(new[] { 3m, 2m }, shipset.obtenerDescargo().Rows.Cast<DataRow>().Select(r => (decimal)r["quantity"]));

            // Balances change only with update_balance, after descargar: 3 - 3 = 0 and 10 - 2 = 8.
            // cerrarPedimentos then removes the emptied older pedimento from the open list.
            flush.update_balance();
            flush.cerrarPedimentos();
            var balances = new[] { older, newer }.Select(p => (long)new PedimentoDetail(p.id_pedimento, conn).Consultar().Rows[0]["current_balance"]);
            Assert.Equal(new[] { 0L, 8L }, balances);
            Assert.DoesNotContain(older.openPedimento().Rows.Cast<DataRow>(), r => (long)r["id_pedimento"] == older.id_pedimento);
            Assert.Contains(older.openPedimento().Rows.Cast<DataRow>(), r => (long)r["id_pedimento"] == newer.id_pedimento);

            // Asking for 11 when only 8 remain gives error_backflush 3.
            flush.quantity = 11;
            flush.descargar();
            Assert.Equal(3, flush.error_backflush);
        }
    }
}
