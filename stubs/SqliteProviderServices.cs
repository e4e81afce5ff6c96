// Stand-in for SQL Server and its EF6 provider (EntityFramework.SqlServer): no SQL Server runs here
// and no EF6 provider for a database that runs here is served. It runs EF6's command trees on SQLite
// through Mono.Data.Sqlite, with SQL Server's provider manifest. Only what the site uses.
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.SqlServer;
using System.IO;
using System.Linq;

namespace MebelSayt.Stubs
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        /// <summary>
        /// Always reports the SQL Server 2008 manifest token without opening the connection,
        /// whereas SqlProviderServices reads the token from the server's version.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "2008";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest("2008");
        }

        /// <summary>
        /// Builds a SqliteCommand, not a SqlCommand. Only query and insert trees are translated:
        /// SqlWriter throws NotSupportedException for update, delete and function trees and for any
        /// expression kind it does not list, where SqlProviderServices translates them.
        /// </summary>
        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new SqliteCommand();
            foreach (var parameter in commandTree.Parameters)
            {
                command.Parameters.Add(new SqliteParameter(parameter.Key));
            }
            command.CommandText = new SqlWriter(command).Write(commandTree);
            return CreateCommandDefinition(command);
        }

        /// <summary>
        /// Writes one CREATE TABLE per entity set with its primary key, using the store type names
        /// with "(max)" removed. Unlike SqlProviderServices, it declares no foreign keys, and an
        /// identity column becomes SQLite's INTEGER PRIMARY KEY AUTOINCREMENT instead of IDENTITY.
        /// </summary>
        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            var script = "";
            foreach (var set in storeItemCollection.GetItems<EntityContainer>().SelectMany(i => i.BaseEntitySets.OfType<EntitySet>()))
            {
                var keys = set.ElementType.KeyMembers.Select(i => i.Name).ToList();
                var columns = new List<string>();
                foreach (var property in set.ElementType.Properties)
                {
                    var facet = property.TypeUsage.Facets.FirstOrDefault(i => i.Name == "StoreGeneratedPattern");
                    if (facet != null && (StoreGeneratedPattern)facet.Value == StoreGeneratedPattern.Identity)
                    {
                        columns.Add(SqlWriter.Quote(property.Name) + " INTEGER PRIMARY KEY AUTOINCREMENT");
                        keys.Clear();
                        continue;
                    }
                    columns.Add(SqlWriter.Quote(property.Name) + " " + property.TypeUsage.EdmType.Name.Replace("(max)", "")
                        + (property.Nullable ? "" : " NOT NULL"));
                }
                if (keys.Count > 0)
                {
                    columns.Add("PRIMARY KEY (" + string.Join(", ", keys.Select(SqlWriter.Quote)) + ")");
                }
                script += "CREATE TABLE " + SqlWriter.Table(set) + " (" + string.Join(", ", columns) + ");\n";
            }
            return script;
        }

        /// <summary>
        /// Creates the folder, then runs the script against the file named by the connection
        /// string, ignoring commandTimeout. SqlProviderServices instead creates the database on the
        /// server.
        /// </summary>
        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileOf(connection)));
            using (var database = new SqliteConnection(connection.ConnectionString))
            {
                database.Open();
                using (var command = new SqliteCommand(DbCreateDatabaseScript("2008", storeItemCollection), database))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// An early Open leaves an empty file behind: only a file with content is a database.
        /// </summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var file = new FileInfo(FileOf(connection));
            return file.Exists && file.Length > 0;
        }

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            // Deletes only the file and ignores commandTimeout, whereas SqlProviderServices drops
            // the database on the server.
            File.Delete(FileOf(connection));
        }

        /// <summary>
        /// The database file, with |DataDirectory| expanded as Mono.Data.Sqlite expands it.
        /// </summary>
        private static string FileOf(DbConnection connection)
        {
            var file = new SqliteConnectionStringBuilder(connection.ConnectionString).DataSource;
            if (file.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
            {
                var directory = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
                file = Path.Combine(string.IsNullOrEmpty(directory) ? AppDomain.CurrentDomain.BaseDirectory : directory,
                    file.Substring(15).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
            }
            return Path.GetFullPath(file);
        }
    }

    /// <summary>
    /// Writes one command tree as SQLite SQL. Every relational expression becomes a SELECT of its own;
    /// the columns of a join are named by their path ("Extent1.Id"). Constants go in as parameters.
    /// </summary>
    internal class SqlWriter
    {
        private readonly SqliteCommand command;
        // Variables written under another name: a Sort's under the Project's above it, an insert's target bare.
        private readonly Dictionary<string, string> aliases = new Dictionary<string, string>();

        public SqlWriter(SqliteCommand command)
        {
            this.command = command;
        }

        public static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        public static string Table(EntitySetBase set)
        {
            return Quote((set as EntitySet)?.Table ?? set.Name);
        }

        public string Write(DbCommandTree tree)
        {
            var query = tree as DbQueryCommandTree;
            if (query != null)
            {
                return Relation(query.Query);
            }
            var insert = tree as DbInsertCommandTree;
            if (insert == null)
            {
                throw new NotSupportedException("Command tree kind " + tree.CommandTreeKind + " is not supported here.");
            }
            aliases[insert.Target.VariableName] = null;
            var clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
            return "INSERT INTO " + Table(((DbScanExpression)insert.Target.Expression).Target) + " (" + string.Join(", ", clauses.Select(i => Scalar(i.Property)))
                + ") VALUES (" + string.Join(", ", clauses.Select(i => Scalar(i.Value))) + ")" + Returning(insert.Returning);
        }

        private string Returning(DbExpression returning)
        {
            // Store-generated values come back through SQLite's RETURNING clause, whereas
            // SqlProviderServices writes an OUTPUT clause or a SELECT of the new row.
            return returning == null ? "" : " RETURNING " + Columns((DbNewInstanceExpression)returning);
        }

        private string Columns(DbNewInstanceExpression row)
        {
            var names = ((RowType)row.ResultType.EdmType).Properties;
            return string.Join(", ", row.Arguments.Select((e, i) => Scalar(e) + " AS " + Quote(names[i].Name)));
        }

        private string From(DbExpressionBinding binding)
        {
            return " FROM (" + Relation(binding.Expression) + ") AS " + Quote(binding.VariableName);
        }

        private string OrderBy(DbSortExpression sort)
        {
            return " ORDER BY " + string.Join(", ", sort.SortOrder.Select(i => Scalar(i.Expression) + (i.Ascending ? "" : " DESC")));
        }

        // The column paths of a row that a join puts out: nested rows are flattened ("Extent1.Id").
        private static IEnumerable<string> Paths(EdmType type, string prefix)
        {
            var row = type as RowType;
            if (row == null)
            {
                return ((StructuralType)type).Members.Select(i => prefix + i.Name);
            }
            return row.Properties.SelectMany(i => i.TypeUsage.EdmType is PrimitiveType
                ? new[] { prefix + i.Name } : Paths(i.TypeUsage.EdmType, prefix + i.Name + "."));
        }

        private static EdmType Element(DbExpression set)
        {
            return ((CollectionType)set.ResultType.EdmType).TypeUsage.EdmType;
        }

        private string Relation(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    return "SELECT * FROM " + Table(((DbScanExpression)e).Target);
                case DbExpressionKind.Filter:
                    var filter = (DbFilterExpression)e;
                    return "SELECT *" + From(filter.Input) + " WHERE " + Scalar(filter.Predicate);
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)e;
                    var sorted = project.Input.Expression as DbSortExpression;
                    if (sorted == null)
                    {
                        return "SELECT " + Columns((DbNewInstanceExpression)project.Projection) + From(project.Input);
                    }
                    // The order must stand on the outer SELECT: the Sort is read under the Project's name.
                    aliases[sorted.Input.VariableName] = project.Input.VariableName;
                    return "SELECT " + Columns((DbNewInstanceExpression)project.Projection) + " FROM (" + Relation(sorted.Input.Expression)
                        + ") AS " + Quote(project.Input.VariableName) + OrderBy(sorted);
                case DbExpressionKind.Sort:
                    var sort = (DbSortExpression)e;
                    return "SELECT *" + From(sort.Input) + OrderBy(sort);
                case DbExpressionKind.Limit:
                    var limit = (DbLimitExpression)e;
                    return Relation(limit.Argument) + " LIMIT " + Scalar(limit.Limit);
                case DbExpressionKind.LeftOuterJoin:
                    var join = (DbJoinExpression)e;
                    var columns = new[] { join.Left, join.Right }.SelectMany(b => Paths(Element(b.Expression), "")
                        .Select(p => Quote(b.VariableName) + "." + Quote(p) + " AS " + Quote(b.VariableName + "." + p)));
                    return "SELECT " + string.Join(", ", columns) + " FROM (" + Relation(join.Left.Expression) + ") AS " + Quote(join.Left.VariableName)
                        + " LEFT OUTER JOIN (" + Relation(join.Right.Expression) + ") AS " + Quote(join.Right.VariableName) + " ON " + Scalar(join.JoinCondition);
                case DbExpressionKind.GroupBy:
                    var group = (DbGroupByExpression)e;
                    aliases[group.Input.GroupVariableName] = group.Input.VariableName;
                    var names = ((RowType)Element(group)).Properties;
                    var output = group.Keys.Select(Scalar).Concat(group.Aggregates.Select(Aggregate)).Select((s, i) => s + " AS " + Quote(names[i].Name));
                    return "SELECT " + string.Join(", ", output) + " FROM (" + Relation(group.Input.Expression) + ") AS " + Quote(group.Input.VariableName)
                        + (group.Keys.Count > 0 ? " GROUP BY " + string.Join(", ", group.Keys.Select(Scalar)) : "");
                case DbExpressionKind.NewInstance:
                    // A set written out in the tree, such as the one row {1} under Any().
                    return string.Join(" UNION ALL ", ((DbNewInstanceExpression)e).Arguments.Select(i => "SELECT " + Scalar(i) + " AS \"X\""));
                default:
                    throw new NotSupportedException("Expression kind " + e.ExpressionKind + " is not supported here.");
            }
        }

        private string Aggregate(DbAggregate aggregate)
        {
            var function = ((DbFunctionAggregate)aggregate).Function;
            return function.Name + "(" + string.Join(", ", aggregate.Arguments.Select(Scalar)) + ")";
        }

        private string Scalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Property:
                    var path = new List<string>();
                    while (e.ExpressionKind == DbExpressionKind.Property)
                    {
                        path.Insert(0, ((DbPropertyExpression)e).Property.Name);
                        e = ((DbPropertyExpression)e).Instance;
                    }
                    var variable = ((DbVariableReferenceExpression)e).VariableName;
                    var name = aliases.ContainsKey(variable) ? aliases[variable] : variable;
                    return (name == null ? "" : Quote(name) + ".") + Quote(string.Join(".", path));
                case DbExpressionKind.Constant:
                    var parameter = new SqliteParameter("c" + command.Parameters.Count, ((DbConstantExpression)e).Value);
                    command.Parameters.Add(parameter);
                    return "@" + parameter.ParameterName;
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Equals:
                    return "(" + Scalar(((DbComparisonExpression)e).Left) + " = " + Scalar(((DbComparisonExpression)e).Right) + ")";
                case DbExpressionKind.And:
                    return "(" + Scalar(((DbAndExpression)e).Left) + " AND " + Scalar(((DbAndExpression)e).Right) + ")";
                case DbExpressionKind.Or:
                    return "(" + Scalar(((DbOrExpression)e).Left) + " OR " + Scalar(((DbOrExpression)e).Right) + ")";
                case DbExpressionKind.Not:
                    return "(NOT " + Scalar(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + Scalar(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.IsEmpty:
                    return "(NOT EXISTS (" + Relation(((DbIsEmptyExpression)e).Argument) + "))";
                case DbExpressionKind.Case:
                    var test = (DbCaseExpression)e;
                    return "CASE" + string.Concat(test.When.Select((w, i) => " WHEN " + Scalar(w) + " THEN " + Scalar(test.Then[i])))
                        + " ELSE " + Scalar(test.Else) + " END";
                default:
                    throw new NotSupportedException("Expression kind " + e.ExpressionKind + " is not supported here.");
            }
        }
    }
}
