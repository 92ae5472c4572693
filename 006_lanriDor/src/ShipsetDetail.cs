/*
 * Holds one ShipsetDetail line: a cicode with its id and description, quantity, cost, SubTotal,
 * Balance, a unit id, an exported flag, the pedimentoNo, pedimentoDate and aduana fields, and
 * qtyUsed. Each property's setter skips an unchanged value and otherwise stores it. No member
 * computes anything, so SubTotal and Balance hold whatever callers assign and do not follow
 * Cantidad or Costo.
 */
using System;

namespace lanriDor
{
    public class ShipsetDetail
    {
        /// <summary>
        /// All backing fields are grouped here ahead of their properties. An unset instance has
        /// null strings, zero numbers, exported false and pedimentoDate equal to DateTime.MinValue.
        /// </summary>
        private long _Id_cicode;
        private string _cicode;
        private string _Descripcion;
        private decimal _Cantidad;
        private decimal _Costo;
        private decimal _SubTotal;
        private decimal _Balance;
        private string _ID_UMC;
        private bool _exported;
        private string _pedimentoNo;
        private DateTime _pedimentoDate;
        private string _aduana;
        /// <summary>
        /// qtyUsed is a long while Cantidad and Balance are decimal. Mixing them promotes qtyUsed
        /// to decimal, but storing a decimal result back into qtyUsed needs an explicit cast, which
        /// drops the fraction: 2.7 becomes 2.
        /// </summary>
        private long _qtyUsed;

        public long Id_cicode
        {
            get { return _Id_cicode; }
            set
            {
                if (_Id_cicode == value)
                    return;

                _Id_cicode = value; 
                
            }
        }

        public string cicode
        {
            get { return _cicode; }
            set
            {
                if (_cicode == value)
                    return;

                _cicode = value; 
                
            }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            set
            {
                if (_Descripcion == value)
                    return;

                _Descripcion = value; 
                
            }
        }

        public decimal Cantidad
        {
            get { return _Cantidad; }
            set
            {
                if (_Cantidad == value)
                    return;

                _Cantidad = value; 
                
            }
        }

        public decimal Costo
        {
            get { return _Costo; }
            set
            {
                if (_Costo == value)
                    return;

                _Costo = value; 
                
            }
        }

        /// <summary>
        /// Stored, not derived: setting Cantidad to 3 and Costo to 2 leaves SubTotal at its
        /// previous value until a caller assigns 6.
        /// </summary>
        public decimal SubTotal
        {
            get { return _SubTotal; }
            set
            {
                if (_SubTotal == value)
                    return;

                _SubTotal = value; 
                
            }
        }

        public decimal Balance
        {
            get { return _Balance; }
            set
            {
                if (_Balance == value)
                    return;

                _Balance = value; 
                
            }
        }

        public string ID_UMC
        {
            get { return _ID_UMC; }
            set
            {
                if (_ID_UMC == value)
                    return;

                _ID_UMC = value; 
                
            }
        }

        public bool exported
        {
            get { return _exported; }
            set
            {
                if (_exported == value)
                    return;

                _exported = value; 
                
            }
        }

        public string pedimentoNo
        {
            get { return _pedimentoNo; }
            set
            {
                if (_pedimentoNo == value)
                    return;

                _pedimentoNo = value; 
                
            }
        }

        public DateTime pedimentoDate
        {
            get { return _pedimentoDate; }
            set
            {
                if (_pedimentoDate == value)
                    return;

                _pedimentoDate = value; 
                
            }
        }

        public string aduana
        {
            get { return _aduana; }
            set
            {
                if (_aduana == value)
                    return;

                _aduana = value; 
                
            }
        }

        public long qtyUsed
        {
            get { return _qtyUsed; }
            set
            {
                if (_qtyUsed == value)
                    return;

                _qtyUsed = value; 
                
            }
        }
    }
}
