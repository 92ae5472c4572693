/*
 * InventoryAdjust holds an adjustment record. It has Int16 and Int64 ids for the adjust account,
 * cicode, pedimento and invoice, their text forms, a type, quantity, price, transaction date,
 * reason and comment. buscarCicode, buscarPedimentos and FacturasImportacion each return rows from
 * a query built from all fifteen properties. The last two first store their argument into
 * id_cicode or id_pedimento. Values set by one lookup stay on the object and go out with the next,
 * so a chain of cicode, then pedimento, then invoice lookups carries earlier ids forward.
 */
using System;
using System.Data;
using lanriDor;
using ABLM.Trakker.Config;

namespace dataTierTrakker
{
    public class InventoryAdjust : getConnectionParameter
    {
        #region Properties

        private Int16 _id_adjustAccount;

        /// <summary>
        /// Each setter's early return on an equal value still leaves the field holding the assigned
        /// value.
        /// </summary>
        public Int16 id_adjustAccount
        {
            get { return _id_adjustAccount; }
            set 
            {
                if(_id_adjustAccount == value)
                { return; }
                _id_adjustAccount = value; 
            }
        }
        
        /// <summary>
        /// Int64, while id_adjustAccount is Int16 and limited to -32768 to 32767.
        /// </summary>
        private Int64 _id_cicode;

        public Int64 id_cicode
        {
            get { return _id_cicode; }
            set 
            {
                if (_id_cicode == value)
                { return; }
                _id_cicode = value; 
            }
        }
        
        private Int64 _id_pedimento;

        public Int64 id_pedimento
        {
            get { return _id_pedimento; }
            set 
            {
                if (_id_pedimento == value)
                { return; }
                _id_pedimento = value; 
            }
        }
        
        private Int64 _id_invoice;

        public Int64 id_invoice
        {
            get { return _id_invoice; }
            set 
            {
                if (_id_invoice == value)
                { return; }
                _id_invoice = value; 
            }
        }
        /// <summary>
        /// The string backing fields start as String.Empty, so their properties send empty text,
        /// not null, unless a caller assigns null.
        /// </summary>
        string _cicode = String.Empty;

        public string cicode
        {
            get { return _cicode; }
            set 
            {
                if (_cicode == value)
                { return; }
                _cicode = value; 
            }
        }
        string _description = String.Empty;

        public string description
        {
            get { return _description; }
            set 
            {
                if (_description == value)
                { return; }
                _description = value; 
            }
        }
        string _adjust_account = String.Empty;

        public string adjust_account
        {
            get { return _adjust_account; }
            set 
            {
                if (_adjust_account == value)
                { return; }
                _adjust_account = value; 
            }
        }

        /// <summary>
        /// type, quantity, price and trans_date have no initializer, so until set they send 0, 0m
        /// and DateTime.MinValue (0001-01-01).
        /// </summary>
        private Int16 _type;

        public Int16 type
        {
            get { return _type; }
            set 
            {
                if (_type == value)
                { return; }
                _type = value; 
            }
        }
        string _pedimento = String.Empty;

        public string pedimento
        {
            get { return _pedimento; }
            set 
            {
                if (_pedimento == value)
                { return; }
                _pedimento = value; 
            }
        }
        string _invoice = String.Empty;

        public string invoice
        {
            get { return _invoice; }
            set 
            {
                if (_invoice == value)
                { return; }
                _invoice = value; 
            }
        }

        /// <summary>
        /// quantity and price are Decimal, so values such as 2.5 units at 10.75 are stored exactly
        /// rather than as binary floating point.
        /// </summary>
        private Decimal _quantity;

        public Decimal quantity
        {
            get { return _quantity; }
            set 
            {
                if (_quantity == value)
                { return; }
                _quantity = value; 
            }
        }

        private Decimal _price;

        public Decimal price
        {
            get { return _price; }
            set 
            {
                if (_price == value)
                { return; }
                _price = value; 
            }
        }

        private DateTime _trans_date;

        public DateTime trans_date
        {
            get { return _trans_date; }
            set 
            {
                if (_trans_date == value)
                { return; }
                _trans_date = value; 
            }
        }
        string _reason = String.Empty;

        public string reason
        {
            get { return _reason; }
            set 
            {
                if (_reason == value)
                { return; }
                _reason = value; 
            }
        }
        string _comment = String.Empty;

        public string comment
        {
            get { return _comment; }
            set 
            {
                if (_comment == value)
                { return; }
                _comment = value; 
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Only id_adjustAccount comes from the argument. The Int64 ids stay 0 until the lookup
        /// methods or callers set them.
        /// </summary>
        public InventoryAdjust(Int16 ID, ConnectDB _myConn)
        {
            id_adjustAccount = ID;
            myClass = TareasComunes.getClassName(this);
            myConn = _myConn;
        }
        /// <summary>
        /// Leaves id_adjustAccount at 0.
        /// </summary>
        public InventoryAdjust(ConnectDB _myConn)
        {
            myClass = TareasComunes.getClassName(this);
            myConn = _myConn;
        }

        #endregion

        #region Methodos

        /// <summary>
        /// Takes no argument, so cicode, description and any other criteria must be set on the
        /// object first. Whatever earlier lookups stored is sent as well.
        /// </summary>
        public DataTable buscarCicode()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        /// <summary>
        /// The _cicode argument becomes the id_cicode property that the query sends.
        /// </summary>
        public DataTable buscarPedimentos(Int64 _cicode)
        {
            // The assignment comes before parametrosMySQL so the dictionary holds the new value.
            // id_pedimento and id_invoice from earlier calls are sent unchanged.
            id_cicode = _cicode;
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        /// <summary>
        /// Likewise _id_pedimento becomes the id_pedimento property that the query sends.
        /// </summary>
        public DataTable FacturasImportacion(Int64 _id_pedimento) 
        {
            // An id_cicode set by an earlier buscarPedimentos is still sent alongside the new
            // id_pedimento.
            id_pedimento = _id_pedimento;
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        /// <summary>
        /// Sends all fifteen properties under keys without a p_ prefix. Clearing first avoids
        /// ArgumentException from SortedDictionary.Add on keys left by the previous lookup.
        /// </summary>
        void parametrosMySQL()
        {
            myParameterSP.Clear();
            myParameterSP.Add("@id_adjustAccount", id_adjustAccount);
            myParameterSP.Add("@id_cicode", id_cicode);
            myParameterSP.Add("@id_pedimento", id_pedimento);
            myParameterSP.Add("@id_invoice", id_invoice);
            myParameterSP.Add("@cicode", cicode);
            myParameterSP.Add("@description", description);
            myParameterSP.Add("@adjust_account", adjust_account);
            myParameterSP.Add("@type", type);
            myParameterSP.Add("@pedimento", pedimento);
            myParameterSP.Add("@invoice", invoice);
            myParameterSP.Add("@quantity", quantity);
            myParameterSP.Add("@price", price);
            myParameterSP.Add("@trans_date", trans_date);
            myParameterSP.Add("@reason", reason);
            myParameterSP.Add("@comment", comment);
        }

        #endregion
    }
}
