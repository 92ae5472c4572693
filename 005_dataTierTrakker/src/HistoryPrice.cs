/*
 * HistoryPrice models one price-history entry. It has decimal values tvc_factor, rate_change,
 * addValue and markUp, a newDate_rate date, ids and dates for creation, cancellation and
 * authorization, notes in obs and a status number. registrar, cancelar and autoricedecline execute
 * commands, while Consultar reads one row back into the properties and returns the table. All four
 * build their parameters from the current properties through parametrosMySQL, which sends twelve
 * of the fifteen values. The create, cancel and authorize dates are read back but never sent. Both
 * constructors finish in valorDefault, which also supplies myClass.
 */
using ABLM.Trakker.Config;
using lanriDor;
using System;
using System.Data;

namespace dataTierTrakker
{
    public class HistoryPrice : getConnectionParameter
    {
        #region Propiedades

        private long _id_historyprice;
        private decimal _tvc_factor;
        private decimal _rate_change;
        private decimal _addValue;
        private decimal _markUp;
        private DateTime _newDate_rate;
        private string _applied_to;
        private long _created_by;
        /// <summary>
        /// valorDefault does not set _create_date, so it stays DateTime.MinValue until Consultar
        /// fills it.
        /// </summary>
        private DateTime _create_date;
        private long _cancelled_by;
        private DateTime _cancelled_date;
        private long _authorized_by;
        private DateTime _authorized_date;
        private string _obs;
        private Int16 _estatus;

        /// <summary>
        /// Every setter here returns early on an equal value, and the field ends up holding the
        /// assigned value either way.
        /// </summary>
        public long id_historyprice 
        {
            get { return _id_historyprice; }
            set 
            {
                if(_id_historyprice == value)
                { return; }
                _id_historyprice = value;
            }
        }
        
        public decimal tvc_factor
        {
            get { return _tvc_factor; }
            set
            {
                if (_tvc_factor == value)
                { return; }
                _tvc_factor = value;
            }
        }
        
        public decimal rate_change
        {
            get { return _rate_change; }
            set 
            {
                if (_rate_change == value)
                { return; }
                _rate_change = value;
            }
        }
        
        public decimal addValue
        {
            get { return _addValue; }
            set 
            {
                if (_addValue == value)
                { return; }
                _addValue = value;
            }
        }
        
        public decimal markUp
        {
            get { return _markUp; }
            set 
            {
                if (_markUp == value)
                { return; }
                _markUp = value; 
            }
        }
        
        public DateTime newDate_rate
        {
            get { return _newDate_rate; }
            set 
            {
                if (_newDate_rate == value)
                { return; }
                _newDate_rate = value;
            }
        }
        
        public string applied_to
        {
            get { return _applied_to; }
            set 
            {
                if (_applied_to == value)
                { return; }
                _applied_to = value;
            }
        }
        
        public long created_by
        {
            get { return _created_by; }
            set 
            {
                if (_created_by == value)
                { return; }
                _created_by = value; 
            }
        }
        
        public DateTime create_date
        {
            get { return _create_date; }
            set 
            {
                if (_create_date == value)
                { return; }
                _create_date = value;
            }
        }
        
        public long cancelled_by
        {
            get { return _cancelled_by; }
            set 
            {
                if (_cancelled_by == value)
                { return; }
                _cancelled_by = value; 
            }
        }
        
        public DateTime cancelled_date
        {
            get { return _cancelled_date; }
            set 
            {
                if (_cancelled_date == value)
                { return; }
                _cancelled_date = value; 
            }
        }
        
        public long authorized_by
        {
            get { return _authorized_by; }
            set 
            {
                if (_authorized_by == value)
                { return; }
                _authorized_by = value; 
            }
        }
        
        public DateTime authorized_date
        {
            get { return _authorized_date; }
            set 
            {
                if (_authorized_date == value)
                { return; }
                _authorized_date = value; 
            }
        }
        
        public string obs
        {
            get { return _obs; }
            set 
            {
                if (_obs == value)
                { return; }
                _obs = value; 
            }
        }
        
