/*
 * Holds a ship-to record and its list of addresses, and reads and writes them through a shared
 * ConnectDB. Every public method follows the same sequence. It takes a method name from
 * TareasComunes.getClassMetod(myClass), rebuilds the parameter dictionary from the current
 * property values with parametrosMySQL, and passes both to definirComando. registrar and eliminar
 * then execute the command, and Consultar fills a DataTable. Consultar copies the first returned
 * row back into the properties and loads the addresses through TblShipToAddress. Each constructor
 * must call defaultValue, because that is what sets myClass and turns the text fields from null
 * into empty strings.
 */
using System;
using System.Data;
using lanriDor;
using ABLM.Trakker.Config;
using System.ComponentModel;

namespace dataTierTrakker
{
    public class ShipTo : getConnectionParameter
    {
        private long _id_shipto;
        private string _shipto_name;
        private string _address_one;
        private string _address_two;
        private string _addresss_three;
        private string _city;
        private string _state;
        private string _zip;
        /// <summary>
        /// Each constructor creates this list empty, with edit, add and remove allowed. When
        /// Consultar finds a row, it replaces the list with the one returned by
        /// TblShipToAddress.getList.
        /// </summary>
        public BindingList<TblShipToAddress> address { get; set; }
        #region Accesadores
        public long id_shipto
        {
            set
            {
                if (_id_shipto == value)
                    return;
                _id_shipto = value;
            }
            get
            {
                return _id_shipto;
            }
        }
        public string shipto_name
        {
            set
            {
                if (_shipto_name == value)
                    return;
                _shipto_name = value;
            }
            get
            {
                return _shipto_name;
            }
        }
        public string address_one
        {
            set
            {
                if (_address_one == value)
                    return;
                _address_one = value;
            }
            get
            {
                return _address_one;
            }
        }
        public string address_two
        {
            set
            {
                if (_address_two == value)
                    return;
                _address_two = value;
            }
            get
            {
                return _address_two;
            }
        }
        public string addresss_three
        {
            set
            {
                if (_addresss_three == value)
                    return;
                _addresss_three = value;
            }
            get
            {
                return _addresss_three;
            }
        }
        public string city
        {
            set
            {
                if (_city == value)
                    return;
                _city = value;
            }
            get
            {
                return _city;
            }
        }
        public string state
        {
            set
            {
                if (_state == value)
                    return;
                _state = value;
            }
            get
            {
                return _state;
            }
        }
        public string zip
        {
            set
            {
                if (_zip == value)
                    return;
                _zip = value;
            }
            get
            {
                return _zip;
            }
        }

        #endregion

        #region Constructor de la clase
        //-----------------------MIGRACION A MYSQL -----------------------------//
        public ShipTo(long ID, ConnectDB _myConn)
        {
            // The id is assigned before defaultValue, which leaves id_shipto untouched, so the
            // given id reaches the parameters.
            this.id_shipto = ID;
            this.address = new()
            {
                AllowEdit = true,
                AllowNew = true,
                AllowRemove = true
            };
            this.myConn = _myConn;
            defaultValue();
        }

        /// <summary>
        /// Leaves id_shipto at 0 until registrar or Consultar sets it.
        /// </summary>
        public ShipTo(ConnectDB _myConn)
        {
            this.address = new()
            {
                AllowEdit = true,
                AllowNew = true,
                AllowRemove = true
            };
            this.myConn = _myConn;
            defaultValue();
        }
        #endregion

        #region MetodosPublicos
        /// <summary>
        /// After the insert runs, the id comes from lastInsertID and is written to the backing
        /// field, so later calls on this instance address the same record.
        /// </summary>
        public void registrar()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosMySQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            myConn.ejecutarComando();
            this._id_shipto = myConn.lastInsertID();
        }

        public void eliminar()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosMySQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            myConn.ejecutarComando();
        }

        /// <summary>
        /// Returns the full table but copies only the first row into this instance. With no rows,
        /// the properties and the address list stay as they were.
        /// </summary>
        public DataTable Consultar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable MyDataTable = myConn.llenarTabla();

            //Si trajo al menos un registro, significa que el cliente existe en el sistema
            if (MyDataTable.Rows.Count > 0)
            {
                // Each column goes through ToString, so a DBNull text column becomes an empty
                // string, while a DBNull id makes Convert.ToInt64 throw FormatException.
                id_shipto = Convert.ToInt64(MyDataTable.Rows[0]["id_shipto"].ToString());
                shipto_name = MyDataTable.Rows[0]["shipto_name"].ToString();
                address_one = MyDataTable.Rows[0]["address_one"].ToString();
                address_two = MyDataTable.Rows[0]["address_two"].ToString();
                addresss_three = MyDataTable.Rows[0]["addresss_three"].ToString();
                city = MyDataTable.Rows[0]["city"].ToString();
                state = MyDataTable.Rows[0]["state"].ToString();
                zip = MyDataTable.Rows[0]["zip"].ToString();
                // The helper gets the id just read, so getList loads the addresses for this
                // ship-to. The using block disposes the helper once the list has been returned.
                TblShipToAddress shiptoFiscal = new()
                {
                    shipto_id = id_shipto
                };
                using (shiptoFiscal)
                    address = shiptoFiscal.getList();
            }
            return MyDataTable;
        }
        #endregion

        //--------------------------------------------------------------------------------
        // PARAMETROS MYSQL
        //--------------------------------------------------------------------------------
        private void parametrosMySQL()
        {
            // Cleared first because the dictionary is reused, and Add throws ArgumentException on
            // a key that is already present.
            myParameterSP.Clear();
            myParameterSP.Add("@p_id_shipto", id_shipto);
            myParameterSP.Add("@p_shipto_name", shipto_name);
            myParameterSP.Add("@p_address_one", address_one);
            myParameterSP.Add("@p_address_two", address_two);
            myParameterSP.Add("@p_addresss_three", addresss_three);
            myParameterSP.Add("@p_city", city);
            myParameterSP.Add("@p_state", state);
            myParameterSP.Add("@p_zip", zip);
            // @p_last_field is always sent as 0, whatever the state of the object.
            myParameterSP.Add("@p_last_field",0);
        }
        private void defaultValue()
        {
            // myClass is set here, which is why every constructor must call this method before any
            // command is built.
            myClass = TareasComunes.getClassName(this);
            this.shipto_name = string.Empty;
            this.address_one = string.Empty;
            this.address_two = string.Empty ;
            this.addresss_three = string.Empty;
            this.city = string.Empty;
            this.state = string.Empty;
            this.zip = string.Empty;
        }
    }
}
