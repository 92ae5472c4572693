/*
 * Holds one imported row: two string columns, a decimal third column, status and progress
 * counters, and an id. All have guarded setters, and the class has no constructor of its own.
 */
using System;

namespace lanriDor
{
    public class ImportFile
    {
        private string _col1;

        public string col1
        {
            get { return _col1; }
            set 
            {
                if (_col1 == value)
                    return;
                _col1 = value;
            }
        }
        private string _col2;

        public string col2
        {
            get { return _col2; }
            set 
            {
                if (_col2 == value)
                    return;
                _col2 = value;
            }
        }
        private decimal _col3;

        public decimal col3
        {
            get { return _col3; }
            set 
            {
                if (_col3 == value)
                    return;
                _col3 = value;
            }
        }
        /// <summary>
        /// status and progress are Int16, so values range from -32768 to 32767. Nothing here ties
        /// progress to status or caps it at any maximum.
        /// </summary>
        private Int16 _status;

        public Int16 status
        {
            get { return _status; }
            set 
            {
                if (_status == value)
                    return;
                _status = value;
            }
        }
        private Int16 _progress;

        public Int16 progress
        {
            get { return _progress; }
            set 
            {
                if (_progress == value)
                    return;
                _progress = value;
            }
        }
        /// <summary>
        /// long is Int64, so id can hold any 64-bit signed value, with 0 as the unset default.
        /// </summary>
        private long _id;

        public long id
        {
            get { return _id; }
            set 
            {
                if (_id == value)
                    return;
                _id = value;
            }
        }
    }
}
