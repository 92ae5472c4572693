/*
 * Tests NOM certificates: registering sets a new id, Existe checks by name, consultar reads back
 * by id, and cambiarEstatus and cancelar change the active flag. Registering again updates the
 * same row, the select list offers every certificate unselected, and expiring certificates are
 * listed. The last test reuses the item and pedimento fixture from DataTierItems to list open
 * pedimentos whose items carry the certificate.
 */
using System;
using dataTierTrakker;
using Xunit;

namespace Tests
{
    public class DataTierNom
    {
        [Fact]
        public void Certificate_is_registered_with_its_new_id_read_back_and_switched_off()
        {
            var conn = Db.Conn();
            string name = "NOM-" + Db.Key();
            var nom = new CertificateNOM(conn) { certificate = name, expiration_date = new DateTime(2030, 1, 31),
                created_date = DateTime.Today, release_date = DateTime.Today, active = true };
            nom.registrar();
            Assert.True(nom.id > 0);
            Assert.True(new CertificateNOM(name, conn).Existe());
            Assert.False(new CertificateNOM("none" + Db.Key(), conn).Existe());

            var read = new CertificateNOM(nom.id, conn);
            Assert.Single(read.consultar().Rows);
            Assert.Equal((name, new DateTime(2030, 1, 31), true), (read.certificate, read.expiration_date, read.active));
            read.active = false;
            // cambiarEstatus writes the active flag as set on the object; cancelar switches it off
            // even right after it was set back to true.
            read.cambiarEstatus();
            read.consultar();
            Assert.False(read.active);
            read.active = true;
            read.cambiarEstatus();
            read.cancelar();
            read.consultar();
            Assert.False(read.active);
        }

        [Fact]
        public void Registering_again_updates_and_keeps_the_id()
        {
            var conn = Db.Conn();
            var nom = new CertificateNOM(conn) { certificate = "NOM-" + Db.Key(), active = true };
            nom.registrar();
            long id = nom.id;
            // Another certificate is registered in between, so a newer id exists; keeping the
            // first id shows that the second registrar updates this certificate's row.
            new CertificateNOM(conn) { certificate = "NOM-" + Db.Key() }.registrar();
            nom.expiration_date = new DateTime(2031, 2, 28);
            nom.registrar();
            Assert.Equal(id, nom.id);
        }

        [Fact]
        public void All_certificates_are_offered_unselected_and_the_expiring_ones_listed()
        {
            var conn = Db.Conn();
            string expired = "NOM-" + Db.Key(), later = "NOM-" + Db.Key(), off = "NOM-" + Db.Key();
            new CertificateNOM(conn) { certificate = expired, expiration_date = DateTime.Today.AddDays(-1), active = true }.registrar();
            new CertificateNOM(conn) { certificate = later, expiration_date = DateTime.Today.AddYears(30), active = true }.registrar();
            new CertificateNOM(conn) { certificate = off, expiration_date = DateTime.Today.AddDays(-1), active = false }.registrar();

            // Every certificate is offered with selected false and its own active flag, the
            // inactive one included.
            var all = new CertificateNOMCheck { myConn = conn }.getAllNomsforSelect();
            Assert.Contains(all, c => c.certificate == expired && !c.selected && c.active);
            Assert.Contains(all, c => c.certificate == later);
            Assert.Contains(all, c => c.certificate == off && !c.active);

            // Only the active, already expired certificate is listed; the one expiring in 30 years
            // and the inactive expired one are not.
            var soon = new CertificateNOM(conn).soonExpirateNOMS();
            Assert.Single(soon.Select("certificate = '" + expired + "'"));
            Assert.Empty(soon.Select("certificate IN ('" + later + "', '" + off + "')"));
        }
    
        [Fact]
        public void Open_pedimentos_holding_items_under_the_certificate_are_listed()
        {
            var conn = Db.Conn();
            var shipped = DataTierItems.OnPedimento(conn);
            // The item's certificate is unique to it, so only the fixture's pedimento can hold
            // items under it.
            var nom = new CertificateNOM(shipped.item.certificate, conn);
            Assert.Single(nom.openPedimento().Select("id_pedimento = " + shipped.pedimento));
            // Status 5 from the fixture counts as open; moved to status 8, the pedimento leaves
            // the list, which is then empty.
            Db.Sql("UPDATE tblPedimento SET status_id = 8 WHERE id_pedimento = @0", shipped.pedimento);
            Assert.Empty(nom.openPedimento().Rows);
        }
    }
}
