// Stand-in for SQL Server, which can't be had here. A DbProviderFactory, registered in Web.config,
// that hands the portal's T-SQL on to SQLite (Mono.Data.Sqlite): each database is one SQLite file.
// The T-SQL forms the pages use are rewritten outside quoted strings: "select top N ..." becomes
// "select ... limit N", "otherdb..view" (another database on the same server) is read as "view",
// and DATEDIFF(day, a, b) and getdate() are SQLite functions. A date without a time is stored as
// 'yyyy-MM-dd', so that comparing it with such a string works as on SQL Server. Adapter and command
// builder are Mono.Data.Sqlite's own.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Stubs
{
	/// <summary>
	/// Unlike SqlClientFactory, this factory does not override CreateCommand or CreateParameter, so
	/// those calls give null from the DbProviderFactory base; commands come from a connection's
	/// CreateCommand.
	/// </summary>
	public sealed class SqlServerFactory : DbProviderFactory
	{
		public static readonly SqlServerFactory Instance = new SqlServerFactory();

		public override DbConnection CreateConnection()
		{
			return new SqlServerConnection();
		}

		public override DbDataAdapter CreateDataAdapter()
		{
			return new SqliteDataAdapter();
		}

		public override DbCommandBuilder CreateCommandBuilder()
		{
			return new SqliteCommandBuilder();
		}
	}

	public sealed class SqlServerConnection : DbConnection
	{
		internal readonly SqliteConnection Inner = new SqliteConnection();

		static SqlServerConnection()
		{
			SqliteFunction.RegisterFunction(typeof(DateDiffFunction));
			SqliteFunction.RegisterFunction(typeof(GetDateFunction));
		}

		public override string ConnectionString
		{
			get { return Inner.ConnectionString; }
			set { Inner.ConnectionString = value; }
		}

		public override string Database { get { return Inner.Database; } }
		public override string DataSource { get { return Inner.DataSource; } }
		public override string ServerVersion { get { return Inner.ServerVersion; } }
		public override ConnectionState State { get { return Inner.State; } }

		public override void ChangeDatabase(string databaseName)
		{
			Inner.ChangeDatabase(databaseName);
		}

		public override void Open()
		{
			Inner.Open();
		}

		public override void Close()
		{
			Inner.Close();
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return Inner.BeginTransaction(isolationLevel);
		}

		protected override DbCommand CreateDbCommand()
		{
			return new SqlServerCommand(this, Inner.CreateCommand());
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Inner.Dispose();
			base.Dispose(disposing);
		}
	}

	public sealed class SqlServerCommand : DbCommand
	{
		private static readonly Regex Top = new Regex(@"^\s*select\s+top\s+(\d+)\s", RegexOptions.IgnoreCase);
		private static readonly Regex OtherDatabase = new Regex(@"\b[A-Za-z_]\w*\.\.(?=[A-Za-z_\[])");
		private static readonly Regex DateDiff = new Regex(@"\bDATEDIFF\s*\(\s*(\w+)\s*,", RegexOptions.IgnoreCase);
		private readonly SqliteCommand inner;
		private SqlServerConnection connection;

		internal SqlServerCommand(SqlServerConnection connection, SqliteCommand inner)
		{
			this.connection = connection;
			this.inner = inner;
		}

		/// <summary>
		/// The T-SQL as SQLite reads it; quoted strings are left as they are.
		/// </summary>
		public static string Translate(string sql)
		{
			if (sql == null)
				return null;
			string[] parts = sql.Split('\'');
			string limit = "";
			for (int i = 0; i < parts.Length; i += 2)
			{
				if (i == 0)
				{
					// Only a statement that opens with select top gets a limit; a top in a
					// subquery, in a union branch or after a leading comment reaches SQLite
					// unchanged, whereas SQL Server accepts it anywhere.
					Match top = Top.Match(parts[0]);
					if (top.Success)
					{
						limit = " limit " + top.Groups[1].Value;
						parts[0] = parts[0].Substring(0, top.Index) + "select " + parts[0].Substring(top.Length);
					}
				}
				parts[i] = DateDiff.Replace(OtherDatabase.Replace(parts[i], ""), "DATEDIFF('$1',");
			}
			return string.Join("'", parts) + limit;
		}

		public override string CommandText
		{
			get { return inner.CommandText; }
			set { inner.CommandText = Translate(value); }
		}

		public override int CommandTimeout
		{
			get { return inner.CommandTimeout; }
			set { inner.CommandTimeout = value; }
		}

		public override CommandType CommandType
		{
			get { return inner.CommandType; }
			set { inner.CommandType = value; }
		}

		public override bool DesignTimeVisible
		{
			get { return inner.DesignTimeVisible; }
			set { inner.DesignTimeVisible = value; }
		}

		public override UpdateRowSource UpdatedRowSource
		{
			get { return inner.UpdatedRowSource; }
			set { inner.UpdatedRowSource = value; }
		}

		protected override DbConnection DbConnection
		{
			get { return connection; }
			set
			{
				connection = (SqlServerConnection)value;
				inner.Connection = connection == null ? null : connection.Inner;
			}
		}

		protected override DbParameterCollection DbParameterCollection
		{
			get { return inner.Parameters; }
		}

		protected override DbTransaction DbTransaction
		{
			get { return inner.Transaction; }
			set { inner.Transaction = (SqliteTransaction)value; }
		}

		public override void Cancel()
		{
			inner.Cancel();
		}

		public override void Prepare()
		{
			inner.Prepare();
		}

		protected override DbParameter CreateDbParameter()
		{
			return inner.CreateParameter();
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			StoreDates();
			return inner.ExecuteReader(behavior);
		}

		public override int ExecuteNonQuery()
		{
			StoreDates();
			return inner.ExecuteNonQuery();
		}

		public override object ExecuteScalar()
		{
			StoreDates();
			return inner.ExecuteScalar();
		}

		private void StoreDates()
		{
			foreach (SqliteParameter parameter in inner.Parameters)
			{
				if (!(parameter.Value is DateTime))
					continue;
				DateTime value = (DateTime)parameter.Value;
				parameter.DbType = DbType.String;
				// Unlike SqlCommand, the parameter itself is changed, so after execution its Value
				// reads back as a string, and fractional seconds are dropped, which SQL Server's
				// datetime keeps.
				parameter.Value = value.ToString(value.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			}
		}
	}

	/// <summary>
	/// DATEDIFF(day, start, end): whole days from start's date to end's date.
	/// </summary>
	[SqliteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
	public sealed class DateDiffFunction : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			// Any datepart other than day throws, whereas SQL Server also takes year, month, hour
			// and others, and the result is a long rather than SQL Server's int.
			if (!"day".Equals(args[0] as string, StringComparison.OrdinalIgnoreCase))
				throw new NotSupportedException("DATEDIFF datepart " + args[0]);
			if (args[1] == DBNull.Value || args[2] == DBNull.Value)
				return DBNull.Value;
			DateTime start = Convert.ToDateTime(args[1], CultureInfo.InvariantCulture);
			DateTime end = Convert.ToDateTime(args[2], CultureInfo.InvariantCulture);
			return (long)(end.Date - start.Date).TotalDays;
		}
	}

	[SqliteFunction(Name = "getdate", Arguments = 0, FuncType = FunctionType.Scalar)]
	public sealed class GetDateFunction : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			return DateTime.Now;
		}
	}
}
