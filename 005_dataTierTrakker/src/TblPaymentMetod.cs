/*
 * Holds a payment-method record with an id, key and description, and runs save, delete, list and
 * lookup commands through a ConnectDB. Every data method takes a method name from
 * TareasComunes.getClassMetod(myClass), refills the three parameters with parametrosSQL, and then
 * calls definirComando before executing or filling a DataTable. showResult copies the first row
 * into this instance. getList maps every row to a new instance made with the internal-use
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using lanriDor;
using ABLM.Trakker.Config;

namespace dataTierTrakker
{
    public class TblPaymentMetod : getConnectionParameter
    {
        public long id { get; set; }
        public string key { get; set; }
        public string description { get; set; }

        #region Constructor de la clase
        //-----------------------MIGRACION A MYSQL -----------------------------//

        public TblPaymentMetod()
        {
            // Creates its own ConnectDB rather than receiving one. Every constructor also makes a
            // new parameter dictionary.
            myConn = new();
            myClass = TareasComunes.getClassName(this);
            defaultValue();
            myParameterSP = new SortedDictionary<string, object>();
        }
        public TblPaymentMetod(ConnectDB _MiConexion)
        {
            myClass = TareasComunes.getClassName(this);
            myParameterSP = new SortedDictionary<string, object>();
            defaultValue();
            myConn = _MiConexion;
        }
        public TblPaymentMetod(ConnectDB _MiConexion, long myID)
        {
            // The id is set before defaultValue, which leaves it alone.
            id = myID;
            myClass = TareasComunes.getClassName(this);
            myParameterSP = new SortedDictionary<string, Object>();
            defaultValue();
            myConn = _MiConexion;
        }
        /// <summary>
        /// getList uses this constructor for its row objects. It prepares the parameter dictionary
        /// and the defaults, but assigns no connection here.
        /// </summary>
        public TblPaymentMetod(Boolean internalUse)
        {
            myParameterSP = new SortedDictionary<string, object>();
            myClass = TareasComunes.getClassName(this);
            defaultValue();
        }
        #endregion

        //--------------------------------------------------------------------------------
        // PARAMETROS SQL
        //--------------------------------------------------------------------------------
        private void parametrosSQL()
        {
            // Cleared first because the dictionary is reused, and Add throws on a duplicate key.
            myParameterSP.Clear();
            myParameterSP.Add("@p_id", id);
            myParameterSP.Add("@p_key", key);
            myParameterSP.Add("@p_description", description);
        }

        public void saveData()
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

        public void delete()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            parametrosSQL();
            myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            myConn.ejecutarComando();
        }

        public void defaultValue()
        {
            // Resets only the text fields; id keeps its value.
            key = string.Empty;
            description = string.Empty;
        }

        /// <summary>
        /// Copies only the first row into this instance and returns the whole table. With no rows
        /// the properties stay as they were. A DBNull id makes Convert.ToInt64 throw
        /// FormatException.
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
                description = MyDataTable.Rows[0]["description"].ToString();
            }
            return MyDataTable;
        }

        //--------------------------------------------------------------------------------
        // Metodo Observable, similar al DataTable
        //--------------------------------------------------------------------------------
        public BindingList<TblPaymentMetod> getList()
        {
            // An empty result yields an empty list. Each row becomes a separate object, so edits
            // to the list do not touch this instance.
            BindingList<TblPaymentMetod> MyList = new();
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosSQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable MyDataTable = myConn.llenarTabla();

            if (MyDataTable.Rows.Count > 0)
            {
                for (int i = 0; i < MyDataTable.Rows.Count; i++)
                {
                    TblPaymentMetod MiEntidad = new(true);
                    MiEntidad.id = Convert.ToInt64(MyDataTable.Rows[i]["id"].ToString());
                    MiEntidad.key = MyDataTable.Rows[i]["key"].ToString();
                    MiEntidad.description = MyDataTable.Rows[i]["description"].ToString();
                    MyList.Add(MiEntidad);
                }
            }
            // The table is disposed once its rows have been copied into the list.
            MyDataTable.Dispose();
            return MyList;
        }
    }
}
