/*
 * Holds the header values of one invoice as separate settable properties: numeric IDs, text such
 * as Invoice and PO, Decimal charges, weights and counts, status numbers and creation data. The
 * class has no methods and no collection of detail lines. Every value is independent, and nothing
 * is derived or validated when it is set. Only the implicit parameterless constructor exists, so a
 * new object starts with null strings, zero numbers, false and DateTime.MinValue until a caller
 * assigns each property.
 */
using System;

namespace lanriDor
{
    public class InvoiceGral
    {
        /// <summary>
        /// The ID fields differ in width. ID_Invoice, ID_SupplierCustomer,
        /// ID_SupplierCustomerAddress, ID_EDocument and ID_Pedimento are UInt64, while the other
        /// IDs are UInt16 (0 to 65535). Copying a signed 64-bit column into a UInt16 one needs an
        /// explicit conversion, and Convert.ToUInt16 throws OverflowException for 70000 or for -1.
        /// </summary>
        private UInt64 _ID_Invoice;
        private UInt16 _ID_Company;
        private UInt64 _ID_SupplierCustomer;
        /// <summary>
        /// ID_SupplierCustomerAddress is stored apart from ID_SupplierCustomer, and nothing here
        /// checks that the two refer to related records.
        /// </summary>
        private UInt64 _ID_SupplierCustomerAddress;
        private UInt16 _ID_Incoterms;
        private UInt16 _ID_Currency;
        private UInt16 _ID_Transport;
        private UInt16 _ID_Regimen;
        private UInt64 _ID_EDocument;
        /// <summary>
        /// Invoice is the text number and is separate from the numeric ID_Invoice; nothing keeps
        /// the two in step.
        /// </summary>
        private String _Invoice;
        private String _InvoiceType;
        /// <summary>
        /// DateTime fields start at DateTime.MinValue. A check for an unset InvoiceDate must
        /// compare against that value, because a DateTime cannot be null.
        /// </summary>
        private DateTime _InvoiceDate;
        private String _PO;
        /// <summary>
        /// CurrencyFactor is Decimal, so a value such as 19.8765 is held exactly in base ten. Zero
        /// is the starting value and is accepted like any other value.
        /// </summary>
        private Decimal _CurrencyFactor;
        /// <summary>
        /// Destinity, InvoiceOrigin, TransportMode and the two port fields are free text, with no
        /// code list or length limit applied here, even though TransportMode sits beside the
        /// numeric ID_Transport.
        /// </summary>
        private String _Destinity;
        private UInt64 _ID_Pedimento;
        private String _InvoiceOrigin;
        private String _TransportMode;
        private String _GralDescription;
        private String _DispatchPort;
        private String _ExportPort;
        private String _Seals;
        /// <summary>
        /// Packing through Incrementals are Decimal amounts kept apart from one another. No total
        /// of them is calculated in this class, and negative values are stored as given.
        /// </summary>
        private Decimal _Packing;
        private Decimal _Freight;
        private Decimal _OtherCharge;
        private Decimal _Insurance;
        private Decimal _Deductible;
        private Decimal _Incrementals;
        /// <summary>
        /// Bulks and Bulk are two separate Decimal fields with no link between them; setting one
        /// leaves the other unchanged.
        /// </summary>
        private Decimal _Bulks;
        /// <summary>
        /// NetWeight and GrossWeight are stored independently, and nothing here requires
        /// GrossWeight to be at least NetWeight.
        /// </summary>
        private Decimal _NetWeight;
        private Decimal _GrossWeight;
        private Decimal _Bulk;
        /// <summary>
        /// Boxes is UInt32 while Bulks and Bulk are Decimal, so a box count can be neither
        /// fractional nor negative, but the bulk values can be both.
        /// </summary>
        private UInt32 _Boxes;
        private String _OtherInfo;
        /// <summary>
        /// EstatusDischarge, FigureType, InputSource and CreatedBy are UInt16 codes whose meanings
        /// are not defined in this class; any value from 0 to 65535 is accepted.
        /// </summary>
        private UInt16 _EstatusDischarge;
        /// <summary>
        /// CodeBar is a Boolean flag, but InUse is stored as a String, so the two cannot be tested
        /// the same way.
        /// </summary>
        private Boolean _CodeBar;
        /// <summary>
        /// Reference is separate text with no link to ID_Invoice or Invoice in this class.
        /// </summary>
        private String _Reference;
        /// <summary>
        /// InUse accepts any text, null included, so code that reads it must compare strings rather
        /// than test a bool.
        /// </summary>
        private String _InUse;
        /// <summary>
        /// ElectronicSignature and CoveOperationNumber are plain strings, and no format is checked
        /// when they are set.
        /// </summary>
        private String _ElectronicSignature;
        private String _CoveOperationNumber;
        private UInt16 _FigureType;
        private UInt16 _InputSource;
        private UInt16 _CreatedBy;
        /// <summary>
        /// CreatedDate is not filled in automatically; a new object keeps DateTime.MinValue here
        /// until a caller sets it.
        /// </summary>
        private DateTime _CreatedDate;


