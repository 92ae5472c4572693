/*
 * Tests the pedimento data classes against the test database: header save, lookup, update and
 * status, the ANCE request flow, detail lines, contributions and attachments. Each test builds its
 * own rows, with numbers built from Db.Key, and then reads them back through a second object, so
 * what is checked is what was stored. NewPedimento also serves the shipping tests' backflush case,
 * which depends on its date and balance parameters. Assertions compare tuples, so one failure
 * shows every field that differs.
 */
using System;
using System.Linq;
using dataTierTrakker;
using Xunit;

namespace Tests
{
    public class DataTierPedimento
    {
        /// <summary>
        /// A pedimento of its own with one detail line on an invoice of its own; returns the pedimento.
        /// </summary>
        internal static Pedimento NewPedimento(ABLM.Trakker.Config.ConnectDB conn, long cicode_id = 0, long balance = 10, DateTime? date = null)
        {
            // The number is "P" plus a key, so a lookup by number finds this pedimento. When no
            // date is given, it defaults to 2020-02-01, the date the read-back test expects.
            var ped = new Pedimento(conn) { pedimentoNo = "P" + Db.Key(), pedimentoDate = date ?? new DateTime(2020, 2, 1), aduana_id = 3,
                cveped = "A1", adv = 1.5m, rate_change = 17.5m, status_id = 1 };
            // This call must come before the detail line is built, because it is what fills
            // id_pedimento; the first test checks that this id is above zero.
            ped.registrar();
            // The invoice row is written straight to SQL and its id is taken from MySQL's
            // LAST_INSERT_ID. Its text, "INV" plus the pedimento number, is what the Facturas
            // check looks for.
            long invoice = Convert.ToInt64(Db.Sql("INSERT INTO tblInvoice (invoice) VALUES (@0); SELECT LAST_INSERT_ID();", "INV" + ped.pedimentoNo));
            // Quantity, current and original balance all start at the same value; the backflush
            // test passes 3 and 10 and, after discharging 5, expects the balances to be 0 and 8.
            new PedimentoDetail(conn) { pedimento_id = ped.id_pedimento, invoice_id = invoice, cicode_id = cicode_id, quantity = balance,
                current_balance = balance, original_quantity = balance, transfered_price = 2.5m, unit_measure_id = "PZ" }.registrar();
            return ped;
        }

        [Fact]
        public void Pedimento_is_saved_read_back_by_id_and_number_and_changes_status()
        {
            var conn = Db.Conn();
            var ped = NewPedimento(conn);
            Assert.True(ped.id_pedimento > 0);

            var byId = new Pedimento(ped.id_pedimento, conn);
            Assert.Single(byId.consultar().Rows);
            // A new pedimento reads back with ance_request false and no request date.
            Assert.Equal((ped.pedimentoNo, new DateTime(2020, 2, 1), 3, "A1", 1.5m, 17.5m, (short)1, false, (DateTime?)null),
                (byId.pedimentoNo, byId.pedimentoDate, byId.aduana_id, byId.cveped, byId.adv, byId.rate_change, byId.status_id,
                 byId.ance_request, byId.ance_request_date));
            // The string constructor looks up by pedimento number rather than by id.
            var byNumber = new Pedimento(ped.pedimentoNo, conn);
            byNumber.consultar();
            Assert.Equal(ped.id_pedimento, byNumber.id_pedimento);
            Assert.Single(byNumber.Existe().Rows);

            byId.adv = 2m;
            // Calling registrar on an object that already has an id updates the row; the id stays
            // the same.
            byId.registrar();
            Assert.Equal(ped.id_pedimento, byId.id_pedimento);
            byId.status_id = 5;
            // Status 5 still counts as open, so the pedimento stays in the open list until
            // cancelar removes it.
            byId.cambiarEstatus();
            Assert.Contains(byId.openPedimento().Rows.Cast<System.Data.DataRow>(), r => (long)r["id_pedimento"] == ped.id_pedimento);
            byId.cancelar();
            Assert.DoesNotContain(byId.openPedimento().Rows.Cast<System.Data.DataRow>(), r => (long)r["id_pedimento"] == ped.id_pedimento);
            var read = new Pedimento(ped.id_pedimento, conn);
            read.consultar();
            // After cancelar, the status reads 9, while adv keeps the 2 saved before.
            Assert.Equal((2m, (short)9), (read.adv, read.status_id));
        }

        [Fact]
        public void Unknown_pedimento_leaves_the_fields_and_is_not_found()
        {
            var conn = Db.Conn();
            var none = new Pedimento("NONE" + Db.Key(), conn);
            // An unknown number gives an empty table and leaves id_pedimento at 0.
            Assert.Empty(none.consultar().Rows);
            Assert.Equal(0, none.id_pedimento);
            Assert.Empty(none.Existe().Rows);
        }

