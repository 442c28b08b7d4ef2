// Stands in for SQL Server's CHARINDEX(find, text), which System.Data.SQLite.EF6 writes for string.Contains and
// Debian's libsqlite3 lacks: the 1-based position of find in text, 0 when absent, ignoring case as the
// SQL Server collation did. System.Data.SQLite registers it by its attribute.
namespace Tutorial_Site.Models
{
    using System;
    using System.Data.SQLite;

    [SQLiteFunction(Name = "CHARINDEX", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class CharIndex : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return args[1].ToString().IndexOf(args[0].ToString(), StringComparison.OrdinalIgnoreCase) + 1;
        }
    }
}
