/*
 * Holds one notificacion record: short ids (from_id, to_id, folder_id), subject and message text,
 * two short status values each paired with a DateTime, attachment name, id and bytes, and two
 * address strings. Each property's setter returns early when the value is unchanged and otherwise
 * stores it. Nothing is validated or computed, and the empty constructor leaves every field at its
 * default.
 */
using System;

namespace lanriDor
{
    public class notificacion
    {  
        public notificacion() { }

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
        /// from_id and to_id are shorts, while to and email_from are separate strings; setting one
        /// kind does not fill the other.
        /// </summary>
        private short _from_id;
        public short from_id
        {
            get { return _from_id; }
            set
            {
                if (_from_id == value)
                    return;

                _from_id = value; 
                
            }
        }

        private short _to_id;
        public short to_id
        {
            get { return _to_id; }
            set
            {
                if (_to_id == value)
                    return;

                _to_id = value; 
                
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
        /// delivered and reader are shorts rather than bools, so any value from -32768 to 32767 is
        /// accepted. delivered_date and reader_date are separate properties and are not stamped
        /// when these change.
        /// </summary>
        private short _delivered;
        public short delivered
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
        /// An unset date reads as DateTime.MinValue, since DateTime cannot be null.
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

        private short _reader;
        public short reader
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
        /// attached_file, attached_file_id and attach are three separate fields, and nothing here
        /// keeps the name, the id and the bytes consistent with each other.
        /// </summary>
        private string _attached_file;
        public string attached_file
        {
            get { return _attached_file; }
            set
            {
                if (_attached_file == value)
                    return;

                _attached_file = value; 
                
            }
        }

        private short _folder_id;
        public short folder_id
        {
            get { return _folder_id; }
            set
            {
                if (_folder_id == value)
                    return;

                _folder_id = value; 
                
            }
        }

        private long _attached_file_id;
        public long attached_file_id
        {
            get { return _attached_file_id; }
            set
            {
                if (_attached_file_id == value)
                    return;

                _attached_file_id = value; 
                
            }
        }


        private string _email_from;
        public string email_from
        {
            get { return _email_from; }
            set
            {
                if (_email_from == value)
                    return;

                _email_from = value; 
                
            }
        }



        private string _to;
        public string to
        {
            get { return _to; }
            set
            {
                if (_to == value)
                    return;

                _to = value; 
                
            }
        }

        private byte[] _attach;
        public byte[] attach
        {
            get { return _attach; }
            set
            {
                // For a byte array, == compares references. Assigning the same array instance
                // again is skipped, a different array with identical contents is stored, and
                // changing the contents of the held array does not go through the setter at all.
                if (_attach == value)
                    return;

                _attach = value; 
                
            }
        }
    }
}
