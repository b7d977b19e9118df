// Stand-in for SQL Server: an Entity Framework 6 provider whose SQL is written by
// EntityFramework.SqlServer (manifest token "2008") and run on MariaDB through MySqlConnector.
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Stubs
{
    public class MariaDbProviderServices : DbProviderServices
    {
        public static readonly MariaDbProviderServices Instance = new MariaDbProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "2008";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand sqlCommand = SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            MySqlCommand command = new MySqlCommand(toMariaDb(sqlCommand.CommandText));
            // Only the name, DbType, direction, nullability and value are copied to the
            // MySqlConnector parameter. Size, Precision and Scale of the generated parameter are
            // not carried over.
            foreach (DbParameter sqlParameter in sqlCommand.Parameters)
            {
                MySqlParameter parameter = command.CreateParameter();
                parameter.ParameterName = sqlParameter.ParameterName;
                parameter.DbType = sqlParameter.DbType;
                parameter.Direction = sqlParameter.Direction;
                parameter.IsNullable = sqlParameter.IsNullable;
                parameter.Value = sqlParameter.Value;
                command.Parameters.Add(parameter);
            }
            return CreateCommandDefinition(command);
        }

        // [x] quoting becomes `x`, and a leading SELECT TOP (n) becomes a trailing LIMIT n.
        static string toMariaDb(string sql)
        {
            sql = Regex.Replace(sql, @"\[([^\]]*)\]", "`$1`");
            Match top = Regex.Match(sql, @"^SELECT TOP \((\d+)\) (.*)$", RegexOptions.Singleline);
            if (top.Success)
            {
                sql = "SELECT " + top.Groups[2].Value + " LIMIT " + top.Groups[1].Value;
            }
            return sql;
        }
    }
}
