/*
 * Holds one contribution record (key, name, abbreviation, level, default value, default payment
 * type and settlement-box flag) and runs save, delete, list and lookup commands for it through a
 * ConnectDB. Each data method takes a method name from TareasComunes.getClassMetod(myClass), fills
 * the eight parameters from the properties with parametrosSQL, and calls definirComando before
 * executing or filling a DataTable. showResult copies the first returned row into this instance.
 * getList instead turns every row into a new instance built with the internal-use constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using lanriDor;
using ABLM.Trakker.Config;

namespace dataTierTrakker
{
    public class TblContribution : getConnectionParameter
    {
        public long id { get; set; }
        public string key { get; set; }
        public string contribution { get; set; }
        public string abreviacion { get; set; }
        public string level { get; set; }
        public decimal default_value { get; set; }
        public long default_payment_type { get; set; }
        public bool show_in_settlement_box { get; set; }

        #region Constructor de la clase
        //-----------------------MIGRACION A MYSQL -----------------------------//
        public TblContribution()
        {
            // Creates its own ConnectDB instead of taking one as an argument.
            myClass = TareasComunes.getClassName(this);
            myConn = new();
            defaultValue();
        }
        public TblContribution(ConnectDB _MiConexion)
        {
            myClass = TareasComunes.getClassName(this);
            // Creates a new parameter dictionary before defaultValue runs. The id constructor
            // below does the same.
            myParameterSP = new SortedDictionary<string, object>();
            defaultValue();
            myConn = _MiConexion;
        }
        public TblContribution(ConnectDB _MiConexion, long myID)
        {
            // The id is set before defaultValue, which does not reset it.
            this.id = myID;
            this.myClass = TareasComunes.getClassName(this);
            this.myParameterSP = new SortedDictionary<string, Object>();
            this.defaultValue();
            this.myConn = _MiConexion;
        }
        /// <summary>
        /// getList uses this constructor for its row objects. It sets myClass and the text
        /// defaults, but assigns no connection here.
        /// </summary>
        public TblContribution(Boolean internalUse)
        {
            this.myClass = TareasComunes.getClassName(this);
            this.defaultValue();
        }
        #endregion

        //--------------------------------------------------------------------------------
        // PARAMETROS SQL
        //--------------------------------------------------------------------------------
        private void parametrosSQL()
        {
            // Cleared first because the dictionary is reused between calls, and Add throws on a
            // key that is already present.
            myParameterSP.Clear();
            myParameterSP.Add("@p_id", id);
            myParameterSP.Add("@p_key",key);
            myParameterSP.Add("@p_contribution",contribution);
            myParameterSP.Add("@p_abreviacion",abreviacion);
            myParameterSP.Add("@p_level", level);
            myParameterSP.Add("@p_default_value",default_value);
            myParameterSP.Add("@p_default_payment_type",default_payment_type);
            myParameterSP.Add("@p_show_in_settlement_box",show_in_settlement_box);
        }

        public void saveData()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosSQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            myConn.ejecutarComando();
        }

        public void delete()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosSQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            myConn.ejecutarComando();
        }

        public DataTable listarDX()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosSQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);

            return myConn.llenarTabla();
        }

        /// <summary>
        /// Resets only the four text fields to empty strings. id, default_value,
        /// default_payment_type and show_in_settlement_box keep their current values, which are 0
        /// or false on a new instance.
        /// </summary>
        public void defaultValue()
        {
            this.key = "";
            this.contribution = "";
            this.abreviacion = "";
            this.level = "";
        }

        /// <summary>
        /// Returns the full table but copies only the first row into this instance. With no rows
        /// the properties stay unchanged.
        /// </summary>
        public DataTable showResult()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosSQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable MyDataTable = myConn.llenarTabla();

            if (MyDataTable.Rows.Count > 0)
            {
                id = Convert.ToInt64(MyDataTable.Rows[0]["id"].ToString());
                key = MyDataTable.Rows[0]["key"].ToString();
                contribution = MyDataTable.Rows[0]["contribution"].ToString();
                abreviacion = MyDataTable.Rows[0]["abreviacion"].ToString();
                level = MyDataTable.Rows[0]["level"].ToString();
                // Values pass through ToString before conversion, so decimals parse under the
                // current culture and the boolean text must read True or False. A DBNull column
                // becomes an empty string, and these conversions then throw FormatException.
                default_value = Convert.ToDecimal(MyDataTable.Rows[0]["default_value"].ToString());
                default_payment_type = Convert.ToInt64(MyDataTable.Rows[0]["default_payment_type"].ToString());
                show_in_settlement_box = Convert.ToBoolean(MyDataTable.Rows[0]["show_in_settlement_box"].ToString());
            }
            return MyDataTable;
        }

        /// <summary>
        /// Sends the current parameters and returns the table as it comes, like listarDX, without
        /// changing any property.
        /// </summary>
        public DataTable stampPedimento()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosSQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);

            return myConn.llenarTabla();
        }

        //--------------------------------------------------------------------------------
        // Metodo Observable, similar al DataTable
        //--------------------------------------------------------------------------------
        public BindingList<TblContribution> getList()
        {
            // Builds one new object per row, copying the same eight columns as showResult, and
            // adds it to a BindingList. An empty result gives an empty list.
            BindingList<TblContribution> MyList = new();
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosSQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable MyDataTable = myConn.llenarTabla();

            if (MyDataTable.Rows.Count > 0)
            {
                for (int i = 0; i < MyDataTable.Rows.Count; i++)
                {
                    TblContribution MiEntidad = new(true);
                    MiEntidad.id = Convert.ToInt64(MyDataTable.Rows[i]["id"].ToString());
                    MiEntidad.key = MyDataTable.Rows[i]["key"].ToString();
                    MiEntidad.contribution = MyDataTable.Rows[i]["contribution"].ToString();
                    MiEntidad.abreviacion = MyDataTable.Rows[i]["abreviacion"].ToString();
                    MiEntidad.level = MyDataTable.Rows[i]["level"].ToString();
                    MiEntidad.default_value = Convert.ToDecimal(MyDataTable.Rows[i]["default_value"].ToString());
                    MiEntidad.default_payment_type = Convert.ToInt64(MyDataTable.Rows[i]["default_payment_type"].ToString());
                    MiEntidad.show_in_settlement_box = Convert.ToBoolean(MyDataTable.Rows[i]["show_in_settlement_box"].ToString());
                    MyList.Add(MiEntidad);
                }
            }
            // The table is disposed after its rows are copied, since only the list is returned.
            MyDataTable.Dispose();
            return MyList;
        }
    }
}
