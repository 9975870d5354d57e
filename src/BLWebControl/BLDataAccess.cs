using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace BLWebControl
{
	/// <summary>
	/// 数据访问：runs SQL on one connection string of Web.config, through the DbProviderFactory
	/// that its providerName names. Values given after the SQL are bound as @p0, @p1 ...
	/// </summary>
	public class BLDataAccess
	{
		private DbProviderFactory factory;
		private string connectionString;

		public BLDataAccess(string connectionName)
		{
			ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[connectionName];
			factory = DbProviderFactories.GetFactory(settings.ProviderName);
			connectionString = settings.ConnectionString;
		}

		private DbConnection Open()
		{
			DbConnection connection = factory.CreateConnection();
			connection.ConnectionString = connectionString;
			connection.Open();
			return connection;
		}

		private static DbCommand CreateCommand(DbConnection connection, string sql, object[] values)
		{
			DbCommand command = connection.CreateCommand();
			command.CommandText = sql;
			for (int i = 0; i < values.Length; i++)
			{
				DbParameter parameter = command.CreateParameter();
				parameter.ParameterName = "@p" + i;
				parameter.Value = values[i] ?? DBNull.Value;
				command.Parameters.Add(parameter);
			}
			return command;
		}

		/// <summary>
		/// 执行SQL语句（可含多条语句）
		/// </summary>
		public int ExeSql(string sql, params object[] values)
		{
			using (DbConnection connection = Open())
				return CreateCommand(connection, sql, values).ExecuteNonQuery();
		}

		public DataSet ExeSqlForDataSet(string sql, string tableName, params object[] values)
		{
			using (DbConnection connection = Open())
			{
				DbDataAdapter adapter = factory.CreateDataAdapter();
				adapter.SelectCommand = CreateCommand(connection, sql, values);
				DataSet ds = new DataSet();
				adapter.Fill(ds, tableName);
				return ds;
			}
		}

		/// <summary>
		/// 第一行第一列的值，无记录时为空串
		/// </summary>
		public string ExeSqlForString(string sql, params object[] values)
		{
			using (DbConnection connection = Open())
			{
				object value = CreateCommand(connection, sql, values).ExecuteScalar();
				return value == null || value == DBNull.Value ? "" : value.ToString();
			}
		}

		/// <summary>
		/// Writes the changes of ds's table back through a command builder over sql, the select
		/// the table was loaded with; rows are found by their key alone.
		/// </summary>
		public int Update(string sql, string tableName, DataSet ds)
		{
			using (DbConnection connection = Open())
			{
				DbDataAdapter adapter = factory.CreateDataAdapter();
				adapter.SelectCommand = CreateCommand(connection, sql, new object[0]);
				DbCommandBuilder builder = factory.CreateCommandBuilder();
				builder.ConflictOption = ConflictOption.OverwriteChanges;
				builder.DataAdapter = adapter;
				return adapter.Update(ds, tableName);
			}
		}
	}
}
