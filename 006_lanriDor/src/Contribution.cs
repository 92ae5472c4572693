/*
 * Holds an ID, a payment reference and an amount for one contribution, as an internal class with
 * guarded setters and only the implicit constructor.
 */
using System;

namespace lanriDor
{
    class Contribution
    {
        private UInt32 _ID_Contribution;

        public UInt32 ID_Contribution
        {
            get { return _ID_Contribution; }
            set
            {
                if (_ID_Contribution == value)
                    return;
                _ID_Contribution = value;
            }
        }
        /// <summary>
        /// Unlike ID_Contribution this is a string, so it can hold non-numeric references and
        /// defaults to null rather than 0.
        /// </summary>
        private String _ID_Payment;

        public String ID_Payment
        {
            get { return _ID_Payment; }
            set
            {
                if (_ID_Payment == value)
                    return;
                _ID_Payment = value;
            }
        }
        private decimal _Ammount;

        public decimal Ammount
        {
            get { return _Ammount; }
            set
            {
                if (_Ammount == value)
                    return;
                _Ammount = value;
            }
        }
    }
}
