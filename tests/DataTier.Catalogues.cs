/*
 * Checks the dataTierTrakker catalogue classes against the MySQL database the program uses. A
 * typical test takes a connection and a fresh key from Db, saves a row through one instance, reads
 * it back through a new instance with the same key, filters the list table with DataTable.Select,
 * and then deletes the row or switches it off with Estatus. Db.Key counts up from a random start,
 * so each row gets its own key and tests do not see one another's rows. Rows no entity class
 * writes are inserted with plain SQL through Db.Sql, and the last test checks that commands obey a
 * transaction opened on the connection.
 */
using System;
using dataTierTrakker;
using Xunit;

namespace Tests
{
    public class DataTierCatalogues
    {
        [Fact]
        public void Country_is_saved_read_listed_and_deleted()
        {
            var conn = Db.Conn();
            // String keys get a letter prefix and must be quoted in the Select filters below,
            // while numeric keys are compared bare.
            string key = "C" + Db.Key();
            new Country(key, conn) { country_name = "Mexico" }.registrar();
            // A fresh instance with the same key, so the name read below comes from the database
            // and not from the object that saved it.
            var country = new Country(key, conn);
            country.consultar();
            Assert.Equal("Mexico", country.country_name);
            // Select filters the returned table in memory; Single proves the key was written
            // exactly once.
            Assert.Single(country.listarDX().Select("country = '" + key + "'"));

            country.eliminar();
            Assert.Empty(country.listarDX().Select("country = '" + key + "'"));
        }

        [Fact]
        public void Customs_keys_and_sections_are_saved_read_listed_and_switched_off()
        {
            var conn = Db.Conn();
            short id = Db.Key();
            new CvePedimento(conn) { ID = id, cve_ped = "A1", description = "Definitiva", active = true }.registrar();
            // Estatus on an instance that only has ID and active set; the read below shows it
            // changes the flag and leaves cve_ped and description alone.
            new CvePedimento(conn) { ID = id, active = false }.Estatus();
            var cve = new CvePedimento(conn) { ID = id };
            // consultar both returns the matching rows and fills the instance's properties.
            Assert.Single(cve.consultar().Rows);
            Assert.Equal(("A1", "Definitiva", false), (cve.cve_ped, cve.description, cve.active));
            Assert.Single(cve.listarDX().Select("ID = " + id));

            new AduanaSeccion(conn) { id_aduana = id, aduana_sec = "S" + id, description = "Nuevo Laredo", active = true }.registrar();
            new AduanaSeccion(conn) { id_aduana = id, active = false }.Estatus();
            var aduana = new AduanaSeccion(conn) { id_aduana = id };
            aduana.consultar();
            Assert.Equal(("S" + id, "Nuevo Laredo", false), (aduana.aduana_sec, aduana.description, aduana.active));
            // Looking up by section text instead of id fills in id_aduana.
            var bySection = new AduanaSeccion(conn) { aduana_sec = "S" + id };
            bySection.consultar();
            Assert.Equal(id, bySection.id_aduana);
            Assert.Single(aduana.listarDx().Select("id_aduana = " + id));
        }

        [Fact]
        public void Incoterms_are_saved_switched_off_and_all_listed_for_the_sale_terms()
        {
            var conn = Db.Conn();
            int id = Db.Key();
            new Incoterms(id, conn) { term = "FOB", description = "Free on board", active = true }.registrar();
            new Incoterms(id, conn) { active = false }.Estatus();
            var term = new Incoterms(id, conn);
            term.consultar();
            Assert.Equal(("FOB", false), (term.term, term.active));
            Assert.Single(term.listarDX().Select("id_term = " + id));
            // The sale-terms loader still lists a term whose active flag was just cleared.
            Assert.Single(new cargaGral(conn).consultaTerminoVenta().Select("id_term = " + id));
        }

