/*
 * Holds one pedimento record, with its amounts, document key and ANCE request fields, and reads or
 * writes it through the inherited myConn connection. Each database method sets myMetod from
 * TareasComunes.getClassMetod(myClass), rebuilds the inherited myParameterSP from the current
 * properties with parametrosMySQL, and hands class, method and parameters to definirComando. It
 * then either executes the command (writes) or fills a DataTable (reads). registrar also stores
 * myConn.lastInsertID() into id_pedimento, consultar copies the first row into the properties, and
 * the two ANCE list methods map every returned row into a pedimento_ance_folios item.
 */
using System;
using System.ComponentModel;
using System.Data;
using ABLM.Trakker.Config;
using lanriDor;

namespace dataTierTrakker
{
    /// <summary>
    /// myConn, myClass, myMetod and myParameterSP come from getConnectionParameter; valorDefault
    /// fills myClass, and the constructors that take a ConnectDB fill myConn.
    /// </summary>
    public class Pedimento : getConnectionParameter
    {
        /* Properties 2023-05-11 */
        public Decimal value_us_dlls { get; set; }
        public Decimal customs_value { get; set; }
        public Decimal rate_change { get; set; }
        public Decimal value_contrib { get; set; }
        public string cveped { get { return _cveped; } set { if (_cveped == value) { return; } _cveped = value; } }
        public bool ance_request { get; set; }
        public string ance_initial_reference { get; set; }
        public string ance_final_reference { get; set; }
        public bool ance_response { get; set; }
        /// <summary>
        /// In consultar, empty column text for either ANCE date becomes null. valorDefault starts
        /// both at the date parsed from "1-01-1900". Neither date is sent by parametrosMySQL.
        /// </summary>
        public DateTime? ance_request_date { get; set; }
        public DateTime? ance_response_date { get; set; }
        public string origin_julian_file { get; set; }
        /// <summary>
        /// A new list is created by valorDefault on every construction, with AllowNew set so bound
        /// lists can add items. None of this class's database methods read or write it.
        /// </summary>
        public BindingList<PedimentoAttachment> attached_files { get; set; }

        /* Properties */
        public long id_pedimento { get { return _id_pedimento; } set { if (_id_pedimento == value) { return; } _id_pedimento = value; } }
        public string pedimentoNo { get { return _pedimentoNo; } set { if (_pedimentoNo == value) { return; } _pedimentoNo = value; } }
        public DateTime pedimentoDate { get { return _pedimentoDate; } set { if (_pedimentoDate == value) { return; } _pedimentoDate = value; } }
        public int aduana_id { get { return _aduana_id; } set { if (_aduana_id == value) { return; } _aduana_id = value; } }
        public decimal adv { get { return _adv; } set { if (_adv == value) { return; } _adv = value; } }
        public decimal dta { get { return _dta; } set { if (_dta == value) { return; } _dta = value; } }
        public decimal iva { get { return _iva; } set { if (_iva == value) { return; } _iva = value; } }
        public decimal preval { get { return _preval; } set { if (_preval == value) { return; } _preval = value; } }
        public short status_id { get { return _status_id; } set { if (_status_id == value) { return; } _status_id = value; } }

        private long _id_pedimento;
        private string _pedimentoNo;
        private DateTime _pedimentoDate;
        private int _aduana_id;
        private decimal _adv;
        private decimal _dta;
        private decimal _iva;
        private decimal _preval;
        private short _status_id;
        private string _cveped;

        /// <summary>
        /// Does not assign myConn, so any database method on an instance built this way uses
        /// whatever myConn the base class provides.
        /// </summary>
        public Pedimento()
        {
            valorDefault();
        }
        /// <summary>
        /// id_pedimento is set before valorDefault, which does not touch it, so the ID survives the
        /// reset.
        /// </summary>
        public Pedimento(long ID, ConnectDB _myConn)
        {
            id_pedimento = ID;
            myConn = _myConn;
            valorDefault();
        }

        public Pedimento(ConnectDB _myConn)
        {
            myConn = _myConn;
            valorDefault();
        }

        /// <summary>
        /// The number is written after valorDefault, because valorDefault sets pedimentoNo to empty
        /// and would otherwise overwrite it.
        /// </summary>
        public Pedimento(string PedNo, ConnectDB _myConn)
        {
            myConn = _myConn;
            valorDefault();
            _pedimentoNo = PedNo;
        }

        /// <summary>
        /// origin_julian_file is assigned after valorDefault for the same reason: valorDefault
        /// would reset it to empty.
        /// </summary>
        public Pedimento(string _origin_julian_file, ConnectDB _myConn, string origin)
        {
            myConn = _myConn;
            valorDefault();
            origin_julian_file = _origin_julian_file;
        }

