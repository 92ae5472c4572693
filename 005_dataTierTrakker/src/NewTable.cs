/*
 * Holds one item record as properties and exchanges it with the database through the inherited
 * myConn, myClass, myMetod and myParameterSP members. Every public operation follows the same
 * steps: take a method value from TareasComunes.getClassMetod(myClass), rebuild the full parameter
 * list in parametrosMySQL, define the command on myConn, then either run it or fill a DataTable.
 * consultar and MaterialDisponible copy the first returned row back into the properties, so a
 * later call sends the loaded values. Each constructor calls valorDefault, which sets myClass and
 * gives the string and date properties non-null starting values.
 */
using ABLM.Trakker.Config;
using lanriDor;
using System.Data;

namespace dataTierTrakker
{
    public class NewTable: getConnectionParameter
    {
        /// <summary>
        /// Numeric and flag backing fields keep their type defaults (0, false) until a load sets
        /// them; valorDefault does not touch them.
        /// </summary>
        private long _id_cicode;
        private string _cicode;
        private string _description;
        private string _um;
        private decimal _price;
        private int _commodity_id;
        private string _country_id;
        private string _certificate;
        private decimal _tvc;
        private decimal _tvc_extended;
        private decimal _tvc_markup;
        private decimal _price_mxp;
        private System.DateTime _expiration_date;
        private string _spanish_description;
        private decimal _weight_lbs;
        private decimal _weight_kgs;
        private string _label;
        private string _reasons;
        private string _htsus;
        /// <summary>
        /// Filled only by MaterialDisponible from the current_balance column and never added to the
        /// parameter list, so setting Balance does not reach any command.
        /// </summary>
        private decimal _Balance;

        /// <summary>
        /// These six strings start empty from valorDefault and go out on every call, but consultar
        /// never reads them back, so after a load they keep whatever was set before.
        /// </summary>
        public string maintenance { get; set; }
        public string watts { get; set; }
        public string hertz { get; set; }
        public string volts { get; set; }
        public string color { get; set; }
        public string conductor { get; set; }

        /// <summary>
        /// active and the four SAT members below are loaded by consultar and sent by
        /// parametrosMySQL; without a load they stay false and 0.
        /// </summary>
        public bool active { get; set; }

        public bool product_sat_for_commodity { get; set; }

        public bool uom_sat_for_commodity { get; set; }

        public int product_sat_code_id { get; set; }

        public int uom_sat_code_id { get; set; }

        public long id_cicode
        {
            get => _id_cicode;
            // Each guarded setter returns early on an equal value; since nothing else happens on
            // change, the result matches a plain assignment.
            set
            {
                if (_id_cicode == value)
                {
                    return;
                }
                _id_cicode = value;
            }
        }

        public string cicode
        {
            get => _cicode;
            set
            {
                if (_cicode == value)
                {
                    return;
                }
                _cicode = value;
            }
        }

        public string description
        {
            get => _description;
            set
            {
                if (_description == value)
                {
                    return;
                }
                _description = value;
            }
        }

        public string um
        {
            get => _um;
            set
            {
                if (_um == value)
                {
                    return;
                }
                _um = value;
            }
        }

        public decimal price
        {
            get => _price;
            set
            {
                if (_price == value)
                {
                    return;
                }
                _price = value;
            }
        }

        public int commodity_id
        {
            get => _commodity_id;
            set
            {
                if (_commodity_id == value)
                {
                    return;
                }
                _commodity_id = value;
            }
        }

        public string country_id
        {
            get => _country_id;
            set
            {
                if (_country_id == value)
                {
                    return;
                }
                _country_id = value;
            }
        }

        public string certificate
        {
            get => _certificate;
            set
            {
                if (_certificate == value)
                {
                    return;
                }
                _certificate = value;
            }
        }

        public decimal tvc
        {
            get => _tvc;
            set
            {
                if (_tvc == value)
                {
                    return;
                }
                _tvc = value;
            }
        }

        public decimal tvc_extended
        {
            get => _tvc_extended;
            set
            {
                if (_tvc_extended == value)
                {
                    return;
                }
                _tvc_extended = value;
            }
        }

        public decimal tvc_markup
        {
            get => _tvc_markup;
            set
            {
                if (_tvc_markup == value)
                {
                    return;
                }
                _tvc_markup = value;
            }
        }

        public decimal price_mxp
        {
            get => _price_mxp;
            set
            {
                if (_price_mxp == value)
                {
                    return;
                }
                _price_mxp = value;
            }
        }

        /// <summary>
        /// As a DateTime this is never null: valorDefault starts it at 1 January 1753, the same
        /// date consultar uses for an empty column, so an unset date and an empty stored date look
        /// alike.
        /// </summary>
        public System.DateTime expiration_date
        {
            get => _expiration_date;
            set
            {
                if (_expiration_date == value)
                {
                    return;
                }
                _expiration_date = value;
            }
        }

        public string spanish_description
        {
            get => _spanish_description;
            set
            {
                if (_spanish_description == value)
                {
                    return;
                }
                _spanish_description = value;
            }
        }

