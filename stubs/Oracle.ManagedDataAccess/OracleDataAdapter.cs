// Stand-in for the Oracle client (Oracle.ManagedDataAccess): fills a DataTable from a query.
using System;
using System.Data;

namespace Oracle.ManagedDataAccess.Client
{
    public class OracleDataAdapter : IDisposable
    {
        public OracleDataAdapter(OracleCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OracleDataAdapter(string selectCommandText, OracleConnection selectConnection)
        {
            SelectCommand = new OracleCommand(selectCommandText, selectConnection);
        }

        public OracleCommand SelectCommand { get; }

        public int Fill(DataTable dataTable)
        {
            int before = dataTable.Rows.Count;
            // This Fill does not open a closed connection. DbDataAdapter.Fill opens the connection
            // itself and closes it again afterwards.
            using (OracleDataReader reader = SelectCommand.ExecuteReader())
                dataTable.Load(reader);
            return dataTable.Rows.Count - before;
        }

        public void Dispose() { }
    }
}
