/*
 * Carries one detail line of a pedimento, tied to an invoice and one of its detail lines, and
 * exchanges it with the database through the inherited connection. registrar, Consultar and
 * Facturas share one sequence: get a method name from TareasComunes.getClassMetod, rebuild the
 * thirteen parameters from the properties, define the command on myConn, then execute it or return
 * the filled table. Query results are returned as tables and are never copied back into the
 * properties.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using lanriDor;
using ABLM.Trakker.Config;

namespace dataTierTrakker
{
    public class PedimentoDetail : getConnectionParameter
    {
        /// <summary>
        /// Backing fields for the properties below. Their defaults (zero, and null for
        /// _unit_measure_id) are what parametrosMySQL sends for any property that was never set.
        /// </summary>
        private long _id_pedimentodetail;
        private long _pedimento_id;        
        private long _invoice_id;
        private long _invoice_detail_id;
        private long _cicode_id;
        private long _quantity;
        private long _current_balance;                
        private Int16 _estatus;
        private long _original_quantity;
        private decimal _transfered_price;
        private decimal _original_price;
        private string _unit_measure_id;
        private long _invoice_id_original;

        /// <summary>
        /// Each setter returns early when the value is unchanged and otherwise just stores it. No
        /// event or check runs, so the guard has no effect on the result.
        /// </summary>
        public long id_pedimentodetail
        {
            get { return _id_pedimentodetail; }
            set
            {
                if (_id_pedimentodetail == value)
                    return;

                _id_pedimentodetail = value;
            }
        }

        public long pedimento_id
        {
            get { return _pedimento_id; }
            set
            {
                if (_pedimento_id == value)
                    return;

                _pedimento_id = value;
            }
        }


        public long invoice_id
        {
            get { return _invoice_id; }
            set
            {
                if (_invoice_id == value)
                    return;

                _invoice_id = value;
            }
        }

        public long invoice_detail_id
        {
            get { return _invoice_detail_id; }
            set
            {
                if (_invoice_detail_id == value)
                    return;

                _invoice_detail_id = value;
            }
        }

        public long cicode_id
        {
            get { return _cicode_id; }
            set
            {
                if (_cicode_id == value)
                    return;

                _cicode_id = value;
            }
        }
        
        public long quantity
        {
            get { return _quantity; }
            set
            {
                if (_quantity == value)
                    return;

                _quantity = value;
            }
        }

        public long current_balance
        {
            get { return _current_balance; }
            set
            {
                if (_current_balance == value)
                    return;

                _current_balance = value;
            }
        }
        
        public Int16 estatus
        {
            get { return _estatus; }
            set
            {
                if (_estatus == value)
                    return;

                _estatus = value;
            }
        }

        public long original_quantity
        {
            get { return _original_quantity; }
            set
            {
                if (_original_quantity == value)
                    return;

                _original_quantity = value;
            }
        }

        public decimal transfered_price
        {
            get { return _transfered_price; }
            set
            {
                if (_transfered_price == value)
                    return;

                _transfered_price = value;
            }
        }

        public decimal original_price
        {
            get { return _original_price; }
            set
            {
                if (_original_price == value)
                    return;

                _original_price = value;
            }
        }

        /// <summary>
        /// The only reference-type field. == compares string contents here, and the value stays
        /// null unless a constructor or caller sets it.
        /// </summary>
        public string unit_measure_id
        {
            get { return _unit_measure_id; }
            set
            {
                if (_unit_measure_id == value)
                    return;

                _unit_measure_id = value;
            }
        }

        public long invoice_id_original
        {
            get { return _invoice_id_original; }
            set
            {
                if (_invoice_id_original == value)
                    return;

                _invoice_id_original = value;
            }
        }
        /// <summary>
        /// Leaves unit_measure_id null, unlike the constructor that takes a pedimento id, which
        /// sets it to an empty string.
        /// </summary>
        public PedimentoDetail(ConnectDB _myConn)
        {
            myConn = _myConn;

            myClass = TareasComunes.getClassName(this);
        }
        public PedimentoDetail(long ID, ConnectDB _myConn)
        {
            pedimento_id = ID;
            myConn = _myConn;
            myClass = TareasComunes.getClassName(this);
            unit_measure_id = string.Empty;
        }

        /// <summary>
        /// Sends all thirteen properties and returns nothing. Unset fields go out as zero or null.
        /// </summary>
        public void registrar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            myConn.ejecutarComando();
        }

        /// <summary>
        /// Returns the table as myConn filled it; the properties stay unchanged.
        /// </summary>
        public DataTable Consultar()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        /// <summary>
        /// Takes the same parameters as Consultar and also returns the table untouched.
        /// </summary>
        public DataTable Facturas()
        {
            myMetod = TareasComunes.getClassMetod(myClass);
            parametrosMySQL();
            myConn.definirComando(myClass, myMetod, myParameterSP);
            return myConn.llenarTabla();
        }

        /// <summary>
        /// Clears first so repeated calls do not add a key twice. estatus goes out as Int16 and
        /// both prices as decimal, matching the property types.
        /// </summary>
        private void parametrosMySQL()
        {

            myParameterSP.Clear();                        
            myParameterSP.Add("@p_id_pedimentodetail", id_pedimentodetail);
            myParameterSP.Add("@p_pedimento_id", pedimento_id);
            myParameterSP.Add("@p_invoice_id", invoice_id);
            myParameterSP.Add("@p_invoice_detail_id", invoice_detail_id);
            myParameterSP.Add("@p_cicode_id", cicode_id);
            myParameterSP.Add("@p_quantity", quantity);
            myParameterSP.Add("@p_current_balance", current_balance);
            myParameterSP.Add("@p_estatus", estatus);
            myParameterSP.Add("@p_original_quantity", original_quantity);
            myParameterSP.Add("@p_transfered_price", transfered_price);
            myParameterSP.Add("@p_original_price", original_price);
            myParameterSP.Add("@p_unit_measure_id", unit_measure_id);
            myParameterSP.Add("@p_invoice_id_original", invoice_id_original);

        }

    }
}