        public decimal weight_lbs
        {
            get => _weight_lbs;
            set
            {
                if (_weight_lbs == value)
                {
                    return;
                }
                _weight_lbs = value;
            }
        }

        public decimal weight_kgs
        {
            get => _weight_kgs;
            set
            {
                if (_weight_kgs == value)
                {
                    return;
                }
                _weight_kgs = value;
            }
        }

        public string label
        {
            get => _label;
            set
            {
                if (_label == value)
                {
                    return;
                }
                _label = value;
            }
        }

        public string reasons
        {
            get => _reasons;
            set
            {
                if (_reasons == value)
                {
                    return;
                }
                _reasons = value;
            }
        }

        public decimal Balance
        {
            get => _Balance;
            set
            {
                if (_Balance == value)
                {
                    return;
                }
                _Balance = value;
            }
        }

        public string htsus
        {
            get => _htsus;
            set
            {
                if (_htsus == value)
                {
                    return;
                }
                _htsus = value;
            }
        }
        
        public NewTable(long ID, ConnectDB _MiConexion)
        {
            id_cicode = ID;
            myConn = _MiConexion;
            valorDefault();
        }

        public NewTable(string _Cicode , ConnectDB _MiConexion)
        {
            myConn = _MiConexion;
            valorDefault();
            cicode = _Cicode;
        }

        /// <summary>
        /// Leaves id_cicode at 0 and cicode empty; callers set the properties they need before
        /// calling a command method.
        /// </summary>
        public NewTable(ConnectDB _MiConexion)
        {
            myConn = _MiConexion;
            valorDefault();
        }

        /// <summary>
        /// Runs the command and reads no result; updateExtends, copiarCicode, eliminar and
        /// updatePrice have this same body.
        /// </summary>
        public void registrar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        public void updateExtends()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        /// <summary>
        /// Same steps but returns the filled table instead of discarding a result; the properties
        /// are not updated from it.
        /// </summary>
        public DataTable updateData()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();

        }

