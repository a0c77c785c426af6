/*
 * Reads and writes the passenger and bus tables through MySqlConnector. Each adapter hands its
 * fixed SELECT to the shared base, and the base can add a WHERE on Code. Every call opens its own
 * connection from the "Payaneh" connection string and disposes it before returning, so calls share
 * no connection. Values are always bound by position as @p0, @p1 and so on, in argument order.
 */
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace Payaneh.DataSet1TableAdapters
{
	public class tblMosaferTableAdapter : TableAdapter
	{
		public tblMosaferTableAdapter() : base("SELECT Code, Name, Family, CodeMelli, Tell, sandali FROM tblMosafer")
		{
		}

		public int InsertQuery(int Code, string Name, string Family, string CodeMelli, string Tell, string sandali)
		{
			return Execute("INSERT INTO tblMosafer (Code, Name, Family, CodeMelli, Tell, sandali) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", Code, Name, Family, CodeMelli, Tell, sandali);
		}

		/// <summary>
		/// Deletes only rows that match both the bus Code and the seat, so other passengers on the
		/// same bus stay, and returns the number of rows removed.
		/// </summary>
		public int DeleteQuery(int Code, string sandali)
		{
			return Execute("DELETE FROM tblMosafer WHERE Code = @p0 AND sandali = @p1", Code, sandali);
		}
	}

	public class tblbusTableAdapter : TableAdapter
	{
		public tblbusTableAdapter() : base("SELECT Code, Zarfiyat FROM tblbus")
		{
		}
	}

	/// <summary>
	/// Fills a table of DataSet1 from the MariaDB database that App.config's "Payaneh" connection string names.
	/// </summary>
	public abstract class TableAdapter
	{
		private readonly string select;

		protected TableAdapter(string select)
		{
			this.select = select;
		}

		/// <summary>
		/// When false, Fill adds the fetched rows to whatever the table already holds.
		/// </summary>
		public bool ClearBeforeFill { get; set; }

		public int Fill(DataTable dataTable)
		{
			return Fill(dataTable, select);
		}

		public int FillByCode(DataTable dataTable, int Code)
		{
			// This appends a WHERE, so the base SELECT must not have one of its own; for example,
			// Code 2 on tblbus runs "...FROM tblbus WHERE Code = @p0" with @p0 bound to 2.
			return Fill(dataTable, select + " WHERE Code = @p0", Code);
		}

		protected static int Execute(string sql, params object[] values)
		{
			using (MySqlConnection connection = Open())
			{
				return Command(connection, sql, values).ExecuteNonQuery();
			}
		}

		private int Fill(DataTable dataTable, string sql, params object[] values)
		{
			if (ClearBeforeFill)
			{
				// The table is cleared before the connection opens, so a failed open leaves it
				// empty.
				dataTable.Clear();
			}
			using (MySqlConnection connection = Open())
			{
				return new MySqlDataAdapter(Command(connection, sql, values)).Fill(dataTable);
			}
		}

		private static MySqlConnection Open()
		{
			// If App.config has no "Payaneh" entry, the indexer returns null and this line throws.
			MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["Payaneh"].ConnectionString);
			connection.Open();
			return connection;
		}

		private static MySqlCommand Command(MySqlConnection connection, string sql, object[] values)
		{
			MySqlCommand command = new MySqlCommand(sql, connection);
			for (int i = 0; i < values.Length; i++)
			{
				// Names follow argument position, so the third value becomes @p2, matching the
				// placeholders written into the SQL strings.
				command.Parameters.AddWithValue("@p" + i, values[i]);
			}
			return command;
		}
	}
}
