using System;
using System.IO;
using DBUtility;
using SqlServer;
using Xunit;

// sqlHelper.conn is one static setting: the tests take turns
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace sqlService.Tests
{
    /// <summary>
    /// Each test gets its own SQL Server stand-in with the schema, and points sqlHelper.conn at it
    /// </summary>
    public abstract class dbTest : IDisposable
    {
        private readonly tdsServer server;

        protected dbTest()
        {
            server = new tdsServer(0, Path.Combine(AppContext.BaseDirectory, "schema.sql"));
            server.start();
            sqlHelper.conn = "Data Source=127.0.0.1," + server.port + ";Initial Catalog=blog;User ID=blog;Password=blog;Connect Timeout=5";
        }

        public void Dispose()
        {
            server.stop();
        }
    }
}
