/*
 * A holder that maps each table type to an int result; because the constructor is internal, only
 * the SQLite assembly can create and fill one.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace SQLite {
    public class CreateTablesResult {
        public System.Collections.Generic.Dictionary<System.Type, int> Results {
            get;
            private set;
        }
        internal CreateTablesResult() {
            Results = new System.Collections.Generic.Dictionary<System.Type, int>();
        }
    }
}