        public Int16 estatus
        {
            get { return _estatus; }
            set 
            {
                if (_estatus == value)
                { return; }
                _estatus = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The Int64 id is stored before valorDefault runs, and valorDefault does not reset it.
        /// </summary>
        public HistoryPrice(Int64 ID, ConnectDB _myConn)
        {
            id_historyprice = ID;
            myConn = _myConn;
            valorDefault();
        }

        /// <summary>
        /// Leaves id_historyprice at 0 and all four decimals at 0m.
        /// </summary>
        public HistoryPrice(ConnectDB _myConn)
        {
            myConn = _myConn;
            valorDefault();
        }

        #endregion

        #region Method

        /// <summary>
        /// registrar, cancelar and autoricedecline share this exact body. What each runs rests on
        /// the myMetod value obtained at call time and on the properties set beforehand. For
        /// example, cancelled_by, authorized_by and estatus are sent only as they stand when the
        /// call is made.
        /// </summary>
        public void registrar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        public void cancelar() 
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        public void autoricedecline() 
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        /// <summary>
        /// Copies the first row into the properties and returns the whole table; with zero rows
        /// nothing changes. Every column goes through its text form under the current culture, so a
        /// DBNull date or number, whose text is empty, makes Convert throw FormatException.
        /// created_by, cancelled_by and authorized_by are not read back and keep their earlier
        /// values.
        /// </summary>
        public DataTable Consultar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable dt = myConn.llenarTabla();

            if(dt.Rows.Count > 0)
            {
                id_historyprice = Convert.ToInt64(dt.Rows[0]["id_historyprice"].ToString());
                // The column value is turned to text and parsed back under the same current
                // culture, so a stored 1.25 arrives as 1.25m.
                tvc_factor = Convert.ToDecimal(dt.Rows[0]["tvc_factor"].ToString());
                rate_change = Convert.ToDecimal(dt.Rows[0]["rate_change"].ToString());
                addValue = Convert.ToDecimal(dt.Rows[0]["addValue"].ToString());
                markUp = Convert.ToDecimal(dt.Rows[0]["markUp"].ToString());
                newDate_rate = Convert.ToDateTime(dt.Rows[0]["newDate_rate"].ToString());
                applied_to = dt.Rows[0]["applied_to"].ToString();
                create_date = Convert.ToDateTime(dt.Rows[0]["create_date"].ToString());
                cancelled_date = Convert.ToDateTime(dt.Rows[0]["cancelled_date"].ToString());
                authorized_date = Convert.ToDateTime(dt.Rows[0]["authorized_date"].ToString());
                obs = dt.Rows[0]["obs"].ToString();
                // Text "2" becomes the Int16 2. Text outside -32768 to 32767 throws
                // OverflowException.
                estatus = Convert.ToInt16(dt.Rows[0]["estatus"].ToString());
            }
            return dt;
        }

        /// <summary>
        /// Clears before adding because SortedDictionary.Add rejects a key already present. Without
        /// this, a second command on one object would throw ArgumentException.
        /// </summary>
        void parametrosMySQL()
        {
            myParameterSP.Clear();
            myParameterSP.Add("@p_id_historyprice", id_historyprice);
            myParameterSP.Add("@p_tvc_factor", tvc_factor);
            myParameterSP.Add("@p_rate_change", rate_change);
            myParameterSP.Add("@p_addValue", addValue);
            myParameterSP.Add("@p_markUp", markUp);
            myParameterSP.Add("@p_newDate_rate", newDate_rate);
            myParameterSP.Add("@p_applied_to", applied_to);
            myParameterSP.Add("@p_created_by", created_by);
            myParameterSP.Add("@p_cancelled_by", cancelled_by);
            myParameterSP.Add("@p_authorized_by", authorized_by);
            myParameterSP.Add("@p_obs", obs);
            myParameterSP.Add("@p_estatus", estatus);
        }

        /// <summary>
        /// The three dates get January 1, 1753. "1-1-1753" parses to that day under day-first and
        /// month-first cultures alike, since both fields are 1. applied_to and obs start empty, so
        /// they are sent as empty strings rather than null.
        /// </summary>
        void valorDefault()
        {
            newDate_rate = Convert.ToDateTime("1-1-1753");
            cancelled_date = Convert.ToDateTime("1-1-1753");
            authorized_date = Convert.ToDateTime("1-1-1753");
            applied_to = string.Empty;
            obs = string.Empty;
            myClass = TareasComunes.getClassName(this);
        }
        #endregion
    }
}