        public UInt64 ID_Invoice
        {
            get { return _ID_Invoice; }
            set
            {
                // The comparison only avoids storing an equal value. No event or other effect is
                // attached, so each setter in this class behaves as a plain assignment.
                if (_ID_Invoice != value)
                {
                    _ID_Invoice = value;
                }
            }
        }

        public UInt16 ID_Company
        {
            get { return _ID_Company; }
            set
            {
                if (_ID_Company != value)
                {
                    _ID_Company = value;
                }
            }
        }

        public UInt64 ID_SupplierCustomer
        {
            get { return _ID_SupplierCustomer; }
            set
            {
                if (_ID_SupplierCustomer != value)
                {
                    _ID_SupplierCustomer = value;
                }
            }
        }

        public UInt64 ID_SupplierCustomerAddress
        {
            get { return _ID_SupplierCustomerAddress; }
            set
            {
                if (_ID_SupplierCustomerAddress != value)
                {
                    _ID_SupplierCustomerAddress = value;
                }
            }
        }

        public UInt16 ID_Incoterms
        {
            get { return _ID_Incoterms; }
            set
            {
                if (_ID_Incoterms != value)
                {
                    _ID_Incoterms = value;
                }
            }
        }

        public UInt16 ID_Currency
        {
            get { return _ID_Currency; }
            set
            {
                if (_ID_Currency != value)
                {
                    _ID_Currency = value;
                }
            }
        }

        public UInt16 ID_Transport
        {
            get { return _ID_Transport; }
            set
            {
                if (_ID_Transport != value)
                {
                    _ID_Transport = value;
                }
            }
        }

        public UInt16 ID_Regimen
        {
            get { return _ID_Regimen; }
            set
            {
                if (_ID_Regimen != value)
                {
                    _ID_Regimen = value;
                }
            }
        }

        public UInt64 ID_EDocument
        {
            get { return _ID_EDocument; }
            set
            {
                if (_ID_EDocument != value)
                {
                    _ID_EDocument = value;
                }
            }
        }

        public String Invoice
        {
            get { return _Invoice; }
            set
            {
                // For String properties, != compares contents, not references, so assigning an
                // equal but separate string object is skipped. Null and the empty string count as
                // different values.
                if (_Invoice != value)
                {
                    _Invoice = value;
                }
            }
        }

        public String InvoiceType
        {
            get { return _InvoiceType; }
            set
            {
                if (_InvoiceType != value)
                {
                    _InvoiceType = value;
                }
            }
        }

        public DateTime InvoiceDate
        {
            get { return _InvoiceDate; }
            set
            {
                // DateTime equality compares ticks only. Two values with the same ticks but a
                // different Kind are therefore equal, and the new Kind is not stored.
                if (_InvoiceDate != value)
                {
                    _InvoiceDate = value;
                }
            }
        }

        public String PO
        {
            get { return _PO; }
            set
            {
                if (_PO != value)
                {
                    _PO = value;
                }
            }
        }

        public Decimal CurrencyFactor
        {
            get { return _CurrencyFactor; }
            set
            {
                // Decimal equality ignores trailing zeros, so setting 1.50 after 1.5 is skipped
                // and the stored value keeps the scale it already had.
                if (_CurrencyFactor != value)
                {
                    _CurrencyFactor = value;
                }
            }
        }

        public String Destinity
        {
            get { return _Destinity; }
            set
            {
                if (_Destinity != value)
                {
                    _Destinity = value;
                }
            }
        }

        public UInt64 ID_Pedimento
        {
            get { return _ID_Pedimento; }
            set
            {
                if (_ID_Pedimento != value)
                {
                    _ID_Pedimento = value;
                }
            }
        }

        public String InvoiceOrigin
        {
            get { return _InvoiceOrigin; }
            set
            {
                if (_InvoiceOrigin != value)
                {
                    _InvoiceOrigin = value;
                }
            }
        }

        public String TransportMode
        {
            get { return _TransportMode; }
            set
            {
                if (_TransportMode != value)
                {
                    _TransportMode = value;
                }
            }
        }

