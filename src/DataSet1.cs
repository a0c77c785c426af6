/*
 * Builds an in-memory DataSet holding two tables: tblMosafer, with an integer Code and five text
 * columns, and tblbus, with integer Code and Zarfiyat columns.
 */
using System.Data;

namespace Payaneh
{
	public class DataSet1 : DataSet
	{
		public readonly DataTable tblMosafer = new DataTable("tblMosafer");

		public readonly DataTable tblbus = new DataTable("tblbus");

		public DataSet1()
		{
			tblMosafer.Columns.Add("Code", typeof(int));
			foreach (string column in new[] { "Name", "Family", "CodeMelli", "Tell", "sandali" })
			{
				tblMosafer.Columns.Add(column);
			}
			tblbus.Columns.Add("Code", typeof(int));
			tblbus.Columns.Add("Zarfiyat", typeof(int));
			Tables.Add(tblMosafer);
			Tables.Add(tblbus);
		}
	}
}
