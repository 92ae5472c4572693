/*
 * Stores one line of invoice quantities and prices, together with the invoice, detail and
 * original-invoice IDs it came from. The parameterless constructor leaves everything at type
 * defaults and only touches original_qty and original_price. The eleven-argument constructor fills
 * every property except original_price, each through its setter. No amount is derived here: qty is
 * not compared with original_qty, and ext_price is not recomputed from qty.
 */
using System;

namespace lanriDor
{
    public class InvoicePedimento
    {
        /// <summary>
        /// estatus is a signed Int16 (-32768 to 32767) and the IDs are signed Int64, unlike the
        /// unsigned types in InvoiceDetail and InvoiceGral. Copying values between these classes
        /// therefore needs explicit conversions, and those can overflow.
        /// </summary>
        private Int16 _estatus;
        private Int64 _cicode_id;
        private String _description;
        /// <summary>
        /// original_qty and qty are stored separately, so changing qty never alters original_qty.
        /// </summary>
        private Decimal _original_qty;
        private Decimal _qty;
        private Decimal _ext_price;
        /// <summary>
        /// ext_price, transfered_price and original_price are three independent Decimal amounts;
        /// setting one does not update the others.
        /// </summary>
        private Decimal _transfered_price;
        private Decimal _original_price;
        /// <summary>
        /// unit_measure_id is a String even though its name ends in id, so it is compared as text,
        /// not as a number.
        /// </summary>
        private String _unit_measure_id;
        private Int64 _invoice_id;
        private Int64 _invoice_detail_id;
        /// <summary>
        /// invoice_id_original is filled from the constructor's Invoice_idOri parameter. It may
        /// differ from invoice_id, and no check relates the two.
        /// </summary>
        private Int64 _invoice_id_original;

        public Int16 estatus
        {
            get { return _estatus; }
            set
            {
                if (_estatus != value)
                {
                    _estatus = value;
                }
            }
        }

        public Int64 cicode_id
        {
            get { return _cicode_id; }
            set
            {
                if (_cicode_id != value)
                {
                    _cicode_id = value;
                }
            }
        }

        public String description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                }
            }
        }

        public Decimal original_qty
        {
            get { return _original_qty; }
            set
            {
                if (_original_qty != value)
                {
                    _original_qty = value;
                }
            }
        }

        public Decimal qty
        {
            get { return _qty; }
            set
            {
                if (_qty != value)
                {
                    _qty = value;
                }
            }
        }

        public Decimal ext_price
        {
            get { return _ext_price; }
            set
            {
                if (_ext_price != value)
                {
                    _ext_price = value;
                }
            }
        }

        public Decimal transfered_price
        {
            get { return _transfered_price; }
            set
            {
                if (_transfered_price != value)
                {
                    _transfered_price = value;
                }
            }
        }

        public Decimal original_price
        {
            get { return _original_price; }
            set
            {
                if (_original_price != value)
                {
                    _original_price = value;
                }
            }
        }

        public String unit_measure_id
        {
            get { return _unit_measure_id; }
            set
            {
                if (_unit_measure_id != value)
                {
                    _unit_measure_id = value;
                }
            }
        }

        public Int64 invoice_id
        {
            get { return _invoice_id; }
            set
            {
                if (_invoice_id != value)
                {
                    _invoice_id = value;
                }
            }
        }

        public Int64 invoice_detail_id
        {
            get { return _invoice_detail_id; }
            set
            {
                if (_invoice_detail_id != value)
                {
                    _invoice_detail_id = value;
                }
            }
        }

        public Int64 invoice_id_original
        {
            get { return _invoice_id_original; }
            set
            {
                if (_invoice_id_original != value)
                {
                    _invoice_id_original = value;
                }
            }
        }

        /// <summary>
        /// original_qty and original_price are already 0 as decimal defaults, so both stay 0.
        /// Strings remain null and the other numbers remain 0.
        /// </summary>
        public InvoicePedimento()
        {
            this.original_qty = 0;
            this.original_price = 0;
        }

        /// <summary>
        /// Parameters match properties by name with a capital first letter, except Invoice_idOri,
        /// which goes to invoice_id_original. original_price has no parameter, so it stays 0 unless
        /// it is set after construction.
        /// </summary>
        public InvoicePedimento(Int16 Estatus, Int64 Cicode_id, 
                                String Description, Decimal Original_qty, 
                                Decimal Qty, Decimal Ext_price, 
                                Decimal Transfered_price, String Unit_measure_id, 
                                Int64 Invoice_id, Int64 Invoice_detail_id,
                                Int64 Invoice_idOri)
        {
            // Each assignment runs the property setter, so any rule later added to a setter also
            // applies to objects built with this constructor.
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
        }
    }
}
