/*
 * Holds one invoice line tied to a pedimento as plain data: thirteen private fields, each behind a
 * property whose setter returns early when the new value equals the current one and otherwise
 * stores it. Nothing is raised or validated on a change, so the early return only skips a
 * redundant write, and assigning a property behaves like assigning its field. Two constructors
 * fill the object: one leaves nearly everything at type defaults, and the other copies eleven
 * caller values through the setters.
 */
namespace lanriDor
{
    public class InvoicePedimento
    { 
        /// <summary>
        /// Held as a short with no range check, so any value from -32768 to 32767 is accepted as
        /// given.
        /// </summary>
        private short _estatus;
        public short estatus
        {
            get { return _estatus; }
            set
            {
                if (_estatus == value)
                    return;

                _estatus = value; 
                
            }
        }

        private long _cicode_id;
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

        private string _description;
        public string description
        {
            get { return _description; }
            set
            {
                if (_description == value)
                    return;

                _description = value; 
                
            }
        }

        /// <summary>
        /// original_qty and original_price are stored apart from qty and ext_price, and no member
        /// derives one from another, so a caller that changes qty must update any related amounts
        /// itself.
        /// </summary>
        private decimal _original_qty;
        public decimal original_qty
        {
            get { return _original_qty; }
            set
            {
                if (_original_qty == value)
                    return;

                _original_qty = value; 
                
            }
        }

        private decimal _qty;
        public decimal qty
        {
            get { return _qty; }
            set
            {
                if (_qty == value)
                    return;

                _qty = value; 
                
            }
        }

        private decimal _ext_price;
        public decimal ext_price
        {
            get { return _ext_price; }
            set
            {
                if (_ext_price == value)
                    return;

                _ext_price = value; 
                
            }
        }

        private decimal _transfered_price;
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

        private decimal _original_price;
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


        private string _unit_measure_id;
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

        private long _invoice_id;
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

        private long _invoice_detail_id;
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

        private long _invoice_id_original;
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
        /// Neither constructor takes a value for this field; the full constructor forces it to 0,
        /// so a caller must assign it afterwards if it should differ.
        /// </summary>
        private long _invoice_pedimentodetail;
        public long invoice_pedimentodetail
        {
            get { return _invoice_pedimentodetail; }
            set
            {
                if (_invoice_pedimentodetail == value)
                    return;

                _invoice_pedimentodetail = value; 
                
            }
        }

        /// <summary>
        /// Sets original_qty and original_price to 0, which are already the decimal defaults; every
        /// other field keeps its default, which is 0 for numbers and null for the two strings.
        /// </summary>
        public InvoicePedimento()
        {

            original_qty = 0;
            original_price = 0;
        }

        /// <summary>
        /// Eleven positional arguments map onto properties in the same order, except that
        /// Invoice_idOri fills invoice_id_original. original_price has no parameter and stays 0.
        /// Four decimals and three longs sit side by side in the list, so swapped arguments compile
        /// without error and land in the wrong property.
        /// </summary>
        public InvoicePedimento(
                                 short Estatus,
                                 long Cicode_id,
                                 string Description,
                                 decimal Original_qty,
                                 decimal Qty,
                                 decimal Ext_price,
                                 decimal Transfered_price,
                                 string Unit_measure_id,
                                 long Invoice_id,
                                 long Invoice_detail_id,
                                 long Invoice_idOri)
        {
            estatus = Estatus;
            cicode_id = Cicode_id;
            description = Description;
            original_qty = Original_qty;
            qty = Qty;
            ext_price = Ext_price;
            transfered_price = Transfered_price;
            unit_measure_id = Unit_measure_id;
            invoice_id = Invoice_id;
            invoice_detail_id = Invoice_detail_id;
            invoice_id_original = Invoice_idOri;
            invoice_pedimentodetail = 0;

        }

    }
}
