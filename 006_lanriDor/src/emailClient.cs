/*
 * Holds one notification message: its id, the para and de text, a correoElectronico string,
 * subject, message body and attached filename, delivered and reader markers with their dates, and
 * folder, to, from and attached-file ids. Each property stores into a private field through a
 * setter that returns early on an equal value. Nothing here sends mail, reads files or validates
 * addresses. Without a constructor, ids and markers start at 0, strings at null and both dates at
 * DateTime.MinValue.
 */
using System;

namespace lanriDor
{
    public class emailClient
    {
        private long _id_notification;

        public long id_notification
        {
            get { return _id_notification; }
            set
            {
                if (_id_notification == value)
                    return;
                _id_notification = value;
            }
        }
        /// <summary>
        /// para, de and correoElectronico are independent strings. Nothing keeps para in step with
        /// to_id or de with from_id.
        /// </summary>
        private string _para;

        public string para
        {
            get { return _para; }
            set
            {
                if (_para == value)
                    return;
                _para = value;
            }
        }
        private string _de;

        public string de
        {
            get { return _de; }
            set
            {
                if (_de == value)
                    return;
                _de = value;
            }
        }
        private string _correoElectronico;

        public string correoElectronico
        {
            get { return _correoElectronico; }
            set
            {
                if (_correoElectronico == value)
                    return;
                _correoElectronico = value;
            }
        }
        private string _subject;

        public string subject
        {
            get { return _subject; }
            set
            {
                if (_subject == value)
                    return;
                _subject = value;
            }
        }
        private string _message;

        public string message
        {
            get { return _message; }
            set
            {
                if (_message == value)
                    return;
                _message = value;
            }
        }
        /// <summary>
        /// attached_filename and attached_file_id are stored separately, so a name can be present
        /// with a 0 id, or the reverse.
        /// </summary>
        private string _attached_filename;

        public string attached_filename
        {
            get { return _attached_filename; }
            set
            {
                if (_attached_filename == value)
                    return;
                _attached_filename = value;
            }
        }
        /// <summary>
        /// delivered is an Int16 marker, not a bool, so values other than 0 and 1 are accepted.
        /// delivered_date is not set when it changes.
        /// </summary>
        private Int16 _delivered;

        public Int16 delivered
        {
            get { return _delivered; }
            set
            {
                if (_delivered == value)
                    return;
                _delivered = value;
            }
        }
        /// <summary>
        /// DateTime equality compares ticks only, so reassigning the same instant with a different
        /// Kind keeps the earlier Kind.
        /// </summary>
        private DateTime _delivered_date;

        public DateTime delivered_date
        {
            get { return _delivered_date; }
            set
            {
                if (_delivered_date == value)
                    return;
                _delivered_date = value;
            }
        }
        /// <summary>
        /// reader follows the same pattern as delivered, with its own reader_date that must be set
        /// separately.
        /// </summary>
        private Int16 _reader;

        public Int16 reader
        {
            get { return _reader; }
            set
            {
                if (_reader == value)
                    return;
                _reader = value;
            }
        }
        private DateTime _reader_date;

        public DateTime reader_date
        {
            get { return _reader_date; }
            set
            {
                if (_reader_date == value)
                    return;
                _reader_date = value;
            }
        }
        /// <summary>
        /// folder_id, to_id and from_id are Int16, so ids above 32767 cannot be stored and negative
        /// values are accepted.
        /// </summary>
        private Int16 _folder_id;

        public Int16 folder_id
        {
            get { return _folder_id; }
            set
            {
                if (_folder_id == value)
                    return;
                _folder_id = value;
            }
        }
        private Int16 _to_id;

        public Int16 to_id
        {
            get { return _to_id; }
            set
            {
                if (_to_id == value)
                    return;
                _to_id = value;
            }
        }
        private Int16 _from_id;

        public Int16 from_id
        {
            get { return _from_id; }
            set
            {
                if (_from_id == value)
                    return;
                _from_id = value;
            }
        }
        /// <summary>
        /// Int64, unlike the Int16 ids above.
        /// </summary>
        private Int64 _attached_file_id;

        public Int64 attached_file_id
        {
            get { return _attached_file_id; }
            set
            {
                if (_attached_file_id == value)
                    return;
                _attached_file_id = value;
            }
        }
    }
}
