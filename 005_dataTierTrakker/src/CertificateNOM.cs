/*
 * CertificateNOM holds one certificate with its dates and active flag, and runs its commands
 * through myConn after rebuilding the parameter set from the properties. Lookups copy the first
 * returned row into the properties, and registrar stores the new id from lastInsertID. The
 * remaining methods return raw tables or test whether any row exists. CertificateNOMCheck extends
 * it with a selection flag and builds a bindable list of certificates by calling consultar with
 * the base class name. The connection is never closed here.
 */
using System;
using System.ComponentModel;
using System.Data;
using lanriDor;

namespace dataTierTrakker
{
    public class CertificateNOM : getConnectionParameter
    {
        #region Propiedades

        public long id { get; set; }

        public string certificate { get; set; }

        public DateTime expiration_date { get; set; }

        public DateTime created_date { get; set; }

        public bool active { get; set; }

        public DateTime release_date { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Assigns no connection, so myConn has to be set some other way before any database call.
        /// </summary>
        public CertificateNOM()
        {
            this.myClass = TareasComunes.getClassName(this);
            this.valorDefault();
        }

        /// <summary>
        /// id is set before valorDefault and survives, because valorDefault leaves id alone.
        /// </summary>
        public CertificateNOM(long ID, ABLM.Trakker.Config.ConnectDB myConnection)
        {
            this.id = ID;
            this.myClass = TareasComunes.getClassName(this);
            this.myConn = myConnection;
            this.valorDefault();
        }

        /// <summary>
        /// valorDefault runs first because it clears certificate; in the other order the passed
        /// value would be lost.
        /// </summary>
        public CertificateNOM(string CERTIFICATE, ABLM.Trakker.Config.ConnectDB myConnection)
        {
            this.myClass = TareasComunes.getClassName(this);
            this.myConn = myConnection;
            this.valorDefault();
            this.certificate = CERTIFICATE;
        }

        public CertificateNOM(ABLM.Trakker.Config.ConnectDB myConnection)
        {
            this.myClass = TareasComunes.getClassName(this);
            this.myConn = myConnection;
            this.valorDefault();
        }

        #endregion

        #region SP_Parameters

        private void parametrosSQL()
        {
            this.myParameterSP.Clear();
            this.myParameterSP.Add("@p_id", this.id);
            this.myParameterSP.Add("@p_certificate", this.certificate);
            this.myParameterSP.Add("@p_expiration_date", this.expiration_date);
            this.myParameterSP.Add("@p_created_date", this.created_date);
            this.myParameterSP.Add("@p_active", this.active);
            this.myParameterSP.Add("@p_release_date", this.release_date);
            this.myParameterSP.Add("@p_last_field", 0);
        }

        #endregion

        #region Methods

        /// <summary>
        /// After the insert, id is replaced by lastInsertID from the same connection, so the object
        /// then refers to the stored row.
        /// </summary>
        public void registrar()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosSQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            this.myConn.ejecutarComando();
            this.id = myConn.lastInsertID();
        }

        public void cambiarEstatus()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosSQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            this.myConn.ejecutarComando();
        }