        [Fact]
        public void Unit_of_measure_is_found_by_the_key_it_was_built_with()
        {
            var conn = Db.Conn();
            string key = "U" + Db.Key();
            new UnitMeasure(key, conn) { unit_measure = "Pieza", active = true }.registrar();
            var um = new UnitMeasure(key, conn);
            um.consultar();
            Assert.Equal(("Pieza", true), (um.unit_measure, um.active));
            // ID is a separate positive number from the string key the unit was built with.
            Assert.True(um.ID > 0);
            new UnitMeasure(key, conn) { active = false }.Estatus();
            // Reloading the same instance after another instance's Estatus picks up the cleared
            // flag.
            um.consultar();
            Assert.False(um.active);
            // The general loader lists the unit with id_um holding the string key.
            Assert.Single(new cargaGral(conn).cargarUnitMeasure().Select("id_um = '" + key + "'"));

            um.eliminar();
            Assert.Empty(um.listarDX().Select("id_um = '" + key + "'"));
        }

        [Fact]
        public void Locations_warehouses_and_destinations_are_read_back()
        {
            var conn = Db.Conn();
            short id = Db.Key();
            // Both inserts reuse parameter @0; the Warehouse insert has no column list, so it
            // relies on that table's column order.
            Db.Sql("INSERT INTO Location (id_Loc, Location) VALUES (@0, 'Patio'); INSERT INTO Warehouse VALUES (@0, 'Norte')", id);
            var location = new Location(conn) { id_loc = id };
            location.consultar();
            Assert.Equal("Patio", location.location);
            Assert.Single(location.listarDX().Select("id_Loc = " + id));
            var warehouse = new Warehouse(conn) { ID_Warehouse = id };
            Assert.Single(warehouse.consultar().Rows);
            // The name is read into WarehouseVar.
            Assert.Equal("Norte", warehouse.WarehouseVar);

            new Destination(conn) { id_destination = id, add1 = "Av. Uno 100" }.saveData();
            var destination = new Destination(conn) { id_destination = id };
            destination.consultar();
            // Saving only add1 gives an address that reads back equal to add1.
            Assert.Equal(("Av. Uno 100", "Av. Uno 100"), (destination.add1, destination.address));
            Assert.Single(destination.listarDX().Select("ID_Dest = " + id));
        }

        [Fact]
        public void Contributions_and_payment_methods_are_saved_read_listed_and_deleted()
        {
            var conn = Db.Conn();
            long id = Db.Key();
            new TblContribution(conn, id) { key = "k" + id, contribution = "IVA", abreviacion = "IVA", level = "G",
                default_value = 16.5m, default_payment_type = 3, show_in_settlement_box = true }.saveData();
            var contribution = new TblContribution(conn, id);
            contribution.showResult();
            // default_payment_type is compared with 3L, so it reads back as a long.
            Assert.Equal(("IVA", 16.5m, 3L, true), (contribution.contribution, contribution.default_value,
                contribution.default_payment_type, contribution.show_in_settlement_box));
            Assert.Single(contribution.getList(), c => c.id == id);
            // A lookup by key alone fills in the id.
            var byKey = new TblContribution(conn) { key = "k" + id };
            byKey.showResult();
            Assert.Equal(id, byKey.id);
            Assert.Single(contribution.listarDX().Select("id = " + id));
            contribution.delete();
            Assert.DoesNotContain(contribution.getList(), c => c.id == id);

            new TblPaymentMetod(conn) { id = id, key = "k" + id, description = "Efectivo" }.saveData();
            var payment = new TblPaymentMetod(conn) { id = id };
            payment.showResult();
            Assert.Equal(("k" + id, "Efectivo"), (payment.key, payment.description));
            var paymentByKey = new TblPaymentMetod(conn) { key = "k" + id };
            paymentByKey.showResult();
            Assert.Equal(id, paymentByKey.id);
            Assert.Single(payment.getList(), p => p.id == id);
            Assert.Single(payment.listarDX().Select("id = " + id));
            payment.delete();
            Assert.Empty(payment.listarDX().Select("id = " + id));
        }

        [Fact]
        public void Settlement_box_stamp_lists_only_the_contributions_shown_in_it()
        {
            var conn = Db.Conn();
            long shown = Db.Key(), hidden = Db.Key();
            new TblContribution(conn, shown) { key = "s" + shown, contribution = "DTA", show_in_settlement_box = true }.saveData();
            new TblContribution(conn, hidden) { key = "h" + hidden, contribution = "PRV" }.saveData();
            var stamp = new TblContribution(conn).stampPedimento();
            // The shown contribution is listed with its name.
            Assert.Equal("DTA", Assert.Single(stamp.Select("id = " + shown))["contribution"]);
            Assert.Empty(stamp.Select("id = " + hidden));
            // No row in the table has show_in_settlement_box false.
            Assert.Empty(stamp.Select("show_in_settlement_box = false"));
        }

