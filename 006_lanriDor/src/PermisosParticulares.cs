/*
 * Holds thirteen independent Boolean flags, all ending in A24, plus an int named form. Each flag
 * sits behind a property whose setter skips the write when the value is unchanged and otherwise
 * stores it. The class is internal, so only code in this assembly can create or read it. The empty
 * constructor leaves every flag false and form at 0, so each flag reads false until a caller turns
 * it on.
 */
using System;

namespace lanriDor
{
    class PermisosParticulares
    {
        public PermisosParticulares()
        { }

        /// <summary>
        /// Each flag is stored separately and setting one never changes another, so any relation
        /// between them, such as AuthorizeA24 and UnauthorizeA24 or CoveA24 and CancelCoveA24, is
        /// left to the code that fills the object.
        /// </summary>
        private Boolean _AddA24;
        public Boolean AddA24
        {
            get { return _AddA24; }
            // The equality check only avoids rewriting an identical value; nothing runs after it,
            // so setting the property is equivalent to writing the field.
            set
            {
                if (_AddA24 == value)
                    return;

                _AddA24 = value; 
                
            }
        }

        private Boolean _EditA24;
        public Boolean EditA24
        {
            get { return _EditA24; }
            set
            {
                if (_EditA24 == value)
                    return;

                _EditA24 = value; 
                
            }
        }

        private Boolean _DeleteA24;
        public Boolean DeleteA24
        {
            get { return _DeleteA24; }
            set
            {
                if (_DeleteA24 == value)
                    return;

                _DeleteA24 = value; 
                
            }
        }

        private Boolean _CloneA24;
        public Boolean CloneA24
        {
            get { return _CloneA24; }
            set
            {
                if (_CloneA24 == value)
                    return;

                _CloneA24 = value; 
                
            }
        }
        
        private Boolean _AttachA24;
        public Boolean AttachA24
        {
            get { return _AttachA24; }
            set
            {
                if (_AttachA24 == value)
                    return;

                _AttachA24 = value; 
                
            }
        }
        
        private Boolean _CalculateA24;
        public Boolean CalculateA24
        {
            get { return _CalculateA24; }
            set
            {
                if (_CalculateA24 == value)
                    return;

                _CalculateA24 = value; 
                
            }
        }

        private Boolean _CoveA24;
        public Boolean CoveA24
        {
            get { return _CoveA24; }
            set
            {
                if (_CoveA24 == value)
                    return;

                _CoveA24 = value; 
                
            }
        }
        
        private Boolean _CancelCoveA24;
        public Boolean CancelCoveA24
        {
            get { return _CancelCoveA24; }
            set
            {
                if (_CancelCoveA24 == value)
                    return;

                _CancelCoveA24 = value; 
                
            }
        }
        
        
        private Boolean _AuthorizeA24;
        public Boolean AuthorizeA24
        {
            get { return _AuthorizeA24; }
            set
            {
                if (_AuthorizeA24 == value)
                    return;

                _AuthorizeA24 = value; 
                
            }
        }

        private Boolean _UnauthorizeA24;
        public Boolean UnauthorizeA24
        {
            get { return _UnauthorizeA24; }
            set
            {
                if (_UnauthorizeA24 == value)
                    return;

                _UnauthorizeA24 = value; 
                
            }
        }
        
        private Boolean _FindA24;
        public Boolean FindA24
        {
            get { return _FindA24; }
            set
            {
                if (_FindA24 == value)
                    return;

                _FindA24 = value; 
                
            }
        }

        /// <summary>
        /// ReportGralA24 and ReportsA24 are two distinct flags, and reading one tells nothing about
        /// the other.
        /// </summary>
        private Boolean _ReportGralA24;
        public Boolean ReportGralA24
        {
            get { return _ReportGralA24; }
            set
            {
                if (_ReportGralA24 == value)
                    return;

                _ReportGralA24 = value; 
                
            }
        }
        
        private Boolean _ReportsA24;
        public Boolean ReportsA24
        {
            get { return _ReportsA24; }
            set
            {
                if (_ReportsA24 == value)
                    return;

                _ReportsA24 = value; 
                
            }
        }

        /// <summary>
        /// An int rather than a flag; no range is checked, so any Int32 value is stored as given.
        /// </summary>
        private int _form;
        public int form
        {
            get { return _form; }
            set
            {
                if (_form == value)
                    return;

                _form = value; 
                
            }
        }

    }    
}