        /// <summary>
        /// Sends the full parameter set, executes, and then replaces id_pedimento with
        /// myConn.lastInsertID(), so after the call the instance carries the ID reported by the
        /// connection.
        /// </summary>
        public void registrar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
            id_pedimento = myConn.lastInsertID();
        }

        /// <summary>
        /// Uses the supplied name instead of myClass both for the method lookup and for
        /// definirComando. myClass itself is left unchanged for later calls.
        /// </summary>
        public void registrar(string _myClass)
        {
            myMetod = TareasComunes.getClassMetod(_myClass);
            parametrosMySQL();
            myConn.definirComando(_myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
            id_pedimento = myConn.lastInsertID();
        }

        /// <summary>
        /// Executes with every property as a parameter, so id_pedimento, status_id and the rest
        /// must hold the intended values before the call.
        /// </summary>
        public void cambiarEstatus()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        /// <summary>
        /// Same execution path as cambiarEstatus; the command receives the current properties and
        /// no result is read back.
        /// </summary>
        public void cancelar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        /// <summary>
        /// Fills a table and, if it has rows, copies row 0 into the properties. The table is always
        /// returned, so callers can still read any further rows.
        /// </summary>
        public DataTable consultar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable datos = myConn.llenarTabla();
            // With zero rows, the properties keep their previous values and the empty table is
            // returned as it is.
            if (datos.Rows.Count > 0)
            {
                id_pedimento = Convert.ToInt64(datos.Rows[0]["id_pedimento"].ToString());
                pedimentoNo = datos.Rows[0]["pedimentoNo"].ToString();
                pedimentoDate = Convert.ToDateTime(datos.Rows[0]["pedimentoDate"].ToString());
                aduana_id = Convert.ToInt32(datos.Rows[0]["aduana_id"].ToString());
                cveped = datos.Rows[0]["cve_docto"].ToString();
                adv = Convert.ToDecimal(datos.Rows[0]["adv"].ToString());
                dta = Convert.ToDecimal(datos.Rows[0]["dta"].ToString());
                iva = Convert.ToDecimal(datos.Rows[0]["iva"].ToString());
                preval = Convert.ToDecimal(datos.Rows[0]["preval"].ToString());
                status_id = Convert.ToInt16(datos.Rows[0]["status_id"].ToString());
                //added 2023-05-11
                value_us_dlls = Convert.ToDecimal(datos.Rows[0]["value_us_dlls"].ToString());
                customs_value = Convert.ToDecimal(datos.Rows[0]["customs_value"].ToString());
                rate_change = Convert.ToDecimal(datos.Rows[0]["rate_change"].ToString());
                // Decimal columns are parsed from their text with Convert.ToDecimal, which uses
                // the current culture's number format.
                value_contrib= Convert.ToDecimal(datos.Rows[0]["value_contrib"].ToString());
                origin_julian_file = datos.Rows[0]["origin_julian_file"].ToString();
                ance_response = Convert.ToBoolean(datos.Rows[0]["ance_response"].ToString());
                ance_request = Convert.ToBoolean(datos.Rows[0]["ance_request"].ToString());
                ance_initial_reference = datos.Rows[0]["ance_initial_reference"].ToString();
                ance_final_reference = datos.Rows[0]["ance_final_reference"].ToString();
                // Empty text, as produced by a DBNull column, maps to null; any other text must
                // parse as a date or Convert.ToDateTime throws FormatException.
                ance_request_date = datos.Rows[0]["ance_request_date"].ToString() != "" ? Convert.ToDateTime(datos.Rows[0]["ance_request_date"].ToString()) : (DateTime?)null;
                ance_response_date = datos.Rows[0]["ance_response_date"].ToString() != "" ? Convert.ToDateTime(datos.Rows[0]["ance_response_date"].ToString()) : (DateTime?)null;
            }
            return datos;
        }

