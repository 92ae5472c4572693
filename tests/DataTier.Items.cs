/*
 * Exercises the item master (NewTable) and the records tied to it. These are saving and lookup,
 * price, extended and feed updates, copying and deleting, TVC factor changes, price change
 * requests with authorization or cancellation, and balance and explosion queries over pedimento
 * lines. Item saves a fully filled item with a unique code and certificate and reads it back so
 * id_cicode is set. OnPedimento builds a pedimento fixture with plain SQL inserts and is shared
 * with the certificate tests.
 */
using System;
using dataTierTrakker;
using Xunit;

namespace Tests
{
    public class DataTierItems
    {
        /// <summary>
        /// active lets the copy test start from an inactive item.
        /// </summary>
        static NewTable Item(ABLM.Trakker.Config.ConnectDB conn, bool active = true)
        {
            var item = new NewTable("I" + Db.Key(), conn) { description = "Lamp", um = "PZA", price = 12.5m, country_id = "MEX",
                certificate = "NOM-" + Db.Key(), htsus = "9405", weight_kgs = 1.2m, active = active,
                expiration_date = new DateTime(2030, 6, 30) };
            // consultar after registrar fills id_cicode and the other stored fields on the
            // returned object.
            item.registrar();
            item.consultar();
            return item;
        }

        [Fact]
        public void Item_is_saved_found_by_code_and_read_back()
        {
            var conn = Db.Conn();
            var saved = Item(conn);
            var item = new NewTable(saved.cicode, conn);
            Assert.True(item.existeItem());
            item.consultar();
            Assert.True(item.id_cicode > 0);
            Assert.Equal(("Lamp", "PZA", 12.5m, "MEX", 1.2m, true, new DateTime(2030, 6, 30)),
                (item.description, item.um, item.price, item.country_id, item.weight_kgs, item.active, item.expiration_date));
            // listarDX, called with this item's code set, returns a single row.
            Assert.Single(item.listarDX().Rows);
            Assert.False(new NewTable("none" + Db.Key(), conn).existeItem());
        }

        [Fact]
        public void Item_prices_extended_data_and_feed_data_are_updated()
        {
            var conn = Db.Conn();
            var item = Item(conn);
            item.price = 20m;
            item.tvc = 1.1m;
            item.price_mxp = 400m;
            // Three separate writes: updatePrice stores price, tvc and price_mxp; updateExtends
            // stores watts and color; updateData applies feed values by code and returns the row
            // with the extended fields joined in.
            item.updatePrice();
            item.watts = "60";
            item.color = "White";
            item.updateExtends();
            var feed = new NewTable(item.cicode, conn) { description = "Lamp 60W", um = "PZA", price = 20m, htsus = "9405.10" };
            var row = feed.updateData().Rows[0];
            Assert.Equal(("Lamp 60W", "9405.10", "60", "White"), (row["description"], row["htsus"], row["watts"], row["color"]));

            // Reads by id this time, showing that the three updates landed on the same row.
            var read = new NewTable(item.id_cicode, conn);
            read.consultar();
            Assert.Equal((20m, 1.1m, 400m, "Lamp 60W"), (read.price, read.tvc, read.price_mxp, read.description));
        }

        [Fact]
        public void Saving_an_item_again_keeps_its_extended_data()
        {
            var conn = Db.Conn();
            var item = Item(conn);
            item.watts = "60";
            item.color = "White";
            item.updateExtends();
            // The item is loaded fresh by id and saved again with only the price changed, so the
            // check is that registrar leaves the extended fields as they were.
            var edit = new NewTable(item.id_cicode, conn);
            edit.consultar();
            edit.price = 30m;
            edit.registrar();
            var row = edit.listarDX().Rows[0];
            Assert.Equal((30m, "60", "White"), ((decimal)row["price"], row["watts"], row["color"]));
        }

        [Fact]
        public void Item_is_copied_reviewed_and_deleted()
        {
            var conn = Db.Conn();
            var item = Item(conn, active: false);
            string copy = "I" + Db.Key();
            // Changing the code before copiarCicode makes the copy a new row under the new code
            // with the source's other values.
            item.cicode = copy;
            item.copiarCicode();
            var copied = new NewTable(copy, conn);
            copied.consultar();
            Assert.NotEqual(item.id_cicode, copied.id_cicode);
            Assert.Equal(("Lamp", 12.5m), (copied.description, copied.price));
            // DataTable.Select with an id filter checks that review's table has exactly one row
            // for the copy.
            Assert.Single(copied.review().Select("id_cicode = " + copied.id_cicode));

            copied.eliminar();
            Assert.False(new NewTable(copy, conn).existeItem());
        }