        public String GralDescription
        {
            get { return _GralDescription; }
            set
            {
                if (_GralDescription != value)
                {
                    _GralDescription = value;
                }
            }
        }

        public String DispatchPort
        {
            get { return _DispatchPort; }
            set
            {
                if (_DispatchPort != value)
                {
                    _DispatchPort = value;
                }
            }
        }

        public String ExportPort
        {
            get { return _ExportPort; }
            set
            {
                if (_ExportPort != value)
                {
                    _ExportPort = value;
                }
            }
        }

        public String Seals
        {
            get { return _Seals; }
            set
            {
                if (_Seals != value)
                {
                    _Seals = value;
                }
            }
        }

        public Decimal Packing
        {
            get { return _Packing; }
            set
            {
                if (_Packing != value)
                {
                    _Packing = value;
                }
            }
        }

        public Decimal Freight
        {
            get { return _Freight; }
            set
            {
                if (_Freight != value)
                {
                    _Freight = value;
                }
            }
        }

        public Decimal OtherCharge
        {
            get { return _OtherCharge; }
            set
            {
                if (_OtherCharge != value)
                {
                    _OtherCharge = value;
                }
            }
        }

        public Decimal Insurance
        {
            get { return _Insurance; }
            set
            {
                if (_Insurance != value)
                {
                    _Insurance = value;
                }
            }
        }

        public Decimal Deductible
        {
            get { return _Deductible; }
            set
            {
                if (_Deductible != value)
                {
                    _Deductible = value;
                }
            }
        }

        public Decimal Incrementals
        {
            get { return _Incrementals; }
            set
            {
                if (_Incrementals != value)
                {
                    _Incrementals = value;
                }
            }
        }

        public Decimal Bulks
        {
            get { return _Bulks; }
            set
            {
                if (_Bulks != value)
                {
                    _Bulks = value;
                }
            }
        }

        public Decimal NetWeight
        {
            get { return _NetWeight; }
            set
            {
                if (_NetWeight != value)
                {
                    _NetWeight = value;
                }
            }
        }

        public Decimal GrossWeight
        {
            get { return _GrossWeight; }
            set
            {
                if (_GrossWeight != value)
                {
                    _GrossWeight = value;
                }
            }
        }

        public Decimal Bulk
        {
            get { return _Bulk; }
            set
            {
                if (_Bulk != value)
                {
                    _Bulk = value;
                }
            }
        }

        public UInt32 Boxes
        {
            get { return _Boxes; }
            set
            {
                if (_Boxes != value)
                {
                    _Boxes = value;
                }
            }
        }

        public String OtherInfo
        {
            get { return _OtherInfo; }
            set
            {
                if (_OtherInfo != value)
                {
                    _OtherInfo = value;
                }
            }
        }

        public UInt16 EstatusDischarge
        {
            get { return _EstatusDischarge; }
            set
            {
                if (_EstatusDischarge != value)
                {
                    _EstatusDischarge = value;
                }
            }
        }

        public Boolean CodeBar
        {
            get { return _CodeBar; }
            set
            {
                if (_CodeBar != value)
                {
                    _CodeBar = value;
                }
            }
        }

        public String Reference
        {
            get { return _Reference; }
            set
            {
                if (_Reference != value)
                {
                    _Reference = value;
                }
            }
        }

        public String InUse
        {
            get { return _InUse; }
            set
            {
                if (_InUse != value)
                {
                    _InUse = value;
                }
            }
        }

        public String ElectronicSignature
        {
            get { return _ElectronicSignature; }
            set
            {
                if (_ElectronicSignature != value)
                {
                    _ElectronicSignature = value;
                }
            }
        }

        public String CoveOperationNumber
        {
            get { return _CoveOperationNumber; }
            set
            {
                if (_CoveOperationNumber != value)
                {
                    _CoveOperationNumber = value;
                }
            }
        }

        public UInt16 FigureType
        {
            get { return _FigureType; }
            set
            {
                if (_FigureType != value)
                {
                    _FigureType = value;
                }
            }
        }

        public UInt16 InputSource
        {
            get { return _InputSource; }
            set
            {
                if (_InputSource != value)
                {
                    _InputSource = value;
                }
            }
        }

        public UInt16 CreatedBy
        {
            get { return _CreatedBy; }
            set
            {
                if (_CreatedBy != value)
                {
                    _CreatedBy = value;
                }
            }
        }

        public DateTime CreatedDate
        {
            get { return _CreatedDate; }
            set
            {
                if (_CreatedDate != value)
                {
                    _CreatedDate = value;
                }
            }
        }
    }
}
