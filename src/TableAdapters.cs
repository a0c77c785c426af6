using System.Configuration;
using System.Data;
using MySqlConnector;

namespace Payaneh.DataSet1TableAdapters
{
	public class tblMosaferTableAdapter
	{
		private const string Select = "SELECT Code, Name, Family, CodeMelli, Tell, sandali FROM tblMosafer";

		public bool ClearBeforeFill { get; set; }

		public int Fill(DataTable dataTable)
		{
			return Db.Fill(dataTable, ClearBeforeFill, Select);
		}

		public int FillByCode(DataTable dataTable, int Code)
		{
			return Db.Fill(dataTable, ClearBeforeFill, Select + " WHERE Code = @p0", Code);
		}

		public int InsertQuery(int Code, string Name, string Family, string CodeMelli, string Tell, string sandali)
		{
			return Db.Execute("INSERT INTO tblMosafer (Code, Name, Family, CodeMelli, Tell, sandali) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", Code, Name, Family, CodeMelli, Tell, sandali);
		}

		public int DeleteQuery(int Code, string sandali)
		{
			return Db.Execute("DELETE FROM tblMosafer WHERE Code = @p0 AND sandali = @p1", Code, sandali);
		}
	}

	public class tblbusTableAdapter
	{
		private const string Select = "SELECT Code, Zarfiyat FROM tblbus";

		public bool ClearBeforeFill { get; set; }

		public int Fill(DataTable dataTable)
		{
			return Db.Fill(dataTable, ClearBeforeFill, Select);
		}

		public int FillByCode(DataTable dataTable, int Code)
		{
			return Db.Fill(dataTable, ClearBeforeFill, Select + " WHERE Code = @p0", Code);
		}
	}

	/// <summary>
	/// Runs the adapters' SQL on the MariaDB database that App.config's "Payaneh" connection string names.
	/// </summary>
	internal static class Db
	{
		public static int Fill(DataTable dataTable, bool clearBeforeFill, string sql, params object[] values)
		{
			if (clearBeforeFill)
			{
				dataTable.Clear();
			}
			using (MySqlConnection connection = Open())
			{
				return new MySqlDataAdapter(Command(connection, sql, values)).Fill(dataTable);
			}
		}

		public static int Execute(string sql, params object[] values)
		{
			using (MySqlConnection connection = Open())
			{
				return Command(connection, sql, values).ExecuteNonQuery();
			}
		}

		private static MySqlConnection Open()
		{
			MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["Payaneh"].ConnectionString);
			connection.Open();
			return connection;
		}

		private static MySqlCommand Command(MySqlConnection connection, string sql, object[] values)
		{
			MySqlCommand command = new MySqlCommand(sql, connection);
			for (int i = 0; i < values.Length; i++)
			{
				command.Parameters.AddWithValue("@p" + i, values[i]);
			}
			return command;
		}
	}
}
