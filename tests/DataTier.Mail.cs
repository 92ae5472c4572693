/*
 * Covers internal mail between users and stored notifications. A message shows in the sender's
 * outbox and the reader's inbox and unread count; setting delivered and read moves it to sent, and
 * moving it to folder 2 puts it among the reader's deleted ones. Other checks cover ids taken from
 * the insert, the recipient lookup and the recipient list, and saving, reading and deleting
 * Notification rows.
 */
using System;
using dataTierTrakker;
using Xunit;

namespace Tests
{
    public class DataTierMail
    {
        [Fact]
        public void Message_moves_through_outbox_inbox_sent_and_deleted()
        {
            var conn = Db.Conn();
            var sender = Db.User(conn, "x");
            var reader = Db.User(conn, "y");
            var mail = new EmailUpdate(conn) { from_id = sender.id_usuario, to_id = reader.id_usuario, subject = "Hola", message = "texto", folder_id = 1 };
            // nuevoCorreo stores the message and sets id_notification from the insert.
            mail.nuevoCorreo();
            Assert.True(mail.id_notification > 0);
            Assert.Single(sender.outbox().Rows);
            Assert.Equal(1, reader.newMail());
            Assert.Equal("Hola", reader.inbox().Rows[0]["subject"]);

            mail.delivered = 1;
            mail.readed = 1;
            mail.readed_date = DateTime.Today;
            // cambiarEstatus writes the delivered and read flags with the read date, which clears
            // the unread count and moves the message from outbox to sent.
            mail.cambiarEstatus();
            Assert.Equal(0, reader.newMail());
            Assert.Empty(sender.outbox().Rows);
            Assert.Single(sender.sent().Rows);

            // By these assertions folder 2 is the deleted folder and folder 1 is the inbox.
            mail.folder_id = 2;
            mail.moverMensaje();
            Assert.Empty(reader.inbox().Rows);
            Assert.Single(reader.deleted().Rows);
        }

        [Fact]
        public void New_ids_come_from_the_insert_and_recipients_are_found()
        {
            var conn = Db.Conn();
            var sender = Db.User(conn, "x");
            var first = new EmailUpdate(conn) { from_id = sender.id_usuario, to_id = 7 };
            first.nuevoCorreo();
            var second = new EmailUpdate(conn) { from_id = sender.id_usuario, to_id = 8 };
            second.nuevoCorreo();
            // Two inserts in a row give consecutive ids, each set on its own object.
            Assert.Equal(first.id_notification + 1, second.id_notification);

            var found = new EmailUpdate(first.id_notification, conn);
            // Loaded by id, buscarDestinatarios fills to_id with the recipient stored on the
            // message.
            found.buscarDestinatarios();
            Assert.Equal(7, found.to_id);

            // The recipient list leaves out the user given as from_id; with from_id 0 the same
            // user is listed.
            var recipients = new EmailUpdate(conn) { from_id = sender.id_usuario }.Destinatarios();
            Assert.Empty(recipients.Select("id_usuario = " + sender.id_usuario));
            Assert.NotEmpty(new EmailUpdate(conn) { from_id = 0 }.Destinatarios().Select("id_usuario = " + sender.id_usuario));
        }

        [Fact]
        public void Notification_is_saved_read_back_and_deleted()
        {
            var conn = Db.Conn();
            int id = Db.Key();
            new Notification(id, conn) { short_name = "NOM", subject = "Vence", description = "d", step_workflow_use = 3, status = "A" }.registrar();
            var read = new Notification(id, conn);
            // consultar returns the rows for the id and also fills the object's fields.
            Assert.Single(read.consultar().Rows);
            Assert.Equal(("NOM", "Vence", 3, "A"), (read.short_name, read.subject, read.step_workflow_use, read.status));

            read.eliminar();
            Assert.Empty(new Notification(id, conn).consultar().Rows);
        }
    }
}