        public void cancelar()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosSQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            this.myConn.ejecutarComando();
        }

        public DataTable openPedimento()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosSQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            return this.myConn.llenarTabla();
        }


        /// <summary>
        /// Returns true when the command yields at least one row and false for an empty table. The
        /// rows themselves are not copied into the properties.
        /// </summary>
        public Boolean Existe()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);

            this.parametrosSQL();

            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);

            DataTable ayuda = this.myConn.llenarTabla();

            if (ayuda.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gives the three dates a fixed early value rather than DateTime.MinValue, and leaves
        /// active and id as they are.
        /// </summary>
        public void valorDefault()
        {
            this.certificate = string.Empty;
            this.expiration_date = Convert.ToDateTime("1753-01-01");
            this.created_date = Convert.ToDateTime("1753-01-01");
            this.release_date = Convert.ToDateTime("1753-01-01");
        }

        /// <summary>
        /// Copies the first row into all six properties. With zero rows the properties are
        /// unchanged and the empty table is returned.
        /// </summary>
        public DataTable consultar()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);

            this.parametrosSQL();

            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);

            DataTable ayuda = this.myConn.llenarTabla();

            if (ayuda.Rows.Count > 0)
            {
                this.id = Convert.ToInt64(ayuda.Rows[0]["id"].ToString());
                this.certificate = ayuda.Rows[0]["certificate"].ToString();
                this.expiration_date = Convert.ToDateTime(ayuda.Rows[0]["expiration_date"].ToString());
                this.created_date = Convert.ToDateTime(ayuda.Rows[0]["created_date"].ToString());
                this.active = Convert.ToBoolean(ayuda.Rows[0]["active"].ToString());
                this.release_date = Convert.ToDateTime(ayuda.Rows[0]["release_date"].ToString());
            }
            return ayuda;
        }

        /// <summary>
        /// Works like consultar() except that the given class name replaces myClass for both
        /// getClassMetod and definirComando. This lets a subclass reach the command chosen for
        /// another class name.
        /// </summary>
        public DataTable consultar(String _clase)
        {
            this.myMetod = TareasComunes.getClassMetod(_clase);
            this.parametrosSQL();
            this.myConn.definirComando(_clase, this.myMetod, this.myParameterSP);
            DataTable ayuda = this.myConn.llenarTabla();
            if (ayuda.Rows.Count>0)
            {
                    this.id = Convert.ToInt64(ayuda.Rows[0]["id"].ToString());
                    this.certificate = ayuda.Rows[0]["certificate"].ToString();
                    this.expiration_date = Convert.ToDateTime(ayuda.Rows[0]["expiration_date"].ToString());
                    this.created_date = Convert.ToDateTime(ayuda.Rows[0]["created_date"].ToString());
                    this.active = Convert.ToBoolean(ayuda.Rows[0]["active"].ToString());
                    this.release_date = Convert.ToDateTime(ayuda.Rows[0]["release_date"].ToString());
                }
                return ayuda;
            }

        /// <summary>
        /// Returns the table without processing it.
        /// </summary>
        public DataTable soonExpirateNOMS()
        {
            this.myMetod = TareasComunes.getClassMetod(this.myClass);
            this.parametrosSQL();
            this.myConn.definirComando(this.myClass, this.myMetod, this.myParameterSP);
            return this.myConn.llenarTabla();
        }
               
            
        #endregion
    }


    /// <summary>
    /// Adds selection fields to CertificateNOM. It declares no constructor, so it is built through
    /// CertificateNOM's parameterless one, which assigns no connection.
    /// </summary>
    public class CertificateNOMCheck : CertificateNOM
    {

        /// <summary>
        /// Holds the class name passed to consultar; it is set on each getAllNomsforSelect call.
        /// </summary>
        private string clase;
        #region Propiedades
         public bool selected { get; set; }
        /// <summary>
        /// Never filled by getAllNomsforSelect, so it stays 0 in the list items.
        /// </summary>
        public long commodities_noms_id { get; set; }
        #endregion

        /// <summary>
        /// Queries with the name "CertificateNOM" and turns each row into an unselected item
        /// carrying id, certificate, expiration_date and active; created_date and release_date keep
        /// their valorDefault value. consultar also copies the first row into this instance as a
        /// side effect. For two rows the list has two items, both with selected false.
        /// </summary>
        public BindingList<CertificateNOMCheck> getAllNomsforSelect()
        {
            BindingList<CertificateNOMCheck> _lista = new BindingList<CertificateNOMCheck>();
            clase = "CertificateNOM";
            foreach (DataRow row in consultar(clase).Rows)
            {
                CertificateNOMCheck _certowner = new CertificateNOMCheck();
                _certowner.id = Convert.ToInt64(row["id"].ToString());
                _certowner.certificate = row["certificate"].ToString();
                _certowner.expiration_date = Convert.ToDateTime(row["expiration_date"]);
                _certowner.active = Convert.ToBoolean(row["active"]);
                _certowner.selected = false;
                _lista.Add(_certowner);
                _certowner = null;
            }
            return _lista;
        }    
    
       }
}