        [Fact]
        public void Ance_request_reference_and_response_follow_the_pedimento()
        {
            var conn = Db.Conn();
            var ped = NewPedimento(conn);
            // AnceRequest gives one row for the new pedimento, but the pedimento is not yet in the
            // send list, which has no references for it.
            Assert.Single(ped.AnceRequest().Rows);
            Assert.DoesNotContain(ped.ance_pedimento_send(), f => f.id_pedimento == ped.id_pedimento);

            ped.ance_initial_reference = "R100";
            ped.ance_final_reference = "R120";
            // Once both references are saved, the pedimento appears in the send list with its
            // first reference, unselected and with an invoice id.
            ped.AnceReference();
            var refs = new Pedimento(ped.id_pedimento, conn).ance_references();
            Assert.Equal(("R100", "R120"), (refs.Single().ance_initial_reference, refs.Single().ance_final_reference));
            var send = ped.ance_pedimento_send().Single(f => f.id_pedimento == ped.id_pedimento);
            Assert.Equal((ped.pedimentoNo, "R100", false), (send.pedimentoNo, send.ance_initial_reference, send.selected));
            Assert.True(send.invoice > 0);

            ped.ance_response = true;
            // Saving a true response sets both flags and both dates. The pedimento then leaves the
            // send list.
            ped.AnceResponse();
            var read = new Pedimento(ped.id_pedimento, conn);
            read.consultar();
            Assert.True(read.ance_request && read.ance_response && read.ance_request_date.HasValue && read.ance_response_date.HasValue);
            Assert.DoesNotContain(ped.ance_pedimento_send(), f => f.id_pedimento == ped.id_pedimento);
        }

        [Fact]
        public void Details_list_per_pedimento_and_per_invoice()
        {
            var conn = Db.Conn();
            var ped = NewPedimento(conn);
            var detail = new PedimentoDetail(ped.id_pedimento, conn);
            var rows = detail.Consultar();
            Assert.Equal((10L, 2.5m, "PZ"), ((long)rows.Rows[0]["current_balance"], (decimal)rows.Rows[0]["transfered_price"], (string)rows.Rows[0]["unit_measure_id"]));

            // This second line goes on the same invoice with quantity 4, so Facturas reports that
            // invoice once with 10 + 4 = 14.
            new PedimentoDetail(ped.id_pedimento, conn) { invoice_id = (long)rows.Rows[0]["invoice_id"], quantity = 4, current_balance = 4 }.registrar();
            Assert.Equal(2, detail.Consultar().Rows.Count);
            var invoices = detail.Facturas();
            Assert.Equal(("INV" + ped.pedimentoNo, 14m), ((string)invoices.Rows[0]["invoice"], (decimal)invoices.Rows[0]["quantity"]));
        }

        [Fact]
        public void Contributions_are_saved_listed_and_deleted_per_pedimento()
        {
            var conn = Db.Conn();
            // No pedimento row is created; contributions are stored and filtered only by this id.
            long ped = Db.Key() * 1000L;
            new PedimentoContribution(conn) { id_pedimento = ped, contribution = 1, payment_type = 0, amount = 150m }.saveData();
            new PedimentoContribution(conn) { id_pedimento = ped, contribution = 6, payment_type = 0, amount = 20.5m }.saveData();
            var list = new PedimentoContribution(conn) { id_pedimento = ped }.getList();
            // getList returns contributions in the order they were saved, so list[1] is the
            // contribution 6.
            Assert.Equal(new[] { 150m, 20.5m }, list.Select(c => c.amount));
            Assert.Equal(2, new PedimentoContribution(conn) { id_pedimento = ped }.listarDX().Rows.Count);

            var one = new PedimentoContribution(conn, list[1].id);
            one.showResult();
            Assert.Equal((ped, 6L), (one.id_pedimento, one.contribution));
            one.amount = 21m;
            // saveData on a loaded id updates that row. deleteData with an id removes only that
            // row, and with only id_pedimento set it removes all of them.
            one.saveData();
            one.deleteData();
            Assert.Single(new PedimentoContribution(conn) { id_pedimento = ped }.getList());
            new PedimentoContribution(conn) { id_pedimento = ped }.deleteData();
            Assert.Empty(new PedimentoContribution(conn) { id_pedimento = ped }.getList());
        }

        [Fact]
        public void Attachment_bytes_come_back_through_obtenerDoctos()
        {
            var conn = Db.Conn();
            long origin_id = Db.Key();
            var bytes = new byte[] { 1, 2, 3, 250 };
            new PedimentoAttachment(conn) { origin = "PEDIMENTO", origin_id = origin_id, docto = bytes, created_by = 4,
                created_date = new DateTime(2024, 5, 6), modify_date = null, content_type = "application/pdf", name = "ped.pdf" }.registrar();
            // A second attachment is saved with no bytes; its png type gives icon 1, against 2 for
            // the pdf.
            new PedimentoAttachment(conn) { origin = "PEDIMENTO", origin_id = origin_id, content_type = "image/png", name = "foto.png" }.registrar();

            var list = new PedimentoAttachment(conn) { origin = "PEDIMENTO", origin_id = origin_id }.getList();
            Assert.Equal(new[] { ("ped.pdf", (short)2), ("foto.png", (short)1) }, list.Select(a => (a.name, a.image_icon)));

            var read = new PedimentoAttachment(conn) { id = list[0].id };
            read.consultar();
            Assert.Equal(bytes, read.docto);
            Assert.Equal(("ped.pdf", 4L, new DateTime(2024, 5, 6), (DateTime?)null), (read.name, read.created_by, read.created_date, read.modify_date));

            // An id with no match makes consultar return no rows and reset id to 0, docto to null
            // and name to "".
            read.id = -1;
            Assert.Empty(read.consultar().Rows);
            Assert.Equal((0L, null, ""), (read.id, read.docto, read.name));
        }
    }
}