        [Fact]
        public void Tvc_factor_change_is_kept_and_applied_to_the_item()
        {
            var conn = Db.Conn();
            var item = Item(conn);
            // Registering the factor change also copies its tvc, extended tvc, markup and peso
            // price onto the item, as the next read shows.
            new ChangeTVCFactor(conn) { cicode_id = item.id_cicode, tvc = 1.25m, tvc_extended = 15.625m, tvc_markup = 1.1m,
                price_mxp = 310m, source = "manual", created_date = DateTime.Now, authorized_date = DateTime.Now }.registrar();
            item.consultar();
            Assert.Equal((1.25m, 15.625m, 1.1m, 310m), (item.tvc, item.tvc_extended, item.tvc_markup, item.price_mxp));
            // Exactly one history row exists for the item after one change.
            Assert.Equal(1L, Convert.ToInt64(Db.Sql("SELECT COUNT(*) FROM ChangeTVCFactor WHERE cicode_id = @0", item.id_cicode)));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Price_change_is_requested_then_authorized_or_cancelled(bool authorize)
        {
            var conn = Db.Conn();
            short id = Db.Key();
            new HistoryPrice(id, conn) { tvc_factor = 1.2m, rate_change = 17.5m, markUp = 1.1m, applied_to = "ALL",
                newDate_rate = new DateTime(2026, 1, 5), created_by = 1 }.registrar();
            var price = new HistoryPrice(id, conn);
            price.Consultar();
            // A new request starts with estatus 0, and its authorized date reads 1753-01-01, the
            // value these tests treat as "no date".
            Assert.Equal((1.2m, 17.5m, "ALL", (short)0), (price.tvc_factor, price.rate_change, price.applied_to, price.estatus));
            Assert.Equal(new DateTime(1753, 1, 1), price.authorized_date);

            // estatus is set to 1 before either call, and after the round trip it is still 1.
            price.estatus = 1;
            if (authorize) { price.authorized_by = 2; price.autoricedecline(); }
            else { price.cancelled_by = 2; price.cancelar(); }
            price.Consultar();
            Assert.Equal((short)1, price.estatus);
            // Only the date of the chosen action moves past 1753; the other one stays at the
            // no-date value.
            Assert.Equal(authorize, price.authorized_date.Year > 1753);
            Assert.Equal(!authorize, price.cancelled_date.Year > 1753);
        }
    
        /// <summary>
        /// One item on two lines of one pedimento dated 2026-03-10; the first line shipped on a manifest.
        /// </summary>
        internal static (NewTable item, long pedimento, string manifest) OnPedimento(ABLM.Trakker.Config.ConnectDB conn)
        {
            var item = Item(conn);
            string manifest = "M" + Db.Key();
            // The pedimento date 2026-03-10 and status 5 are what the explosion and open-pedimento
            // tests filter on.
            long pedimento = Db.Insert("INSERT INTO tblPedimento (pedimentoNo, pedimentoDate, status_id) VALUES (@0, '2026-03-10', 5)", "P" + Db.Key());
            long invoice = Db.Insert("INSERT INTO tblInvoice (invoice) VALUES (@0)", "F" + Db.Key());
            string line = "INSERT INTO tblPedimentoDetail (pedimento_id, invoice_id, cicode_id, quantity, current_balance) VALUES (@0, @1, @2, @3, @4)";
            // First line: quantity 10, balance 7. Second line: quantity 5, balance 3. The item's
            // total balance is 7 + 3 = 10.
            long first = Db.Insert(line, pedimento, invoice, item.id_cicode, 10, 7);
            Db.Insert(line, pedimento, invoice, item.id_cicode, 5, 3);
            long shipset = Db.Insert("INSERT INTO tblShipset (manifest, order_invoice, shipset_date) VALUES (@0, 'O1', NOW())", manifest);
            // The shipset detail of 3 is backflushed against the first line only, which ties that
            // line, and not the second, to the manifest.
            long shipped = Db.Insert("INSERT INTO tblShipsetDetail (shipset_id, cicode_id, quantity) VALUES (@0, @1, 3)", shipset, item.id_cicode);
            Db.Insert("INSERT INTO tblBackFlush (shipsetdetail_id, pedimentodetail_id, cicode_id, quantity) VALUES (@0, @1, @2, 3)", shipped, first, item.id_cicode);
            return (item, pedimento, manifest);
        }

        [Fact]
        public void Available_material_and_inventory_sum_the_pedimento_balances()
        {
            var conn = Db.Conn();
            var item = OnPedimento(conn).item;
            var available = new NewTable(item.cicode, conn);
            // MaterialDisponible returns one row and sets id_cicode and Balance, here 7 + 3 = 10
            // from the two lines.
            Assert.Single(available.MaterialDisponible().Rows);
            Assert.Equal((item.id_cicode, 10m), (available.id_cicode, available.Balance));
            Assert.Equal(10L, Convert.ToInt64(new NewTable(item.cicode, conn).inventory().Rows[0]["current_balance"]));
            // A fresh item with no lines still returns a row, with balance 0.
            Assert.Equal(0m, Convert.ToDecimal(new NewTable(Item(conn).cicode, conn).inventory().Rows[0]["current_balance"]));
        }

        [Theory]
        [InlineData(false, "1753-01-01", "1753-01-01", 2)]
        [InlineData(true, "1753-01-01", "1753-01-01", 1)]
        [InlineData(false, "2026-03-10", "2026-03-10", 2)]
        [InlineData(false, "2026-03-11", "1753-01-01", 0)]
        [InlineData(false, "1753-01-01", "2026-03-09", 0)]
        public void Item_explosion_filters_with_1753_as_an_open_bound(bool byManifest, string from, string to, int rows)
        {
            var conn = Db.Conn();
            var shipped = OnPedimento(conn);
            // An empty manifest string means no manifest filter.
            var filter = new ExplodCicode(conn) { cicode = shipped.item.cicode, manifest = byManifest ? shipped.manifest : "",
                apartirde = DateTime.Parse(from), yhasta = DateTime.Parse(to) };
            Assert.Equal(rows, filter.applyFilter().Rows.Count);
        }
    }
}
