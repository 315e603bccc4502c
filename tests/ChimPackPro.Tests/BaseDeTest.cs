using System;
using System.IO;

namespace ChimPackPro.Tests
{
    /// <summary>The SQL text the start builds the program's database from (data/ChimPackPro.sql, copied beside the tests).</summary>
    static class BaseDeTest
    {
        public static string Sql => File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "ChimPackPro.sql"));
    }
}
