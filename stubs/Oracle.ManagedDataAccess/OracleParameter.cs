// Stand-in for the Oracle client (Oracle.ManagedDataAccess): parameters as the project adds them.
using System.Collections.Generic;

namespace Oracle.ManagedDataAccess.Client
{
    public enum OracleDbType { Date = 106, Int32 = 112, Int64 = 113, NVarchar2 = 119, Varchar2 = 126 }

    public class OracleParameter
    {
        internal readonly string Name;
        internal readonly OracleDbType? Type;

        public OracleParameter(string parameterName, OracleDbType type)
        {
            Name = parameterName;
            Type = type;
        }

        /// <summary>
        /// Type stays null with this constructor, and the value's .NET type alone decides the
        /// conversion. The Oracle class infers an OracleDbType from the value.
        /// </summary>
        public OracleParameter(string parameterName, object obj)
        {
            Name = parameterName;
            Value = obj;
        }

        public object Value { get; set; }
    }

    public class OracleParameterCollection
    {
        internal readonly List<OracleParameter> Items = new List<OracleParameter>();

        public OracleParameter Add(OracleParameter param)
        {
            Items.Add(param);
            return param;
        }

        public OracleParameter Add(string name, OracleDbType dbType) => Add(new OracleParameter(name, dbType));

        public OracleParameter Add(string name, object val) => Add(new OracleParameter(name, val));

        public void Clear() => Items.Clear();
    }
}
