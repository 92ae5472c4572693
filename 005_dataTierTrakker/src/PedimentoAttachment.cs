/*
 * Holds one pedimento attachment and moves it to and from the database through the connection
 * inherited from getConnectionParameter. registrar, consultar and getList follow the same steps:
 * get a method name from TareasComunes.getClassMetod for the class name in myClass, rebuild the
 * parameter set from the current property values, pass both to myConn.definirComando, then execute
 * it or fill a DataTable. myClass is set only inside default_value, so every constructor calls it
 * before any command can run.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.ComponentModel;
using lanriDor;
using ABLM.Trakker.Config;

namespace dataTierTrakker
{
    public class PedimentoAttachment : getConnectionParameter
    {
        public long id { get; set; }
        public string origin { get; set; }
        public long origin_id { get; set; }
        public byte[] docto { get; set; }
        public long created_by { get; set; }
        public DateTime created_date { get; set; }
        public long modify_by { get; set; }
        public DateTime? modify_date { get; set; }
        public string obs { get; set; }
        public string content_type { get; set; }
        public string name { get; set; }
        public Int16 image_icon { get; set; }

        public PedimentoAttachment(int ID, ConnectDB _myConn)
        {
            default_value();
            myConn = _myConn;
        }

        public PedimentoAttachment(ConnectDB _myConn)
        {
            myConn = _myConn;
            default_value();
        }

        /// <summary>
        /// Builds a row object with defaults but no connection; getList uses it, and myConn would
        /// have to be set before any data method is called on it.
        /// </summary>
        public PedimentoAttachment(Boolean offline)
        {
            default_value();
        }

        /// <summary>
        /// Sends every property as a parameter, including the docto bytes, and reads nothing back.
        /// </summary>
        public void registrar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        /// <summary>
        /// Copies the first returned row into the properties. The row is chosen by parameters built
        /// from the current values, so set the key fields first. The document bytes do not come
        /// from this table but from a second call, obtenerDoctos, keyed by id.
        /// </summary>
        public DataTable consultar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable dt = myConn.llenarTabla();
            if (dt.Rows.Count > 0)
            {
                id = Convert.ToInt64(dt.Rows[0]["id"].ToString());
                origin = dt.Rows[0]["origin"].ToString();
                origin_id = Convert.ToInt64(dt.Rows[0]["origin_id"].ToString());
                docto = myConn.obtenerDoctos("tblPedimentoAttachment", "docto", (int)id, "id");
                created_by = Convert.ToInt64(dt.Rows[0]["created_by"].ToString());
                created_date = Convert.ToDateTime(dt.Rows[0]["created_date"].ToString());
                modify_by = Convert.ToInt64(dt.Rows[0]["modify_by"].ToString());
                // An empty cell, which is what ToString gives for DBNull, leaves modify_date null
                // instead of reaching Convert.ToDateTime.
                modify_date = dt.Rows[0]["modify_date"].ToString() != "" ? (DateTime?)Convert.ToDateTime(dt.Rows[0]["modify_date"].ToString()) : null;
                obs = dt.Rows[0]["obs"].ToString();
                content_type = dt.Rows[0]["content_type"].ToString();
                name = dt.Rows[0]["name"].ToString();
            }
            else
            {
                // With no row, the key, document, user and text fields are reset, while origin,
                // origin_id and created_date keep whatever they held.
                id = 0;
                docto = null;
                created_by = 0;
                modify_by = 0;
                modify_date = null;
                obs = string.Empty;
                content_type = string.Empty;
                name = string.Empty;
            }

            return dt;
        }

        /// <summary>
        /// Clears first because Add rejects a key that is already present, and this runs once per
        /// command. A null modify_date is passed as null.
        /// </summary>
        private void parametrosMySQL()
        {

            myParameterSP.Clear();
            myParameterSP.Add("@p_id", id);
            myParameterSP.Add("@p_origin", origin);
            myParameterSP.Add("@p_origin_id", origin_id);
            myParameterSP.Add("@p_docto", docto);
            myParameterSP.Add("@p_created_by", created_by);
            myParameterSP.Add("@p_created_date", created_date);
            myParameterSP.Add("@p_modify_by", modify_by);
            myParameterSP.Add("@p_modify_date", modify_date);
            myParameterSP.Add("@p_obs", obs);
            myParameterSP.Add("@p_content_type", content_type);
            myParameterSP.Add("@p_name", name);

        }
        /// <summary>
        /// Gives a new object non-null strings, placeholder dates and a one-byte document, so
        /// parametrosMySQL does not send nulls for these fields unless a caller sets them.
        /// </summary>
        private void default_value()
        {
            origin = String.Empty;
            created_date = Convert.ToDateTime("1753-01-01");
            modify_date = Convert.ToDateTime("1753-01-01");
            obs = String.Empty;
            content_type = String.Empty;
            name = String.Empty;
            docto = GetBytes();

            myClass = TareasComunes.getClassName(this);
        }
        private static Byte[] GetBytes()
        {
            Byte dummyData = 0xCF;
            return new Byte[] { dummyData };
        }
        /// <summary>
        /// Builds one object per returned row but fills only id, image_icon, content_type and name.
        /// The rest keep default_value's placeholders, so docto holds the one-byte filler, not the
        /// stored document. An empty result gives an empty list.
        /// </summary>
        public BindingList<PedimentoAttachment> getList()
        {
            BindingList<PedimentoAttachment> myPedimentoAttachment = new BindingList<PedimentoAttachment>();

            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            DataTable dt = myConn.llenarTabla();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    PedimentoAttachment PedimentoAttachment = new PedimentoAttachment(true);
                    PedimentoAttachment.id = Convert.ToInt64(dt.Rows[i]["id"].ToString());
                    PedimentoAttachment.image_icon = Convert.ToInt16(dt.Rows[i]["image_icon"].ToString());
                    PedimentoAttachment.content_type = dt.Rows[i]["content_type"].ToString();
                    PedimentoAttachment.name = dt.Rows[i]["name"].ToString();
                    myPedimentoAttachment.Add(PedimentoAttachment);
                }
            }
            dt.Dispose();

            return myPedimentoAttachment;

        }

    }
}