        /// <summary>
        /// Loads only the first row; with zero rows every property keeps its current value and
        /// nothing signals the miss, while existeItem reports whether rows come back.
        /// </summary>
        public void consultar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable ld_tabla = myConn.llenarTabla();
            if (ld_tabla.Rows.Count > 0)
            {
                // Numeric columns pass through ToString and Convert with the current culture; an
                // empty cell makes Convert throw FormatException, and the properties assigned
                // above it stay overwritten.
                id_cicode = System.Convert.ToInt64 (ld_tabla.Rows[0]["id_cicode"].ToString());
                cicode = ld_tabla.Rows[0]["cicode"].ToString();
                description = ld_tabla.Rows[0]["description"].ToString();
                um = ld_tabla.Rows[0]["um"].ToString();
                price = System.Convert.ToDecimal(ld_tabla.Rows[0]["price"].ToString());
                commodity_id = System.Convert.ToInt32(ld_tabla.Rows[0]["commodity_id"].ToString());
                country_id = ld_tabla.Rows[0]["country_id"].ToString();
                certificate = ld_tabla.Rows[0]["certificate"].ToString();
                tvc = System.Convert.ToDecimal(ld_tabla.Rows[0]["tvc"].ToString());
                tvc_extended = System.Convert.ToDecimal(ld_tabla.Rows[0]["tvc_extended"].ToString());
                tvc_markup = System.Convert.ToDecimal(ld_tabla.Rows[0]["tvc_markup"].ToString());
                price_mxp = System.Convert.ToDecimal(ld_tabla.Rows[0]["price_mxp"].ToString());
                // An empty cell falls back to 1753-01-01 to match valorDefault; other text is
                // parsed by Convert.ToDateTime in the current culture.
                expiration_date = ld_tabla.Rows[0]["expiration_date"].ToString() != "" ? System.Convert.ToDateTime(ld_tabla.Rows[0]["expiration_date"].ToString()) : System.Convert.ToDateTime("1753-01-01");
                spanish_description = ld_tabla.Rows[0]["spanish_description"].ToString();
                weight_lbs = System.Convert.ToDecimal(ld_tabla.Rows[0]["weight_lbs"].ToString());
                weight_kgs = System.Convert.ToDecimal(ld_tabla.Rows[0]["weight_kgs"].ToString());
                label = ld_tabla.Rows[0]["label"].ToString();
                reasons = ld_tabla.Rows[0]["reasons"].ToString();
                htsus = ld_tabla.Rows[0]["htsus"].ToString();
                // Convert.ToBoolean on text accepts only True or False, case ignored; a value
                // whose text is 1 or 0 throws FormatException.
                active = System.Convert.ToBoolean(ld_tabla.Rows[0]["active"].ToString());
                product_sat_code_id = System.Convert.ToInt32(ld_tabla.Rows[0]["product_sat_code_id"].ToString());
                uom_sat_code_id = System.Convert.ToInt32(ld_tabla.Rows[0]["uom_sat_code_id"].ToString());
                product_sat_for_commodity = System.Convert.ToBoolean(ld_tabla.Rows[0]["product_sat_for_commodity"].ToString());
                uom_sat_for_commodity = System.Convert.ToBoolean(ld_tabla.Rows[0]["uom_sat_for_commodity"].ToString());
            }
        }

        /// <summary>
        /// True when the query yields at least one row, false for zero rows; row contents are not
        /// read and no property changes.
        /// </summary>
        public bool existeItem()
        {
            bool ld_resultado = false;
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            var repset = myConn.llenarTabla().Rows;
            if (repset.Count > 0)
            {
                ld_resultado = true;
            }
            else
            {
                ld_resultado = false;
            }
            return ld_resultado;
        }

        public void copiarCicode()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        public void eliminar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        public void updatePrice()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        /// <summary>
        /// listarDX, review and inventory each send the full parameter set and return the table as
        /// is, leaving the properties untouched.
        /// </summary>
        public DataTable listarDX()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        public DataTable review()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        public DataTable inventory()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }
        /// <summary>
        /// Returns the whole table and, when a row exists, also copies id, code, description, unit
        /// and balance from the first row; price and the other properties keep their values.
        /// </summary>
        public DataTable MaterialDisponible()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable ld_tabla = myConn.llenarTabla();
            if (ld_tabla.Rows.Count > 0)
            {
                id_cicode = System.Convert.ToInt64(ld_tabla.Rows[0]["id_cicode"].ToString());
                cicode = ld_tabla.Rows[0]["cicode"].ToString();
                description = ld_tabla.Rows[0]["description"].ToString();
                um = ld_tabla.Rows[0]["um"].ToString();
                // The source column is current_balance; an empty cell throws FormatException as in
                // consultar.
                Balance = System.Convert.ToDecimal(ld_tabla.Rows[0]["current_balance"].ToString());
            };
            return ld_tabla;

        }

        /// <summary>
        /// Rebuilds all 30 parameters from the current property values, and clearing first stops
        /// values from an earlier call carrying over. Every command gets this same set, so a
        /// property must be added here to reach the database.
        /// </summary>
        private void parametrosMySQL()
        {
            myParameterSP.Clear();
            myParameterSP.Add("@p_id_cicode", id_cicode);
            myParameterSP.Add("@p_cicode", cicode);
            myParameterSP.Add("@p_description", description);
            myParameterSP.Add("@p_um", um);
            myParameterSP.Add("@p_price", price);
            myParameterSP.Add("@p_commodity_id", commodity_id);
            myParameterSP.Add("@p_country_id", country_id);
            myParameterSP.Add("@p_certificate", certificate);
            myParameterSP.Add("@p_tvc", tvc);
            myParameterSP.Add("@p_tvc_extended", tvc_extended);
            myParameterSP.Add("@p_tvc_markup", tvc_markup);
            myParameterSP.Add("@p_price_mxp", price_mxp);
            // Sent as a DateTime even when it holds the 1753 default, so that date is passed
            // rather than a null.
            myParameterSP.Add("@p_expiration_date", expiration_date);
            myParameterSP.Add("@p_spanish_description", spanish_description);
            myParameterSP.Add("@p_weight_lbs", weight_lbs);
            myParameterSP.Add("@p_weight_kgs", weight_kgs);
            myParameterSP.Add("@p_label", label);
            myParameterSP.Add("@p_reasons", reasons);
            myParameterSP.Add("@p_htsus", htsus);
            myParameterSP.Add("@p_maintenance", maintenance);
            myParameterSP.Add("@p_watts", watts);
            myParameterSP.Add("@p_hertz", hertz);
            myParameterSP.Add("@p_volts", volts);
            myParameterSP.Add("@p_color", color);
            myParameterSP.Add("@p_conductor", conductor);
            myParameterSP.Add("@p_active", active);
            myParameterSP.Add("@p_product_sat_code_id", product_sat_code_id);
            myParameterSP.Add("@p_uom_sat_code_id", uom_sat_code_id);
            myParameterSP.Add("@p_product_sat_for_commodity", product_sat_for_commodity);
            myParameterSP.Add("@p_uom_sat_for_commodity", uom_sat_for_commodity);
        }
        /// <summary>
        /// Gives every string property an empty value so none goes out as null, and sets myClass,
        /// which all command methods read.
        /// </summary>
        private void valorDefault()
        {
            // "1-1-1753" reads as 1 January 1753 whether the culture puts the day or the month
            // first.
            expiration_date = System.Convert.ToDateTime("1-1-1753");
            description = string.Empty;
            spanish_description = string.Empty;
            um = string.Empty;
            country_id = string.Empty;
            certificate = string.Empty;
            label = string.Empty;
            reasons = string.Empty;
            htsus = string.Empty;
            cicode = string.Empty;
            maintenance = string.Empty;
            watts = string.Empty;
            hertz = string.Empty;
            volts = string.Empty;
            color = string.Empty;
            conductor = string.Empty;
            myClass = TareasComunes.getClassName(this);
        }
       

    }
}
