// Stand-in for the Oracle client (Oracle.ManagedDataAccess): the reader over a result that the
// command has already read in full. The members beyond Read/IsDBNull/GetDecimal/GetString/Close
// are the ones DataTable.Load needs.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;

namespace Oracle.ManagedDataAccess.Client
{
    public sealed class OracleDataReader : DbDataReader
    {
        private readonly DataTableReader r;

        internal OracleDataReader(DataTable table)
        {
            r = table.CreateDataReader();
        }

        public override bool Read() => r.Read();
        public override bool IsDBNull(int i) => r.IsDBNull(i);
        /// <summary>
        /// GetDecimal converts whatever the column holds, text or double included. The Oracle
        /// reader's GetDecimal throws InvalidCastException for a column that is not numeric.
        /// </summary>
        public override decimal GetDecimal(int i) => Convert.ToDecimal(r.GetValue(i));
        public override string GetString(int i) => r.GetString(i);
        public override void Close() => r.Close();

        public override int Depth => 0;
        public override int FieldCount => r.FieldCount;
        public override bool HasRows => r.HasRows;
        public override bool IsClosed => r.IsClosed;
        public override int RecordsAffected => -1;
        public override object this[int i] => r[i];
        public override object this[string name] => r[name];
        public override bool NextResult() => false;
        public override DataTable GetSchemaTable() => r.GetSchemaTable();
        public override string GetName(int i) => r.GetName(i);
        public override int GetOrdinal(string name) => r.GetOrdinal(name);
        public override Type GetFieldType(int i) => r.GetFieldType(i);
        public override string GetDataTypeName(int i) => r.GetDataTypeName(i);
        public override object GetValue(int i) => r.GetValue(i);
        public override int GetValues(object[] values) => r.GetValues(values);
        public override IEnumerator GetEnumerator() => r.GetEnumerator();
        public override bool GetBoolean(int i) => r.GetBoolean(i);
        public override byte GetByte(int i) => r.GetByte(i);
        public override long GetBytes(int i, long offset, byte[] buffer, int at, int length) => r.GetBytes(i, offset, buffer, at, length);
        public override char GetChar(int i) => r.GetChar(i);
        public override long GetChars(int i, long offset, char[] buffer, int at, int length) => r.GetChars(i, offset, buffer, at, length);
        public override DateTime GetDateTime(int i) => r.GetDateTime(i);
        public override double GetDouble(int i) => r.GetDouble(i);
        public override float GetFloat(int i) => r.GetFloat(i);
        public override Guid GetGuid(int i) => r.GetGuid(i);
        public override short GetInt16(int i) => r.GetInt16(i);
        public override int GetInt32(int i) => r.GetInt32(i);
        public override long GetInt64(int i) => r.GetInt64(i);
    }
}
