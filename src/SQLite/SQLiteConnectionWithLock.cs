/*
 * An SQLite connection with a per-connection lock handed out as a disposable: Lock enters a
 * Monitor on a private object and disposing the wrapper exits it, so callers wrap their work in a
 * using block.
 */
using System;
using System.Linq.Expressions;
using System.Threading;

namespace SQLite
{
    class SQLiteConnectionWithLock : SQLiteConnection
    {
        readonly object _lockPoint = new object();

        public SQLiteConnectionWithLock(SQLiteConnectionString connectionString, SQLiteOpenFlags openFlags)
            : base(connectionString.DatabasePath, openFlags, connectionString.StoreDateTimeAsTicks)
        {

        }

        public IDisposable Lock()
        {
            return new LockWrapper(_lockPoint);
        }

        class LockWrapper : IDisposable
        {
            object _lockPoint;

            public LockWrapper(object lockPoint)
            {
                _lockPoint = lockPoint;
                Monitor.Enter(_lockPoint);
            }

            public void Dispose()
            {
                // Dispose must run on the thread that called Lock, because Monitor.Exit throws
                // otherwise.
                Monitor.Exit(_lockPoint);
            }
        }
    }
}
