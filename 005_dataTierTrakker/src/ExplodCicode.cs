/*
 * ExplodCicode is a search filter with seven string criteria and two dates, apartirde and yhasta.
 * applyFilter sends all nine as stored-procedure parameters and returns the matching rows as a
 * DataTable. The constructor fills every criterion, so no parameter is null unless a caller
 * assigns null. The object never writes results back into its properties; it only reads them to
 * build the command.
 */
using ABLM.Trakker.Config;
using lanriDor;
using System;
using System.Data;

namespace dataTierTrakker
{
    public class ExplodCicode : getConnectionParameter
    {
        #region Properties

        private string _cicode;
        /// <summary>
        /// Each setter here returns early on an equal value, which leaves the field as it was, so
        /// assigning always ends with the given value stored.
        /// </summary>
        public string cicode
        {
            get
            {
                return _cicode;
            }

            set
            {
                if (_cicode == value) { return; }
                _cicode = value;
            }
        }

        private string _desc;

        public string desc
        {
            get { return _desc; }
            set
            {
                if (_desc == value) { return; }
                _desc = value;
            }
        }

        private string _pedimento;

        public string pedimento
        {
            get { return _pedimento; }
            set
            {
                if (_pedimento == value) { return; }
                _pedimento = value;
            }
        }

        private string _invoice;

        public string invoice
        {
            get { return _invoice; }
            set
            {
                if (_invoice == value) { return; }
                _invoice = value;
            }
        }

        private string _htsus;
        public string htsus
        {
            get
            {
                return _htsus;
            }

            set
            {
                if (_htsus == value) { return; }
                _htsus = value;
            }
        }

        private string _manifest;

        public string manifest
        {
            get { return _manifest; }
            set
            {
                if (_manifest == value) { return; }
                _manifest = value;
            }
        }

        private string _orderno;
        public string orderno
        {
            get { return _orderno; }
            set
            {
                if (_orderno == value) { return; }
                _orderno = value;
            }
        }

        private DateTime _apartirde;

        public DateTime apartirde
        {
            get { return _apartirde; }
            set
            {
                if (_apartirde == value) { return; }
                _apartirde = value;
            }
        }

        private DateTime _yhasta;

        public DateTime yhasta
        {
            get { return _yhasta; }
            set
            {
                if (_yhasta == value) { return; }
                _yhasta = value;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Both dates start at January 1, 1753, parsed from "1-1-1753", so a fresh filter sends the
        /// same value for apartirde and yhasta. Set both before applyFilter to send a different
        /// range. The string criteria start empty rather than null, so each is sent as an empty
        /// string until assigned.
        /// </summary>
        public ExplodCicode(ConnectDB _myConn)
        {
            myConn = _myConn;
            myClass = TareasComunes.getClassName(this);

            cicode = string.Empty;
            desc = string.Empty;
            pedimento = string.Empty;
            invoice = string.Empty;
            htsus = string.Empty;
            manifest = string.Empty;
            orderno = string.Empty;
            apartirde = Convert.ToDateTime("1-1-1753");
            yhasta = Convert.ToDateTime("1-1-1753");
        }

        #endregion

        #region Methods

        /// <summary>
        /// Parameters are rebuilt from the properties on each call. Changing one criterion and
        /// calling again sends the new set, and no earlier result is reused.
        /// </summary>
        public DataTable applyFilter()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        /// <summary>
        /// Clearing first keeps Add from throwing ArgumentException on keys left by an earlier
        /// applyFilter on the same object.
        /// </summary>
        void parametrosMySQL()
        {
            myParameterSP.Clear();
            myParameterSP.Add("@p_cicode", cicode);
            myParameterSP.Add("@p_desc", desc);
            myParameterSP.Add("@p_pedimento", pedimento);
            myParameterSP.Add("@p_invoice", invoice);
            myParameterSP.Add("@p_htsus", htsus);
            myParameterSP.Add("@p_manifest", manifest);
            myParameterSP.Add("@p_orderno", orderno);
            myParameterSP.Add("@p_apartirde", apartirde);
            myParameterSP.Add("@p_yhasta", yhasta);
        }
        #endregion
    }
}
