/*
 * Holds one flat record of party, address, mail server, four interface connection blocks, final
 * and virtual invoice numbering, ANCE and decimal values, and moves it to and from the database
 * through a ConnectDB connection. Every database method follows the same sequence: it sets metodo
 * from TareasComunes.getClassMetod(clase), rebuilds the shared _ParametersSP dictionary from the
 * current property values, passes class, method and parameters to definirComando, and then runs
 * ejecutarComando for writes or llenarTabla for the read. consultar copies the first returned row
 * back into the properties. virtual_org_code runs consultar first and then splits
 * invoice_virtual_manifest into a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ABLM.Trakker.Config;
using lanriDor;

namespace dataTierTrakker
{
    public class Parameters
    {
        /// <summary>
        /// Connection that every command goes through; it is stored once by the constructor through
        /// the MiConexion property and is never cleared by this class.
        /// </summary>
        private ConnectDB _MiConexion;
        /// <summary>
        /// Rebuilt from scratch by parametrosMySQL before each command. As a SortedDictionary it
        /// enumerates entries in key order, not in the order they are added, and its Add throws on
        /// a repeated key, so it has to be cleared before every rebuild.
        /// </summary>
        private SortedDictionary<string, object> _ParametersSP;
        /// <summary>
        /// clase is fixed at construction from TareasComunes.getClassName(this). metodo is
        /// overwritten at the start of every database method, so it only ever holds the value for
        /// the most recent call.
        /// </summary>
        private string clase, metodo;
        public long id_parameter { get; set; }
        public string taxid { get; set; }
        public string buyer { get; set; }
        public string seller { get; set; }
        public string address_seller_one { get; set; }
        public string address_seller_two { get; set; }
        public string path { get; set; }
        public string smtp_server { get; set; }
        public string email_user { get; set; }
        public string email_pass { get; set; }
        /// <summary>
        /// When loaded by consultar, empty column text (for example a DBNull value) becomes false
        /// instead of being converted.
        /// </summary>
        public bool require_autenticate { get; set; }
        /// <summary>
        /// Held as Int16, so consultar's Convert.ToInt16 only accepts column text from -32768 to
        /// 32767; for example "65535" throws OverflowException.
        /// </summary>
        public Int16 port { get; set; }
        public Int16 expiration_days_nom { get; set; }
        /// <summary>
        /// The four interface_* flags are not set in the constructor, so they start as false, the
        /// language default, until consultar loads them.
        /// </summary>
        public bool interface_pedimento { get; set; }
        public string interface_pedimento_path { get; set; }
        public string interface_pedimento_user { get; set; }
        public string interface_pedimento_pass { get; set; }
        public string interface_pedimento_port { get; set; }
        public string interface_pedimento_home { get; set; }
        public bool interface_invoice { get; set; }
        public string interface_invoice_path { get; set; }
        public string interface_invoice_user { get; set; }
        public string interface_invoice_pass { get; set; }
        public string interface_invoice_port { get; set; }
        public string interface_invoice_home { get; set; }
        public bool interface_shiper { get; set; }
        public string interface_shiper_path { get; set; }
        public string interface_shiper_user { get; set; }
        public string interface_shiper_pass { get; set; }
        public string interface_shiper_port { get; set; }
        public string interface_shiper_home { get; set; }
        public bool interface_newtable { get; set; }
        public string interface_newtable_path { get; set; }
        public string interface_newtable_user { get; set; }
        public string interface_newtable_pass { get; set; }
        public string interface_newtable_port { get; set; }
        public string interface_newtable_home { get; set; }
        /* Invoice final */
        public string invoice_final_prefix { get; set; }
        /// <summary>
        /// Not set in the constructor, so it starts at 0. update_final_sequence sends whatever
        /// value it holds at call time, together with every other property.
        /// </summary>
        public long invoice_final_sequence { get; set; }
        public int invoice_final_seller { get; set; }
        public int invoice_final_place { get; set; }
        public int invoice_final_incoterm { get; set; }
        public string invoice_final_port_lading { get; set; }
        public string invoice_final_country { get; set; }
        public string invoice_final_manifest { get; set; }
        /* Invoice virtual */
        public string invoice_virtual_prefix { get; set; }
        /// <summary>
        /// Starts at 0 like the final sequence; update_virtual_sequence sends its current value
        /// along with the full parameter set.
        /// </summary>
        public long invoice_virtual_sequence { get; set; }
        public int invoice_virtual_seller { get; set; }
        public int invoice_virtual_place { get; set; }
        public int invoice_virtual_incoterm { get; set; }
        public string invoice_virtual_port_lading { get; set; }
        public string invoice_virtual_country { get; set; }
        /// <summary>
        /// Semicolon-separated text that virtual_org_code splits into separate entries after
        /// reloading it from the database.
        /// </summary>
        public string invoice_virtual_manifest { get; set; }

        /* ANCE */
        public string ance_nom { get; set; }
        public string ance_prefix { get; set; }
        public string ance_address { get; set; }
        public string ance_appointment { get; set; }

        public decimal Decimal_Precision_Calculate { get; set; }
        public decimal Decimal_Precision_Documents { get; set; }
        /// <summary>
        /// add_value and markup are not set in the constructor and start at 0; consultar reads both
        /// with Convert.ToDecimal on the column text.
        /// </summary>
        public decimal add_value { get; set; }
        public decimal markup { get; set; }
        

        /// <summary>
        /// The setter returns early when the same instance is assigned again, so reassigning the
        /// current connection changes nothing.
        /// </summary>
        public ConnectDB MiConexion
        {
            get { return _MiConexion; }
            set
            {
                if (_MiConexion == value)
                {
                    return;
                }
                _MiConexion = value;
            }
        }

        /// <summary>
        /// The parameter shadows the _MiConexion field, so only the final assignment through the
        /// MiConexion property stores it. Strings are set to empty so that parametrosMySQL sends
        /// empty text rather than null for them. Booleans and numbers not listed here keep the
        /// language defaults of false and 0.
        /// </summary>
        public Parameters(ConnectDB _MiConexion)
        {
            id_parameter = 0;
            taxid = string.Empty;
            buyer = string.Empty;
            seller = string.Empty;
            address_seller_one = string.Empty;
            address_seller_two = string.Empty;
            path = string.Empty;
            smtp_server = string.Empty;
            email_pass = string.Empty;
            email_user = string.Empty;
            require_autenticate = false;
            port = 0;
            expiration_days_nom = 0;
            /* newtable */
            Decimal_Precision_Calculate = 0;
            Decimal_Precision_Documents = 0;
            interface_newtable_path = string.Empty;
            interface_newtable_user = string.Empty;
            interface_newtable_pass = string.Empty;
            interface_newtable_port = string.Empty;
            interface_newtable_home = string.Empty;
            /* pedimentos */
            interface_pedimento_path = string.Empty;
            interface_pedimento_user = string.Empty;
            interface_pedimento_pass = string.Empty;
            interface_pedimento_port = string.Empty;
            interface_pedimento_home = string.Empty;
            /* Facturas */
            interface_invoice_path = string.Empty;
            interface_invoice_user = string.Empty;
            interface_invoice_pass = string.Empty;
            interface_invoice_port = string.Empty;
            interface_invoice_home = string.Empty;
            /* Shippers */
            interface_shiper_path = string.Empty;
            interface_shiper_user = string.Empty;
            interface_shiper_pass = string.Empty;
            interface_shiper_port = string.Empty;
            interface_shiper_home = string.Empty;
            /* invoice final */
            invoice_final_prefix = string.Empty;
            invoice_final_port_lading = string.Empty;
            invoice_final_country = string.Empty;
            /* invoice virtual */
            invoice_virtual_prefix = string.Empty;
            invoice_virtual_port_lading = string.Empty;
            invoice_virtual_country = string.Empty;
            invoice_final_manifest = string.Empty;
            invoice_virtual_manifest = string.Empty;
            /* ance */
            ance_nom = string.Empty;
            ance_address = string.Empty;
            ance_appointment = string.Empty;
            ance_prefix = string.Empty;

            // Created once and reused; every database method clears and refills this same
            // instance.
            _ParametersSP = new SortedDictionary<string, object>();
            clase = TareasComunes.getClassName(this);
            // Must come after the field initialisation above, because any database call made
            // before it would find no connection.
            MiConexion = _MiConexion;
        }

        /// <summary>
        /// Sends the whole property set as parameters and executes the command without reading a
        /// result. The bodies of registrar, savePrefixVirtual, update_final_sequence and
        /// update_virtual_sequence are identical, so apart from the property values, the only thing
        /// that can differ between these calls is the metodo value returned by getClassMetod.
        /// </summary>
        public void registrar()
        {
            metodo = TareasComunes.getClassMetod(clase);
            // Parameters are rebuilt only after metodo is set and before definirComando, so the
            // command always sees the property values as they stand at this moment.
            parametrosMySQL();
            MiConexion.definirComando(clase, metodo, _ParametersSP);
            MiConexion.ejecutarComando();
        }

        /// <summary>
        /// Same sequence as registrar: it sends every property, not only the invoice_virtual_prefix
        /// value, so all other properties must hold the values that should be written.
        /// </summary>
        public void savePrefixVirtual()
        {
            metodo = TareasComunes.getClassMetod(clase);
            parametrosMySQL();
            MiConexion.definirComando(clase, metodo, _ParametersSP);
            MiConexion.ejecutarComando();
        }

        /// <summary>
        /// Executes with the full parameter set, including the current invoice_final_sequence; the
        /// value is not incremented here, so the caller sets it before the call.
        /// </summary>
        public void update_final_sequence()
        {
            metodo = TareasComunes.getClassMetod(clase);
            parametrosMySQL();
            MiConexion.definirComando(clase, metodo, _ParametersSP);
            MiConexion.ejecutarComando();
        }

        /// <summary>
        /// Executes with the full parameter set, including the current invoice_virtual_sequence,
        /// which the caller sets beforehand.
        /// </summary>
        public void update_virtual_sequence()
        {
            metodo = TareasComunes.getClassMetod(clase);
            parametrosMySQL();
            MiConexion.definirComando(clase, metodo, _ParametersSP);
            MiConexion.ejecutarComando();
        }

        /// <summary>
        /// Reads a table through llenarTabla and copies only row 0 into the properties. Every
        /// current property value is still sent as a parameter first, so values such as
        /// id_parameter that are set before the call reach the command.
        /// </summary>
        public void consultar()
        {
            metodo = TareasComunes.getClassMetod(clase);
            parametrosMySQL();
            MiConexion.definirComando(clase, metodo, _ParametersSP);
            DataTable datos = MiConexion.llenarTabla();
            // With a null table or zero rows, every property keeps the value it had before the
            // call, including the constructor defaults.
            if (datos != null && datos.Rows.Count > 0)
            {
                // Each conversion goes through ToString, so a DBNull column becomes an empty
                // string. Only require_autenticate below handles that case; the Convert calls
                // elsewhere throw FormatException on empty text.
                id_parameter = Convert.ToInt64(datos.Rows[0]["id_parameter"].ToString());
                taxid = datos.Rows[0]["taxid"].ToString();
                buyer = datos.Rows[0]["buyer"].ToString();
                seller = datos.Rows[0]["seller"].ToString();
                address_seller_one = datos.Rows[0]["address_seller_one"].ToString();
                address_seller_two = datos.Rows[0]["address_seller_two"].ToString();
                path = datos.Rows[0]["path"].ToString();
                smtp_server = datos.Rows[0]["smtp_server"].ToString();
                port = Convert.ToInt16(datos.Rows[0]["port"].ToString());
                email_user = datos.Rows[0]["email_user"].ToString();
                email_pass = datos.Rows[0]["email_pass"].ToString();
                // For example, "True" gives true and an empty string gives false; any other text
                // is passed to Convert.ToBoolean, which throws FormatException unless it is "True"
                // or "False" in any casing.
                require_autenticate = datos.Rows[0]["require_autenticate"].ToString() != "" ? Convert.ToBoolean(datos.Rows[0]["require_autenticate"].ToString()): false;
                expiration_days_nom = Convert.ToInt16(datos.Rows[0]["expiration_days_nom"].ToString());
                // Convert.ToBoolean accepts only "True" or "False", ignoring case, so column text
                // such as "1" throws FormatException here and in the three interface flags below.
                interface_newtable = Convert.ToBoolean(datos.Rows[0]["interface_newtable"].ToString());
                interface_newtable_path = datos.Rows[0]["interface_newtable_path"].ToString();
                interface_newtable_user = datos.Rows[0]["interface_newtable_user"].ToString();
                interface_newtable_pass = datos.Rows[0]["interface_newtable_pass"].ToString();
                interface_newtable_port = datos.Rows[0]["interface_newtable_port"].ToString();
                interface_newtable_home = datos.Rows[0]["interface_newtable_home"].ToString();
                interface_pedimento = Convert.ToBoolean(datos.Rows[0]["interface_pedimento"].ToString());
                interface_pedimento_path = datos.Rows[0]["interface_pedimento_path"].ToString();
                interface_pedimento_user = datos.Rows[0]["interface_pedimento_user"].ToString();
                interface_pedimento_pass = datos.Rows[0]["interface_pedimento_pass"].ToString();
                interface_pedimento_port = datos.Rows[0]["interface_pedimento_port"].ToString();
                interface_pedimento_home = datos.Rows[0]["interface_pedimento_home"].ToString();
                interface_invoice = Convert.ToBoolean(datos.Rows[0]["interface_invoice"].ToString());
                interface_invoice_path = datos.Rows[0]["interface_invoice_path"].ToString();
                interface_invoice_user = datos.Rows[0]["interface_invoice_user"].ToString();
                interface_invoice_pass = datos.Rows[0]["interface_invoice_pass"].ToString();
                interface_invoice_port = datos.Rows[0]["interface_invoice_port"].ToString();
                interface_invoice_home = datos.Rows[0]["interface_invoice_home"].ToString();
                interface_shiper = Convert.ToBoolean(datos.Rows[0]["interface_shiper"].ToString());
                interface_shiper_path = datos.Rows[0]["interface_shiper_path"].ToString();
                interface_shiper_user = datos.Rows[0]["interface_shiper_user"].ToString();
                interface_shiper_pass = datos.Rows[0]["interface_shiper_pass"].ToString();
                interface_shiper_port = datos.Rows[0]["interface_shiper_port"].ToString();
                interface_shiper_home = datos.Rows[0]["interface_shiper_home"].ToString();
                /* Invoice final */
                invoice_final_prefix = datos.Rows[0]["invoice_final_prefix"].ToString();
                // The sequence is parsed as a long, the place and seller values as int, and the
                // text fields are copied as they are.
                invoice_final_sequence = Convert.ToInt64(datos.Rows[0]["invoice_final_sequence"].ToString());
                invoice_final_seller = Convert.ToInt32(datos.Rows[0]["invoice_final_seller"].ToString());
                invoice_final_place = Convert.ToInt32(datos.Rows[0]["invoice_final_place"].ToString());
                invoice_final_incoterm = Convert.ToInt32(datos.Rows[0]["invoice_final_incoterm"].ToString());
                invoice_final_port_lading = datos.Rows[0]["invoice_final_port_lading"].ToString();
                invoice_final_country = datos.Rows[0]["invoice_final_country"].ToString();
                invoice_final_manifest = datos.Rows[0]["invoice_final_manifest"].ToString();
                /* Invoice virtual */
                invoice_virtual_prefix = datos.Rows[0]["invoice_virtual_prefix"].ToString();
                invoice_virtual_sequence = Convert.ToInt64(datos.Rows[0]["invoice_virtual_sequence"].ToString());
                invoice_virtual_seller = Convert.ToInt32(datos.Rows[0]["invoice_virtual_seller"].ToString());
                invoice_virtual_place = Convert.ToInt32(datos.Rows[0]["invoice_virtual_place"].ToString());
                invoice_virtual_incoterm = Convert.ToInt32(datos.Rows[0]["invoice_virtual_incoterm"].ToString());
                invoice_virtual_port_lading = datos.Rows[0]["invoice_virtual_port_lading"].ToString();
                invoice_virtual_country = datos.Rows[0]["invoice_virtual_country"].ToString();
                invoice_virtual_manifest = datos.Rows[0]["invoice_virtual_manifest"].ToString();
                /* ANCE */
                ance_nom = datos.Rows[0]["ance_nom"].ToString();
                ance_address = datos.Rows[0]["ance_address"].ToString();
                ance_appointment = datos.Rows[0]["ance_appointment"].ToString();
                ance_prefix = datos.Rows[0]["ance_prefix"].ToString();
                // Convert.ToDecimal(string) parses using the current culture's number format.
                add_value = Convert.ToDecimal(datos.Rows[0]["add_value"].ToString());
                markup = Convert.ToDecimal(datos.Rows[0]["markup"].ToString());
                Decimal_Precision_Calculate = Convert.ToDecimal(datos.Rows[0]["Decimal_Precision_Calculate"].ToString());
                Decimal_Precision_Documents = Convert.ToDecimal(datos.Rows[0]["Decimal_Precision_Documents"].ToString());
            }
        }

        /// <summary>
        /// Always reloads the record before splitting, so the result reflects the database row
        /// rather than unsaved edits; if no row comes back, the current invoice_virtual_manifest
        /// value is split instead.
        /// </summary>
        public List<string> virtual_org_code()
        {
            var tempList = new List<string>();
            consultar();
            // String.Split keeps empty entries. For example, "A;B" gives "A" and "B", "A;B;" gives
            // "A", "B" and "", and an empty manifest gives a single empty string.
            string[] temp = invoice_virtual_manifest.Split(';');
            for (int h = 0; h < temp.Length; h++)
                tempList.Add(temp[h]);
            return tempList;
        }

        private void parametrosMySQL()
        {
            // Without this Clear, the second command on the same instance would throw when
            // re-adding the first key.
            _ParametersSP.Clear();
            /* parameters */
            _ParametersSP.Add("@p_id_parameter", id_parameter); 
            _ParametersSP.Add("@p_taxid", taxid); 
            _ParametersSP.Add("@p_buyer", buyer); 
            _ParametersSP.Add("@p_seller", seller); 
            _ParametersSP.Add("@p_address_seller_one", address_seller_one); 
            _ParametersSP.Add("@p_address_seller_two", address_seller_two); 
            _ParametersSP.Add("@p_path", path); 
            _ParametersSP.Add("@p_smtp_server", smtp_server);
            _ParametersSP.Add("@p_port", port);
            _ParametersSP.Add("@p_email_user", email_user);
            _ParametersSP.Add("@p_email_pass", email_pass);
            _ParametersSP.Add("@p_require_autenticate", require_autenticate);
            _ParametersSP.Add("@p_expiration_days_nom", expiration_days_nom);
            /* newtable */
            _ParametersSP.Add("@p_interface_newtable", interface_newtable);
            _ParametersSP.Add("@p_interface_newtable_path", interface_newtable_path);
            _ParametersSP.Add("@p_interface_newtable_user", interface_newtable_user);
            _ParametersSP.Add("@p_interface_newtable_pass", interface_newtable_pass);
            _ParametersSP.Add("@p_interface_newtable_port", interface_newtable_port);
            _ParametersSP.Add("@p_interface_newtable_home", interface_newtable_home);
            /* pedimento */
            _ParametersSP.Add("@p_interface_pedimento", interface_pedimento); 
            _ParametersSP.Add("@p_interface_pedimento_path", interface_pedimento_path); 
            _ParametersSP.Add("@p_interface_pedimento_user", interface_pedimento_user); 
            _ParametersSP.Add("@p_interface_pedimento_pass", interface_pedimento_pass); 
            _ParametersSP.Add("@p_interface_pedimento_port", interface_pedimento_port); 
            _ParametersSP.Add("@p_interface_pedimento_home", interface_pedimento_home); 
            /* facturas */
            _ParametersSP.Add("@p_interface_invoice", interface_invoice); 
            _ParametersSP.Add("@p_interface_invoice_path", interface_invoice_path);
            _ParametersSP.Add("@p_interface_invoice_user", interface_invoice_user); 
            _ParametersSP.Add("@p_interface_invoice_pass", interface_invoice_pass); 
            _ParametersSP.Add("@p_interface_invoice_port", interface_invoice_port); 
            _ParametersSP.Add("@p_interface_invoice_home", interface_invoice_home); 
            /* shipper */
            _ParametersSP.Add("@p_interface_shiper", interface_shiper);  
            _ParametersSP.Add("@p_interface_shiper_path", interface_shiper_path);  
            _ParametersSP.Add("@p_interface_shiper_user", interface_shiper_user);  
            _ParametersSP.Add("@p_interface_shiper_pass", interface_shiper_pass);  
            _ParametersSP.Add("@p_interface_shiper_port", interface_shiper_port);  
            _ParametersSP.Add("@p_interface_shiper_home", interface_shiper_home);
            /* Invoice final */
            _ParametersSP.Add("@p_invoice_final_prefix", invoice_final_prefix);
            _ParametersSP.Add("@p_invoice_final_sequence", invoice_final_sequence);
            _ParametersSP.Add("@p_invoice_final_seller", invoice_final_seller);
            _ParametersSP.Add("@p_invoice_final_place", invoice_final_place);
            _ParametersSP.Add("@p_invoice_final_incoterm", invoice_final_incoterm);
            _ParametersSP.Add("@p_invoice_final_port_lading", invoice_final_port_lading);
            _ParametersSP.Add("@p_invoice_final_country", invoice_final_country);
            _ParametersSP.Add("@p_invoice_final_manifest", invoice_final_manifest);
            /* Invoice virtual */
            _ParametersSP.Add("@p_invoice_virtual_prefix", invoice_virtual_prefix);
            _ParametersSP.Add("@p_invoice_virtual_sequence", invoice_virtual_sequence);
            _ParametersSP.Add("@p_invoice_virtual_seller", invoice_virtual_seller);
            _ParametersSP.Add("@p_invoice_virtual_place", invoice_virtual_place);
            _ParametersSP.Add("@p_invoice_virtual_incoterm", invoice_virtual_incoterm);
            _ParametersSP.Add("@p_invoice_virtual_port_lading", invoice_virtual_port_lading);
            _ParametersSP.Add("@p_invoice_virtual_country", invoice_virtual_country);
            _ParametersSP.Add("@p_invoice_virtual_manifest", invoice_virtual_manifest);
            /* ANCE */
            _ParametersSP.Add("@p_ance_nom", ance_nom);
            _ParametersSP.Add("@p_ance_prefix", ance_prefix);
            _ParametersSP.Add("@p_ance_address", ance_address);
            _ParametersSP.Add("@p_ance_appointment", ance_appointment);
            /* clear numbers */
            _ParametersSP.Add("@p_add_value", add_value);
            _ParametersSP.Add("@p_markup", markup);
            _ParametersSP.Add("@p_decimal_precision_calculate", Decimal_Precision_Calculate);
            _ParametersSP.Add("@p_decimal_precision_documents", Decimal_Precision_Documents);
        }
    }
}
