/*
 * Maps one contribution line of a pedimento (contribution, payment type and amount) to database
 * commands. Every data method gets a method name from TareasComunes.getClassMetod, refills
 * myParameterSP from the five properties through parametrosSQL, and passes both to myConn. Only
 * the two constructors that take a ConnectDB set myConn and create the parameter dictionary.
 * getList uses the Boolean constructor for its row objects, so those rows carry no connection.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.ComponentModel;
using lanriDor;
using System.Collections.Generic;
using ABLM.Trakker.Config;

namespace dataTierTrakker
{
    public class PedimentoContribution : getConnectionParameter
    {
        public long id { get; set; }
        public long id_pedimento { get; set; }
        public long contribution { get; set; }
        public long payment_type { get; set; }
        public decimal amount { get; set; }

        public PedimentoContribution()
        {
            myClass = TareasComunes.getClassName(this);
            defaultValue();
        }

        public PedimentoContribution(ConnectDB _MiConexion)
        {
            myClass = TareasComunes.getClassName(this);
            myParameterSP = new SortedDictionary<string, object>();
            defaultValue();
            myConn = _MiConexion;
        }

        /// <summary>
        /// id is stored before defaultValue runs. defaultValue is empty, so the id survives.
        /// </summary>
        public PedimentoContribution(ConnectDB _MiConexion, long myID)
        {
            id = myID;
            myClass = TareasComunes.getClassName(this);
            myParameterSP = new SortedDictionary<string, object>();
            defaultValue();
            myConn = _MiConexion;
        }

        public PedimentoContribution(Boolean internalUse)
        {
            myClass = TareasComunes.getClassName(this);
            defaultValue();
        }

        private void parametrosSQL()
        {
            myParameterSP.Clear();
            myParameterSP.Add("@p_id", id);
            myParameterSP.Add("@p_id_pedimento", id_pedimento);
            myParameterSP.Add("@p_contribution", contribution);
            myParameterSP.Add("@p_payment_type", payment_type);
            myParameterSP.Add("@p_amount", amount);
        }
        #region General
        /// <summary>
        /// Same steps as saveData. import_julian_pedimento calls it with only id_pedimento set,
        /// just before it writes that pedimento's contributions.
        /// </summary>
        public void deleteData()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosSQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }


        public void saveData()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosSQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        /// <summary>
        /// Returns the filled table and copies nothing into the properties.
        /// </summary>
        public DataTable listarDX()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosSQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }
        #endregion

        #region helper Functions
        /// <summary>
        /// Has no body. Every constructor calls it, so defaults placed here would apply to all of
        /// them.
        /// </summary>
        public void defaultValue()
        {
        }
        /// <summary>
        /// Copies the first row into the properties and returns the table; with no rows, the
        /// properties keep their values. amount passes through ToString and Convert.ToDecimal, so
        /// it is parsed in the current culture.
        /// </summary>
        public DataTable showResult()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosSQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable dt = myConn.llenarTabla();
            if (dt.Rows.Count > 0)
            {
                id = Convert.ToInt64(dt.Rows[0]["id"].ToString());
                id_pedimento = Convert.ToInt64(dt.Rows[0]["id_pedimento"].ToString());
                contribution = Convert.ToInt64(dt.Rows[0]["contribution"].ToString());
                payment_type = Convert.ToInt64(dt.Rows[0]["payment_type"].ToString());
                amount = Convert.ToDecimal(dt.Rows[0]["amount"].ToString());
                
            }

            return dt;
        }

        /// <summary>
        /// Creates one unconnected object per row with all five fields copied. An empty result
        /// gives an empty list, and the table is disposed before the list is returned.
        /// </summary>
        public BindingList<PedimentoContribution> getList()
        {
            BindingList<PedimentoContribution> detalle = new BindingList<PedimentoContribution>();
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosSQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable dt = myConn.llenarTabla();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    PedimentoContribution myPedimento = new PedimentoContribution(true);
                    myPedimento.id = Convert.ToInt64(dt.Rows[i]["id"].ToString());
                    myPedimento.id_pedimento = Convert.ToInt64(dt.Rows[i]["id_pedimento"].ToString());
                    myPedimento.contribution = Convert.ToInt64(dt.Rows[i]["contribution"].ToString());
                    myPedimento.payment_type = Convert.ToInt64(dt.Rows[i]["payment_type"].ToString());
                    myPedimento.amount = Convert.ToDecimal(dt.Rows[i]["amount"].ToString());
                    detalle.Add(myPedimento);
                }
            }
            dt.Dispose();

            return detalle;

        }
        #endregion



    }
}
