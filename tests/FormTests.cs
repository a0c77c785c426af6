/*
 * Drives frmMosaferin end to end against the live database. Each test seeds passengers through
 * tblMosaferTableAdapter, shows the form and sets its private controls by reflection. It then
 * clicks buttons and checks both the grid and the stored rows through Rows. Press captures the
 * message boxes a click opens by polling the open forms on a timer, so no person is needed.
 * Parallel runs are turned off because every test shares the same tables and Dispose deletes by
 * seat prefix, which could remove another test's passengers while it runs.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySqlConnector;
using Payaneh.DataSet1TableAdapters;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Payaneh.Tests
{
	/// <summary>
	/// Drives frmMosaferin as the program opens it, on the MariaDB database that App.config names.
	/// The tests' passengers sit on seats named T…, and are removed again after each test.
	/// </summary>
	public class FormTests : IDisposable
	{
		/// <summary>
		/// The form keeps its controls in private instance fields, so reflection must ask for
		/// non-public instance members.
		/// </summary>
		private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>
		/// xUnit creates a new class instance for each test, so every test gets a fresh form.
		/// </summary>
		private readonly frmMosaferin form = new frmMosaferin();

		private DataGridView Grid => Get<DataGridView>("dataGridView1");

		[Fact]
		public void Load_ListsEveryPassengerAndABusCapacity()
		{
			Add(1, "T1");
			Add(2, "T2");
			Open();
			// The grid must list every stored passenger, not just the two seeded ones.
			Assert.Equal(Rows("SELECT Code FROM tblMosafer").Length, Grid.Rows.Count);
			// This checks only that the shown capacity belongs to some stored bus, not to which
			// one.
			Assert.Contains(Get<Label>("label8").Text, Rows("SELECT Zarfiyat FROM tblbus").Select(r => r[0].ToString()));
		}

		[Fact]
		public void BusNumber_ListsThatBusWithCapacityAndFreeSeats()
		{
			Add(1, "T1");
			Add(1, "T2");
			Add(2, "T3");
			Open();
			foreach (int bus in new[] { 1, 2 })
			{
				// The checks below rely on this assignment making the form refresh the grid and
				// labels immediately.
				Get<TextBox>("txtcode").Text = bus.ToString();
				int passengers = Rows("SELECT Code FROM tblMosafer WHERE Code = @p0", bus).Length;
				int capacity = (int)Rows("SELECT Zarfiyat FROM tblbus WHERE Code = @p0", bus)[0][0];
				Assert.Equal(passengers, Grid.Rows.Count);
				Assert.All(Grid.Rows.Cast<DataGridViewRow>(), row => Assert.Equal(bus, row.Cells[0].Value));
				Assert.Equal(capacity.ToString(), Get<Label>("label8").Text);
				// For example, if bus 1 has capacity 40 and holds only the two seeded passengers,
				// label9 must read 38.
				Assert.Equal((capacity - passengers).ToString(), Get<Label>("label9").Text);
			}
		}

		[Fact]
		public void Register_StoresThePassengerAndClearsTheBoxes()
		{
			Open();
			Type("2", "T9");
			Assert.Equal(new[] { "پیام: اطلاعات ثبت شد" }, Press("button1"));
			DataRow stored = Rows("SELECT Name, Family, CodeMelli, Tell FROM tblMosafer WHERE Code = @p0 AND sandali = @p1", 2, "T9").Single();
			Assert.Equal(new object[] { "رضا", "کریمی", "0012345678", "09120000000" }, stored.ItemArray);
			// Cell 5 is sandali, following the column order Code, Name, Family, CodeMelli, Tell,
			// sandali.
			Assert.Contains(Grid.Rows.Cast<DataGridViewRow>(), row => row.Cells[5].Value.Equals("T9"));
			Assert.All(Boxes, box => Assert.Equal("", Get<TextBox>(box).Text));
		}

		[Fact]
		public void Delete_RemovesOnlyTheSelectedPassenger()
		{
			Add(1, "T1");
			Add(1, "T2");
			Open();
			Get<TextBox>("txtcode").Text = "1";
			// CurrentCell selects the row that button2 deletes, and seating T2 on the same bus
			// checks that only the selected passenger goes.
			Grid.CurrentCell = Grid.Rows.Cast<DataGridViewRow>().Single(row => row.Cells[5].Value.Equals("T1")).Cells[0];
			Assert.Equal(new[] { "پیام: رکورد حذف شد" }, Press("button2"));
			Assert.Empty(Rows("SELECT Code FROM tblMosafer WHERE Code = @p0 AND sandali = @p1", 1, "T1"));
			Assert.Single(Rows("SELECT Code FROM tblMosafer WHERE Code = @p0 AND sandali = @p1", 1, "T2"));
			Assert.Equal(Rows("SELECT Code FROM tblMosafer WHERE Code = @p0", 1).Length, Grid.Rows.Count);
		}

		[Fact]
		public void Return_ClosesTheWindow()
		{
			Open();
			Assert.Empty(Press("button3"));
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void EmptyBox_GivesItsOwnErrorAndStoresNothing()
		{
			string[] messages = { "شماره اتوبوس", "شماره صندلی", "نام", "فامیل", "کد ملی", "تلفن" };
			Open();
			for (int i = 0; i < Boxes.Length; i++)
			{
				// All boxes are refilled on each round, so exactly one box is empty; messages[i]
				// matches Boxes[i] by position.
				Type("2", "T9");
				Get<TextBox>(Boxes[i]).Text = "";
				Assert.Equal(new[] { "خطا: لطفا " + messages[i] + " را وارد کنید" }, Press("button1"));
			}
			Assert.Empty(Rows("SELECT Code FROM tblMosafer WHERE sandali = @p0", "T9"));
		}

		[Fact]
		public void InvalidBusOrTakenSeat_GivesErrorAndKeepsTheBoxes()
		{
			Add(1, "T1");
			Open();
			// The first case is a non-numeric bus number, and the second is seat T1, already taken
			// on bus 1.
			foreach (string[] entry in new[] { new[] { "x", "T5" }, new[] { "1", "T1" } })
			{
				Type(entry[0], entry[1]);
				Assert.Equal(new[] { "خطا: اطلاعات معتبر نیست" }, Press("button1"));
				Assert.Equal(entry[0], Get<TextBox>("txtcode").Text);
				Assert.Equal(entry[1], Get<TextBox>("txtsandali").Text);
			}
			// Only Type enters this name, so finding no such row shows that neither attempt stored
			// anything.
			Assert.Empty(Rows("SELECT Code FROM tblMosafer WHERE Name = @p0", "رضا"));
		}

		[Fact]
		public void Delete_WithNoCurrentRowDoesNothing()
		{
			Add(1, "T1");
			Open();
			// With no current cell, button2 must show no dialog and delete nothing.
			Grid.CurrentCell = null;
			Assert.Empty(Press("button2"));
			Assert.Single(Rows("SELECT Code FROM tblMosafer WHERE sandali = @p0", "T1"));
		}

		public void Dispose()
		{
			form.Dispose();
			// The prefix also catches rows the form itself stored, such as T9.
			Rows("DELETE FROM tblMosafer WHERE sandali LIKE @p0", "T%");
		}

		private static readonly string[] Boxes = { "txtcode", "txtsandali", "txtname", "txtfamily", "txtcodemelli", "txttell" };

		private void Open()
		{
			form.Show();
			// Processes pending window messages so the newly shown form finishes its startup work
			// before any assertion reads it.
			Application.DoEvents();
		}

		private void Type(string code, string seat)
		{
			// The personal details are fixed, and only the bus and seat change between tests.
			string[] values = { code, seat, "رضا", "کریمی", "0012345678", "09120000000" };
			for (int i = 0; i < Boxes.Length; i++)
			{
				Get<TextBox>(Boxes[i]).Text = values[i];
			}
		}

		private T Get<T>(string field)
		{
			// If no field has this name, GetField returns null and this line throws.
			return (T)typeof(frmMosaferin).GetField(field, Private).GetValue(form);
		}

		/// <summary>
		/// Clicks the button and returns each dialog it showed as "caption: message", closing them.
		/// </summary>
		private List<string> Press(string button)
		{
			List<string> dialogs = new List<string>();
			// A Windows Forms timer ticks on the UI thread, and a modal dialog runs its own
			// message loop. So the tick fires while PerformClick is still blocked inside the
			// dialog.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (sender, e) =>
			{
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
				{
					// The message text comes from the dialog's private msgbox_text field, so a
					// dialog type without that field makes this throw.
					dialogs.Add(dialog.Text + ": " + dialog.GetType().GetField("msgbox_text", Private).GetValue(dialog));
					dialog.Close();
				}
			};
			timer.Start();
			Get<Button>(button).PerformClick();
			// PerformClick returns only after every dialog has been closed, so the list is
			// complete by now.
			timer.Dispose();
			return dialogs;
		}

		private static void Add(int code, string seat)
		{
			// Only the bus code and the seat matter to the tests, so the other details are
			// placeholders.
			new tblMosaferTableAdapter().InsertQuery(code, "تست", "تست", "0", "0", seat);
		}

		private static DataRow[] Rows(string sql, params object[] values)
		{
			// This skips the adapters so the tests can run any SQL, including Dispose's DELETE,
			// which leaves the table empty and returns no rows. Fill opens and closes the
			// connection itself.
			using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["Payaneh"].ConnectionString))
			{
				MySqlCommand command = new MySqlCommand(sql, connection);
				for (int i = 0; i < values.Length; i++)
				{
					command.Parameters.AddWithValue("@p" + i, values[i]);
				}
				DataTable table = new DataTable();
				new MySqlDataAdapter(command).Fill(table);
				return table.Select();
			}
		}
	}
}