        /// <summary>
        /// Returns the filled table without copying anything into the properties.
        /// </summary>
        public DataTable openPedimento()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        /// <summary>
        /// Like openPedimento, it only returns the table; the caller reads the result from its
        /// rows.
        /// </summary>
        public DataTable Existe()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        /// <summary>
        /// Rebuilds the parameter set from the current properties; the ANCE dates and
        /// attached_files are not among them. Clear must run first, because the dictionary's Add
        /// throws on a repeated key.
        /// </summary>
        private void parametrosMySQL()
        {
            myParameterSP.Clear();
            myParameterSP.Add("@p_id_pedimento", id_pedimento);
            myParameterSP.Add("@p_pedimentoNo", pedimentoNo);
            myParameterSP.Add("@p_pedimentoDate", pedimentoDate);
            myParameterSP.Add("@p_aduana_id", aduana_id);
            myParameterSP.Add("@p_adv", adv);
            myParameterSP.Add("@p_dta", dta);
            myParameterSP.Add("@p_iva", iva);
            myParameterSP.Add("@p_preval", preval);
            myParameterSP.Add("@p_status_id", status_id);
            // Always sent as the constant 0, independent of any property.
            myParameterSP.Add("@p_last_field", 0);
            myParameterSP.Add("@p_cve_ped", cveped);
            myParameterSP.Add("@p_value_us_dlls", value_us_dlls);
            myParameterSP.Add("@p_customs_value", customs_value);
            myParameterSP.Add("@p_rate_change", rate_change);
            myParameterSP.Add("@p_value_contrib", value_contrib);
            myParameterSP.Add("@p_origin_julian_file", origin_julian_file);
            myParameterSP.Add("@p_ance_request", ance_request);
            myParameterSP.Add("@p_ance_initial_reference", ance_initial_reference);
            myParameterSP.Add("@p_ance_final_reference", ance_final_reference);
            myParameterSP.Add("@p_ance_response", ance_response);
        }

        /// <summary>
        /// Maps each returned row into an item carrying only the two ANCE references; an empty
        /// table gives an empty list.
        /// </summary>
        public BindingList<pedimento_ance_folios> ance_references()
        {
            var references_list = new BindingList<pedimento_ance_folios>();
            /* metodos */
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable myData = myConn.llenarTabla();
            foreach (DataRow row in myData.Rows)
            {
                var pedimento = new pedimento_ance_folios();
                pedimento.ance_initial_reference = row["ance_initial_reference"].ToString();
                pedimento.ance_final_reference = row["ance_final_reference"].ToString();
                references_list.Add(pedimento);
            }
            return references_list;
        }

        /// <summary>
        /// Builds one item per row with ID, number, date, references and the id_invoice column
        /// stored as invoice. Every item starts with selected false, so a bound list opens with
        /// nothing marked.
        /// </summary>
        public BindingList<pedimento_ance_folios> ance_pedimento_send()
        {
            var references_list = new BindingList<pedimento_ance_folios>();
            /* metodos */
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable myData = myConn.llenarTabla();
            foreach (DataRow row in myData.Rows)
            {
                var pedimento = new pedimento_ance_folios();
                // Conversions go through ToString, so a DBNull in id_pedimento, pedimentoDate or
                // id_invoice throws FormatException while the list is being built.
                pedimento.id_pedimento = Convert.ToInt64(row["id_pedimento"].ToString());
                pedimento.pedimentoNo = row["pedimentoNo"].ToString();
                pedimento.pedimentoDate = Convert.ToDateTime(row["pedimentoDate"].ToString());
                pedimento.ance_initial_reference = row["ance_initial_reference"].ToString();
                pedimento.ance_final_reference = row["ance_final_reference"].ToString();
                pedimento.invoice = Convert.ToInt64(row["id_invoice"].ToString());
                pedimento.selected = false;
                references_list.Add(pedimento);
            }
            return references_list;
        }

        /// <summary>
        /// Shared reset called by every constructor; it also sets myClass, which all database
        /// methods rely on.
        /// </summary>
        private void valorDefault()
        {
            myClass = TareasComunes.getClassName(this);
            pedimentoNo = string.Empty;
            cveped = string.Empty;
            // Non-nullable, so the 1900 date is used as its starting value instead of null.
            pedimentoDate = Convert.ToDateTime("1-01-1900");
            origin_julian_file = string.Empty;
            ance_initial_reference = string.Empty;
            ance_final_reference = string.Empty;
            ance_request_date = Convert.ToDateTime("1-01-1900");
            ance_response_date = Convert.ToDateTime("1-01-1900");
            attached_files = new BindingList<PedimentoAttachment> { AllowNew = true };
        }
        /*ANCE*/
        public DataTable AnceRequest()
        {
            // AnceRequest only returns the filled table and does not change any property.
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        /// <summary>
        /// Executes with the full parameter set, including ance_initial_reference and
        /// ance_final_reference as they stand at call time.
        /// </summary>
        public void AnceReference()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        /// <summary>
        /// Same execution path as AnceReference; ance_response and the other properties must be set
        /// before the call.
        /// </summary>
        public void AnceResponse()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }
    }
}
