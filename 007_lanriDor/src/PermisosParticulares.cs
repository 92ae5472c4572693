/*
 * Holds thirteen Boolean flags, one for each action named by its property, such as add, edit,
 * delete and clone, plus an int form value. No logic links any of them. A new object starts with
 * every flag false and form at 0, and each flag reads false until it is set.
 */
using System;

namespace lanriDor
{
    /// <summary>
    /// With no access modifier, the class is internal and visible only inside its own assembly.
    /// </summary>
    class PermisosParticulares
    {
        /// <summary>
        /// Every flag defaults to false when the object is created, because no constructor sets
        /// them.
        /// </summary>
        private Boolean _AddA24;
        private Boolean _EditA24;
        private Boolean _DeleteA24;
        private Boolean _CloneA24;
        private Boolean _AttachA24;
        private Boolean _CalculateA24;
        /// <summary>
        /// CoveA24 and CancelCoveA24 are independent, so granting one neither grants nor revokes
        /// the other.
        /// </summary>
        private Boolean _CoveA24;
        private Boolean _CancelCoveA24;
        /// <summary>
        /// AuthorizeA24 and UnauthorizeA24 are separate flags, and nothing stops both from being
        /// true, or both false, at once.
        /// </summary>
        private Boolean _AuthorizeA24;
        private Boolean _UnauthorizeA24;
        private Boolean _FindA24;
        /// <summary>
        /// ReportGralA24 and ReportsA24 are two distinct flags with no link between them.
        /// </summary>
        private Boolean _ReportGralA24;
        private Boolean _ReportsA24;
        /// <summary>
        /// form is a plain int with no range check and is the only member that is not Boolean.
        /// </summary>
        private int _form;

        public Boolean AddA24
        {
            get { return _AddA24; }
            set
            {
                // The comparison skips storing an unchanged value. No event or other side effect
                // is attached, so every setter here acts as a direct assignment.
                if (_AddA24 != value)
                {
                    _AddA24 = value;
                }
            }
        }

        public Boolean EditA24
        {
            get { return _EditA24; }
            set
            {
                if (_EditA24 != value)
                {
                    _EditA24 = value;
                }
            }
        }

        public Boolean DeleteA24
        {
            get { return _DeleteA24; }
            set
            {
                if (_DeleteA24 != value)
                {
                    _DeleteA24 = value;
                }
            }
        }

        public Boolean CloneA24
        {
            get { return _CloneA24; }
            set
            {
                if (_CloneA24 != value)
                {
                    _CloneA24 = value;
                }
            }
        }

        public Boolean AttachA24
        {
            get { return _AttachA24; }
            set
            {
                if (_AttachA24 != value)
                {
                    _AttachA24 = value;
                }
            }
        }

        public Boolean CalculateA24
        {
            get { return _CalculateA24; }
            set
            {
                if (_CalculateA24 != value)
                {
                    _CalculateA24 = value;
                }
            }
        }

        public Boolean CoveA24
        {
            get { return _CoveA24; }
            set
            {
                if (_CoveA24 != value)
                {
                    _CoveA24 = value;
                }
            }
        }

        public Boolean CancelCoveA24
        {
            get { return _CancelCoveA24; }
            set
            {
                if (_CancelCoveA24 != value)
                {
                    _CancelCoveA24 = value;
                }
            }
        }

        public Boolean AuthorizeA24
        {
            get { return _AuthorizeA24; }
            set
            {
                if (_AuthorizeA24 != value)
                {
                    _AuthorizeA24 = value;
                }
            }
        }

        public Boolean UnauthorizeA24
        {
            get { return _UnauthorizeA24; }
            set
            {
                if (_UnauthorizeA24 != value)
                {
                    _UnauthorizeA24 = value;
                }
            }
        }

        public Boolean FindA24
        {
            get { return _FindA24; }
            set
            {
                if (_FindA24 != value)
                {
                    _FindA24 = value;
                }
            }
        }

        public Boolean ReportGralA24
        {
            get { return _ReportGralA24; }
            set
            {
                if (_ReportGralA24 != value)
                {
                    _ReportGralA24 = value;
                }
            }
        }

        public Boolean ReportsA24
        {
            get { return _ReportsA24; }
            set
            {
                if (_ReportsA24 != value)
                {
                    _ReportsA24 = value;
                }
            }
        }

        public int form
        {
            get { return _form; }
            set
            {
                // Any int is stored, negative values included.
                if (_form != value)
                {
                    _form = value;
                }
            }
        }
    }
}
