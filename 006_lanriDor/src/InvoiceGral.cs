/*
 * Carries the header of one invoice as plain properties. These are a block of numeric ids
 * (ID_Company through ID_EDocument, plus ID_Pedimento), text fields such as Invoice, PO and the
 * port names, decimal amounts and weights, and status, source and creation fields. Each property
 * is a private field plus a setter that returns early when the new value compares equal, with no
 * validation and no derived totals. The class declares no constructor, so numbers start at 0,
 * strings at null, CodeBar at false and both dates at DateTime.MinValue until a caller fills them.
 */
using System;

namespace lanriDor
{
    public class InvoiceGral
    {
        /// <summary>
        /// UInt64, so ids cannot be negative; 0 is the default before assignment.
        /// </summary>
        private UInt64 _ID_Invoice;

        public UInt64 ID_Invoice
        {
            get { return _ID_Invoice; }
            set
            {
                if (_ID_Invoice == value)
                    return;
                _ID_Invoice = value;
            }
        }
        /// <summary>
        /// ID_Company and the other UInt16 ids range from 0 to 65535. The UInt64 ids around them do
        /// not share that limit.
        /// </summary>
        private UInt16 _ID_Company;

        public UInt16 ID_Company
        {
            get { return _ID_Company; }
            set
            {
                if (_ID_Company == value)
                    return;
                _ID_Company = value;
            }
        }
        /// <summary>
        /// ID_SupplierCustomer and ID_SupplierCustomerAddress are independent. Nothing here checks
        /// that the address belongs to the same party.
        /// </summary>
        private UInt64 _ID_SupplierCustomer;

        public UInt64 ID_SupplierCustomer
        {
            get { return _ID_SupplierCustomer; }
            set
            {
                if (_ID_SupplierCustomer == value)
                    return;
                _ID_SupplierCustomer = value;
            }
        }
        private UInt64 _ID_SupplierCustomerAddress;

        public UInt64 ID_SupplierCustomerAddress
        {
            get { return _ID_SupplierCustomerAddress; }
            set
            {
                if (_ID_SupplierCustomerAddress == value)
                    return;
                _ID_SupplierCustomerAddress = value;
            }
        }
        /// <summary>
        /// ID_Incoterms, ID_Transport and ID_Regimen are UInt16 codes, and the class holds no
        /// lookup of what they mean.
        /// </summary>
        private UInt16 _ID_Incoterms;

        public UInt16 ID_Incoterms
        {
            get { return _ID_Incoterms; }
            set
            {
                if (_ID_Incoterms == value)
                    return;
                _ID_Incoterms = value;
            }
        }
        /// <summary>
        /// ID_Currency and the later CurrencyFactor are independent; changing one does not update
        /// the other.
        /// </summary>
        private UInt16 _ID_Currency;

        public UInt16 ID_Currency
        {
            get { return _ID_Currency; }
            set
            {
                if (_ID_Currency == value)
                    return;
                _ID_Currency = value;
            }
        }
        private UInt16 _ID_Transport;

        public UInt16 ID_Transport
        {
            get { return _ID_Transport; }
            set
            {
                if (_ID_Transport == value)
                    return;
                _ID_Transport = value;
            }
        }
        private UInt16 _ID_Regimen;

        public UInt16 ID_Regimen
        {
            get { return _ID_Regimen; }
            set
            {
                if (_ID_Regimen == value)
                    return;
                _ID_Regimen = value;
            }
        }
        /// <summary>
        /// UInt64 like the other large ids. Its default of 0 is also what an unset document id
        /// reads as.
        /// </summary>
        private UInt64 _ID_EDocument;

        public UInt64 ID_EDocument
        {
            get { return _ID_EDocument; }
            set
            {
                if (_ID_EDocument == value)
                    return;
                _ID_EDocument = value;
            }
        }
        /// <summary>
        /// Invoice holds the text identifier and is not linked in code to ID_Invoice above, so both
        /// must be set separately.
        /// </summary>
        private String _Invoice;

        public String Invoice
        {
            get { return _Invoice; }
            set
            {
                if (_Invoice == value)
                    return;
                _Invoice = value;
            }
        }
        /// <summary>
        /// InvoiceType is text, not a numeric code, so any value, including null, is accepted.
        /// </summary>
        private String _InvoiceType;

        public String InvoiceType
        {
            get { return _InvoiceType; }
            set
            {
                if (_InvoiceType == value)
                    return;
                _InvoiceType = value;
            }
        }
        /// <summary>
        /// DateTime equality compares ticks only. Assigning the same moment with a different Kind
        /// is skipped, and the earlier Kind is kept.
        /// </summary>
        private DateTime _InvoiceDate;

