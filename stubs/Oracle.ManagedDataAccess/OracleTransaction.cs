// Stand-in for the Oracle client (Oracle.ManagedDataAccess): a local transaction of a
// connection. Every command run on that connection until Commit or Rollback belongs to it, as
// in Oracle; disposing it without Commit rolls it back.
using System;
using System.Data.SQLite;

namespace Oracle.ManagedDataAccess.Client
{
    public sealed class OracleTransaction : IDisposable
    {
        private SQLiteTransaction sqlite;

        internal OracleTransaction(SQLiteTransaction sqlite)
        {
            this.sqlite = sqlite;
        }

        public void Commit()
        {
            sqlite.Commit();
            Dispose();
        }

        public void Rollback()
        {
            sqlite.Rollback();
            Dispose();
        }

        public void Dispose()
        {
            sqlite?.Dispose();
            sqlite = null;
        }
    }
}