        [Fact]
        public void Tax_product_codes_are_saved_read_and_listed_also_on_a_connection_of_their_own()
        {
            var conn = Db.Conn();
            long id = Db.Key();
            new Account_sat_product(conn) { id = id, code = "39121011", name = "Balastros" }.saveData();
            new Account_sat_product_uom(conn) { id = id, code = "H87", name = "Pieza" }.saveData();

            // Built without a connection, this instance still finds the rows saved through conn.
            var product = new Account_sat_product { id = id };
            product.showResult();
            Assert.Equal(("39121011", "Balastros"), (product.code, product.name));
            Assert.Single(product.getList(), p => p.id == id);
            Assert.Single(product.listarDX().Select("id = " + id));
            var uom = new Account_sat_product_uom(conn) { id = id };
            uom.showResult();
            Assert.Equal(("H87", "Pieza"), (uom.code, uom.name));
            Assert.Single(uom.getList(), p => p.id == id);
            Assert.Single(uom.listarDX().Select("id = " + id));
        }

        [Fact]
        public void Adjustment_types_are_saved_read_listed_and_deleted()
        {
            short id = Db.Key();
            // Each instance here gets its own new connection.
            new AdjustInventory(id, Db.Conn()) { description = "Merma", type_movement = "OUT" }.registrarAjuste();
            var adjust = new AdjustInventory(id, Db.Conn());
            adjust.consultarAjuste();
            Assert.Equal(("Merma", "OUT"), (adjust.description, adjust.type_movement));
            Assert.Single(adjust.listarDX().Select("id_adjust = " + id));

            adjust.eliminarAjuste();
            Assert.Empty(adjust.listarDX().Select("id_adjust = " + id));

            // The id constructor works on the caller's connection, so a rolled-back save is undone.
            var conn = Db.Conn();
            conn.iniciaTransaction();
            new AdjustInventory(id, conn) { description = "Merma", type_movement = "OUT" }.registrarAjuste();
            conn.rollBackTransaction();
            // The rolled-back save on conn is not seen by adjust, which was built on a different
            // connection.
            Assert.Empty(adjust.listarDX().Select("id_adjust = " + id));
        }

        [Fact]
        public void Loaders_list_commodities_items_and_countries()
        {
            var conn = Db.Conn();
            string key = "K" + Db.Key();
            // Commodity rows are written with plain SQL.
            Db.Sql("INSERT INTO Commodity (commodity) VALUES (@0)", key);
            new Country(key, conn) { country_name = "Canada" }.registrar();
            new NewTable(key, conn) { description = "Lamp" }.registrar();
            var carga = new cargaGral(conn);
            Assert.Single(carga.cargarCommodity().Select("commodity = '" + key + "'"));
            Assert.Single(carga.cargarContryOrigin().Select("country = '" + key + "'"));
            // The key NewTable was built with lands in the cicode column.
            Assert.Single(carga.cargarCicode().Select("cicode = '" + key + "'"));
        }

        [Fact]
        public void Commands_join_the_open_transaction_and_a_closed_connection_reopens()
        {
            var conn = Db.Conn();
            string kept = "T" + Db.Key(), undone = "T" + Db.Key();
            conn.iniciaTransaction();
            // Registered inside a transaction that is then rolled back, so this country must not
            // be saved.
            new Country(undone, conn) { country_name = "Undone" }.registrar();
            conn.rollBackTransaction();
            conn.iniciaTransaction();
            new Country(kept, conn) { country_name = "Kept" }.registrar();
            // The second transaction on the same connection is committed, so this country stays.
            conn.commitTransaction();
            conn.cerrarConexion();

            // Read through a new connection after the first one is closed, so the list shows only
            // what the database kept.
            var list = new Country(Db.Conn()).listarDX();
            Assert.Empty(list.Select("country = '" + undone + "'"));
            Assert.Single(list.Select("country = '" + kept + "'"));
        }
    }
}