        public DateTime InvoiceDate
        {
            get { return _InvoiceDate; }
            set
            {
                if (_InvoiceDate == value)
                    return;
                _InvoiceDate = value;
            }
        }
        /// <summary>
        /// PO is a string, so values with letters or leading zeros are kept as given.
        /// </summary>
        private String _PO;

        public String PO
        {
            get { return _PO; }
            set
            {
                if (_PO == value)
                    return;
                _PO = value;
            }
        }
        /// <summary>
        /// A decimal factor stored as passed; no amount in this class is multiplied by it.
        /// </summary>
        private decimal _CurrencyFactor;

        public decimal CurrencyFactor
        {
            get { return _CurrencyFactor; }
            set
            {
                if (_CurrencyFactor == value)
                    return;
                _CurrencyFactor = value;
            }
        }
        /// <summary>
        /// Destinity, DispatchPort and ExportPort are free strings. The guard compares them
        /// ordinally and case-sensitively, so "mx" over "MX" is stored.
        /// </summary>
        private String _Destinity;

        public String Destinity
        {
            get { return _Destinity; }
            set
            {
                if (_Destinity == value)
                    return;
                _Destinity = value;
            }
        }
        /// <summary>
        /// Placed after the text fields, but still a UInt64 id like the ones at the top, defaulting
        /// to 0.
        /// </summary>
        private UInt64 _ID_Pedimento;

        public UInt64 ID_Pedimento
        {
            get { return _ID_Pedimento; }
            set
            {
                if (_ID_Pedimento == value)
                    return;
                _ID_Pedimento = value;
            }
        }
        /// <summary>
        /// InvoiceOrigin and TransportMode are strings, separate from the numeric ID_Transport, and
        /// are not kept in step with it.
        /// </summary>
        private String _InvoiceOrigin;

        public String InvoiceOrigin
        {
            get { return _InvoiceOrigin; }
            set
            {
                if (_InvoiceOrigin == value)
                    return;
                _InvoiceOrigin = value;
            }
        }
        private String _TransportMode;

        public String TransportMode
        {
            get { return _TransportMode; }
            set
            {
                if (_TransportMode == value)
                    return;
                _TransportMode = value;
            }
        }
        /// <summary>
        /// GralDescription is a single free-text string with no length limit in this class.
        /// </summary>
        private String _GralDescription;

        public String GralDescription
        {
            get { return _GralDescription; }
            set
            {
                if (_GralDescription == value)
                    return;
                _GralDescription = value;
            }
        }
        private String _DispatchPort;

        public String DispatchPort
        {
            get { return _DispatchPort; }
            set
            {
                if (_DispatchPort == value)
                    return;
                _DispatchPort = value;
            }
        }
        private String _ExportPort;

        public String ExportPort
        {
            get { return _ExportPort; }
            set
            {
                if (_ExportPort == value)
                    return;
                _ExportPort = value;
            }
        }
        /// <summary>
        /// Seals is a single string with no length or format rule here.
        /// </summary>
        private String _Seals;

        public String Seals
        {
            get { return _Seals; }
            set
            {
                if (_Seals == value)
                    return;
                _Seals = value;
            }
        }
        /// <summary>
        /// Packing, Freight, OtherCharge, Insurance, Deductible and Incrementals are separate
        /// decimals. None is summed into a total here, so each must be read on its own.
        /// </summary>
        private decimal _Packing;

        public decimal Packing
        {
            get { return _Packing; }
            set
            {
                if (_Packing == value)
                    return;
                _Packing = value;
            }
        }
        /// <summary>
        /// Decimal equality ignores scale. With 100.0m stored, assigning 100.00m is skipped, and
        /// the stored value keeps one decimal place when formatted.
        /// </summary>
        private decimal _Freight;

        public decimal Freight
        {
            get { return _Freight; }
            set
            {
                if (_Freight == value)
                    return;
                _Freight = value;
            }
        }
        private decimal _OtherCharge;

        public decimal OtherCharge
        {
            get { return _OtherCharge; }
            set
            {
                if (_OtherCharge == value)
                    return;
                _OtherCharge = value;
            }
        }
        private decimal _Insurance;

        public decimal Insurance
        {
            get { return _Insurance; }
            set
            {
                if (_Insurance == value)
                    return;
                _Insurance = value;
            }
        }
        private decimal _Deductible;

        public decimal Deductible
        {
            get { return _Deductible; }
            set
            {
                if (_Deductible == value)
                    return;
                _Deductible = value;
            }
        }
        private decimal _Incrementals;

        public decimal Incrementals
        {
            get { return _Incrementals; }
            set
            {
                if (_Incrementals == value)
                    return;
                _Incrementals = value;
            }
        }
        /// <summary>
        /// Bulks and Bulk are two distinct decimal properties with near-identical names. They are
        /// not linked, so setting one leaves the other unchanged.
        /// </summary>
        private decimal _Bulks;

