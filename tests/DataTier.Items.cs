using System;
using dataTierTrakker;
using Xunit;

namespace Tests
{
    public class DataTierItems
    {
        static NewTable Item(ABLM.Trakker.Config.ConnectDB conn, bool active = true)
        {
            var item = new NewTable("I" + Db.Key(), conn) { description = "Lamp", um = "PZA", price = 12.5m, country_id = "MEX",
                certificate = "NOM-" + Db.Key(), htsus = "9405", weight_kgs = 1.2m, active = active,
                expiration_date = new DateTime(2030, 6, 30) };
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
            item.updatePrice();
            item.watts = "60";
            item.color = "White";
            item.updateExtends();
            var feed = new NewTable(item.cicode, conn) { description = "Lamp 60W", um = "PZA", price = 20m, htsus = "9405.10" };
            var row = feed.updateData().Rows[0];
            Assert.Equal(("Lamp 60W", "9405.10", "60", "White"), (row["description"], row["htsus"], row["watts"], row["color"]));

            var read = new NewTable(item.id_cicode, conn);
            read.consultar();
            Assert.Equal((20m, 1.1m, 400m, "Lamp 60W"), (read.price, read.tvc, read.price_mxp, read.description));
        }

        [Fact]
        public void Item_is_copied_reviewed_and_deleted()
        {
            var conn = Db.Conn();
            var item = Item(conn, active: false);
            string copy = "I" + Db.Key();
            item.cicode = copy;
            item.copiarCicode();
            var copied = new NewTable(copy, conn);
            copied.consultar();
            Assert.NotEqual(item.id_cicode, copied.id_cicode);
            Assert.Equal(("Lamp", 12.5m), (copied.description, copied.price));
            Assert.Single(copied.review().Select("id_cicode = " + copied.id_cicode));

            copied.eliminar();
            Assert.False(new NewTable(copy, conn).existeItem());
        }

        [Fact]
        public void Tvc_factor_change_is_kept_and_applied_to_the_item()
        {
            var conn = Db.Conn();
            var item = Item(conn);
            new ChangeTVCFactor(conn) { cicode_id = item.id_cicode, tvc = 1.25m, tvc_extended = 15.625m, tvc_markup = 1.1m,
                price_mxp = 310m, source = "manual", created_date = DateTime.Now, authorized_date = DateTime.Now }.registrar();
            item.consultar();
            Assert.Equal((1.25m, 15.625m, 1.1m, 310m), (item.tvc, item.tvc_extended, item.tvc_markup, item.price_mxp));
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
            Assert.Equal((1.2m, 17.5m, "ALL", (short)0), (price.tvc_factor, price.rate_change, price.applied_to, price.estatus));
            Assert.Equal(new DateTime(1753, 1, 1), price.authorized_date);

            price.estatus = 1;
            if (authorize) { price.authorized_by = 2; price.autoricedecline(); }
            else { price.cancelled_by = 2; price.cancelar(); }
            price.Consultar();
            Assert.Equal((short)1, price.estatus);
            Assert.Equal(authorize, price.authorized_date.Year > 1753);
            Assert.Equal(!authorize, price.cancelled_date.Year > 1753);
        }
    }
}
