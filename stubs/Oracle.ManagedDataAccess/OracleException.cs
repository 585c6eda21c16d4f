// Stand-in for the Oracle client (Oracle.ManagedDataAccess): the exception raised for every
// failure of the stand-in, with an Oracle-style "ORA-nnnnn: text" message.
using System;
using System.Data.Common;

namespace Oracle.ManagedDataAccess.Client
{
    public sealed class OracleException : DbException
    {
        internal OracleException(string message) : base(message) { }

        internal OracleException(string message, Exception inner) : base(message, inner) { }
    }
}