        public decimal Bulks
        {
            get { return _Bulks; }
            set
            {
                if (_Bulks == value)
                    return;
                _Bulks = value;
            }
        }
        /// <summary>
        /// NetWeight and GrossWeight are independent. Nothing checks that GrossWeight is at least
        /// NetWeight, so 10 net and 8 gross is accepted.
        /// </summary>
        private decimal _NetWeight;

        public decimal NetWeight
        {
            get { return _NetWeight; }
            set
            {
                if (_NetWeight == value)
                    return;
                _NetWeight = value;
            }
        }
        private decimal _GrossWeight;

        public decimal GrossWeight
        {
            get { return _GrossWeight; }
            set
            {
                if (_GrossWeight == value)
                    return;
                _GrossWeight = value;
            }
        }
        private decimal _Bulk;

        public decimal Bulk
        {
            get { return _Bulk; }
            set
            {
                if (_Bulk == value)
                    return;
                _Bulk = value;
            }
        }
        /// <summary>
        /// Boxes is a UInt32 count from 0 to 4294967295, unlike the decimal Bulks and Bulk.
        /// </summary>
        private UInt32 _Boxes;

        public UInt32 Boxes
        {
            get { return _Boxes; }
            set
            {
                if (_Boxes == value)
                    return;
                _Boxes = value;
            }
        }
        /// <summary>
        /// OtherInfo is an unbounded string. The guard treats null and empty as different, so
        /// assigning "" to a new instance does store it.
        /// </summary>
        private String _OtherInfo;

        public String OtherInfo
        {
            get { return _OtherInfo; }
            set
            {
                if (_OtherInfo == value)
                    return;
                _OtherInfo = value;
            }
        }
        /// <summary>
        /// A status code held as a UInt16; the class defines no named values for it.
        /// </summary>
        private UInt16 _EstatusDischarge;

        public UInt16 EstatusDischarge
        {
            get { return _EstatusDischarge; }
            set
            {
                if (_EstatusDischarge == value)
                    return;
                _EstatusDischarge = value;
            }
        }
        /// <summary>
        /// A bool that defaults to false. Assigning false to a new instance is skipped by the guard
        /// and has no effect.
        /// </summary>
        private Boolean _CodeBar;

        public Boolean CodeBar
        {
            get { return _CodeBar; }
            set
            {
                if (_CodeBar == value)
                    return;
                _CodeBar = value;
            }
        }
        /// <summary>
        /// Reference is a free string, not linked in code to Invoice or PO.
        /// </summary>
        private String _Reference;

        public String Reference
        {
            get { return _Reference; }
            set
            {
                if (_Reference == value)
                    return;
                _Reference = value;
            }
        }
        /// <summary>
        /// InUse is a string rather than a bool, so any text, null or empty, is accepted.
        /// </summary>
        private String _InUse;

        public String InUse
        {
            get { return _InUse; }
            set
            {
                if (_InUse == value)
                    return;
                _InUse = value;
            }
        }
        /// <summary>
        /// ElectronicSignature and CoveOperationNumber are stored as opaque strings; the class
        /// neither creates nor checks them.
        /// </summary>
        private String _ElectronicSignature;

        public String ElectronicSignature
        {
            get { return _ElectronicSignature; }
            set
            {
                if (_ElectronicSignature == value)
                    return;
                _ElectronicSignature = value;
            }
        }
        private String _CoveOperationNumber;

        public String CoveOperationNumber
        {
            get { return _CoveOperationNumber; }
            set
            {
                if (_CoveOperationNumber == value)
                    return;
                _CoveOperationNumber = value;
            }
        }
        /// <summary>
        /// FigureType and InputSource are UInt16 codes with no named values here.
        /// </summary>
        private UInt16 _FigureType;

        public UInt16 FigureType
        {
            get { return _FigureType; }
            set
            {
                if (_FigureType == value)
                    return;
                _FigureType = value;
            }
        }
        private UInt16 _InputSource;

        public UInt16 InputSource
        {
            get { return _InputSource; }
            set
            {
                if (_InputSource == value)
                    return;
                _InputSource = value;
            }
        }
        /// <summary>
        /// UInt16 here, while InventoryAdjust uses a signed Int16 for its creator field, so values
        /// above 32767 fit here but not there.
        /// </summary>
        private UInt16 _CreatedBy;

        public UInt16 CreatedBy
        {
            get { return _CreatedBy; }
            set
            {
                if (_CreatedBy == value)
                    return;
                _CreatedBy = value;
            }
        }
        /// <summary>
        /// Stays at DateTime.MinValue until assigned; no constructor sets it to the current time.
        /// </summary>
        private DateTime _CreatedDate;

        public DateTime CreatedDate
        {
            get { return _CreatedDate; }
            set
            {
                if (_CreatedDate == value)
                    return;
                _CreatedDate = value;
            }
        }
    }
}
