/*
 * A Windows Forms screen registers and deletes passengers per bus and lists them in a grid bound
 * to a typed dataset's passenger table. On load both adapters fill their whole tables. Typing a
 * bus number narrows the grid to that bus's passengers and loads its bus row, whose Zarfiyat
 * column is bound to label8. Register and delete write through the passenger adapter, refill the
 * full table, then rerun the bus filter so the grid and labels match the entered bus.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Payaneh.DataSet1TableAdapters;

namespace Payaneh
{
	public class frmMosaferin : Form
	{
		private DataGridView dataGridView1;

		private Button button2;

		private Button button1;

		private Label label1;

		private Label label2;

		private Label label3;

		private Label label4;

		private Label label5;

		private TextBox txtcode;

		private TextBox txtname;

		private TextBox txtfamily;

		private TextBox txtcodemelli;

		private TextBox txttell;

		private DataSet1 dataSet1;

		private BindingSource tblMosaferBindingSource;

		private tblMosaferTableAdapter tblMosaferTableAdapter;

		private Label label6;

		private Label label7;

		private Label label8;

		private Label label9;

		private BindingSource tblbusBindingSource;

		private tblbusTableAdapter tblbusTableAdapter;

		private Label label10;

		private TextBox txtsandali;

		private DataGridViewTextBoxColumn codeDataGridViewTextBoxColumn;

		private DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;

		private DataGridViewTextBoxColumn familyDataGridViewTextBoxColumn;

		private DataGridViewTextBoxColumn codeMelliDataGridViewTextBoxColumn;

		private DataGridViewTextBoxColumn tellDataGridViewTextBoxColumn;

		private DataGridViewTextBoxColumn sandali;

		private Button button3;

		private IContainer components = null;

		public frmMosaferin()
		{
			InitializeComponent();
		}

		private void frmMosaferin_Load(object sender, EventArgs e)
		{
			tblbusTableAdapter.Fill(dataSet1.tblbus);
			tblMosaferTableAdapter.Fill(dataSet1.tblMosafer);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// Fields are checked in a fixed order and only the first empty one is reported; a box
			// holding only spaces passes.
			if (txtcode.Text == "")
			{
				MessageBox.Show("لطفا شماره اتوبوس را وارد کنید", "خطا");
			}
			else if (txtcodemelli.Text == "")
			{
				MessageBox.Show("لطفا کد ملی را وارد کنید", "خطا");
			}
			else if (txtfamily.Text == "")
			{
				MessageBox.Show("لطفا فامیل را وارد کنید", "خطا");
			}
			else if (txtname.Text == "")
			{
				MessageBox.Show("لطفا نام را وارد کنید", "خطا");
			}
			else if (txttell.Text == "")
			{
				MessageBox.Show("لطفا تلفن را وارد کنید", "خطا");
			}
			else if (txtsandali.Text == "")
			{
				MessageBox.Show("لطفا شماره صندلی را وارد کنید", "خطا");
			}
			else
			{
				try
				{
					// A non-numeric bus number makes int.Parse throw; any exception from the
					// parse, insert or refill lands in the catch, which returns before the boxes
					// are cleared so the entry can be corrected.
					tblMosaferTableAdapter.InsertQuery(int.Parse(txtcode.Text), txtname.Text, txtfamily.Text, txtcodemelli.Text, txttell.Text, txtsandali.Text);
					tblMosaferTableAdapter.Fill(dataSet1.tblMosafer);
					// The full refill shows every passenger, so rerunning the filter narrows the
					// grid back to this bus and recomputes the empty seats.
					txtcode_TextChanged(sender, e);
				}
				catch
				{
					MessageBox.Show("اطلاعات معتبر نیست", "خطا");
					return;
				}
				// Clearing txtcode and txtsandali raises their TextChanged; with an empty bus
				// number the parse throws, so the grid keeps the last filtered rows.
				txtcode.Text = "";
				txtcodemelli.Text = "";
				txtfamily.Text = "";
				txtname.Text = "";
				txttell.Text = "";
				txtsandali.Text = "";
				MessageBox.Show("اطلاعات ثبت شد", "پیام");
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
			if (dataGridView1.CurrentRow == null)
			{
				return;
			}
			// Column 0 (bus code) and column 5 (seat) form the delete key, so this depends on the
			// column order set in InitializeComponent.
			tblMosaferTableAdapter.DeleteQuery(int.Parse(dataGridView1.CurrentRow.Cells[0].Value.ToString()), dataGridView1.CurrentRow.Cells[5].Value.ToString());
			tblMosaferTableAdapter.Fill(dataSet1.tblMosafer);
			txtcode_TextChanged(sender, e);
			MessageBox.Show("رکورد حذف شد", "پیام");
		}

		/// <summary>
		/// Also runs on seat-box changes, and after a passenger is registered or deleted. A blank or
		/// non-numeric bus number throws, and the empty catch leaves the grid and labels as they were.
		/// </summary>
		private void txtcode_TextChanged(object sender, EventArgs e)
		{
			try
			{
				tblMosaferTableAdapter.FillByCode(dataSet1.tblMosafer, int.Parse(txtcode.Text));
				// A bus number with no bus record leaves both labels empty.
				label8.Text = "";
				label9.Text = "";
				tblbusTableAdapter.FillByCode(dataSet1.tblbus, int.Parse(txtcode.Text));
				// With capacity 40 in label8 and 12 grid rows, label9 shows 28; AllowUserToAddRows
				// is false, so no blank row inflates the count.
				label9.Text = (int.Parse(label8.Text) - dataGridView1.Rows.Count).ToString();
			}
			catch
			{
			}
		}

		private void button3_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			// components owns the two binding sources.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
			dataGridView1 = new DataGridView();
			codeDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			nameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			familyDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			codeMelliDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			tellDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
			sandali = new DataGridViewTextBoxColumn();
			tblMosaferBindingSource = new BindingSource(components);
			dataSet1 = new DataSet1();
			button2 = new Button();
			button1 = new Button();
			label1 = new Label();
			label2 = new Label();
			label3 = new Label();
			label4 = new Label();
			label5 = new Label();
			txtcode = new TextBox();
			txtname = new TextBox();
			txtfamily = new TextBox();
			txtcodemelli = new TextBox();
			txttell = new TextBox();
			tblMosaferTableAdapter = new tblMosaferTableAdapter();
			label6 = new Label();
			label7 = new Label();
			label8 = new Label();
			tblbusBindingSource = new BindingSource(components);
			label9 = new Label();
			tblbusTableAdapter = new tblbusTableAdapter();
			label10 = new Label();
			txtsandali = new TextBox();
			button3 = new Button();
			((ISupportInitialize)dataGridView1).BeginInit();
			((ISupportInitialize)tblMosaferBindingSource).BeginInit();
			((ISupportInitialize)dataSet1).BeginInit();
			((ISupportInitialize)tblbusBindingSource).BeginInit();
			SuspendLayout();

			dataGridView1.AllowUserToAddRows = false;
			dataGridView1.AutoGenerateColumns = false;
			dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			dataGridView1.BackgroundColor = Color.Gainsboro;
			headerStyle.Alignment = DataGridViewContentAlignment.TopCenter;
			headerStyle.BackColor = SystemColors.Control;
			headerStyle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 178);
			headerStyle.ForeColor = SystemColors.WindowText;
			headerStyle.SelectionBackColor = SystemColors.Highlight;
			headerStyle.SelectionForeColor = SystemColors.HighlightText;
			headerStyle.WrapMode = DataGridViewTriState.True;
			dataGridView1.ColumnHeadersDefaultCellStyle = headerStyle;
			dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridView1.Columns.AddRange(new DataGridViewColumn[]
			{
				codeDataGridViewTextBoxColumn,
				nameDataGridViewTextBoxColumn,
				familyDataGridViewTextBoxColumn,
				codeMelliDataGridViewTextBoxColumn,
				tellDataGridViewTextBoxColumn,
				sandali
			});
			dataGridView1.DataSource = tblMosaferBindingSource;
			dataGridView1.Location = new Point(12, 141);
			dataGridView1.Name = "dataGridView1";
			dataGridView1.Size = new Size(622, 192);
			dataGridView1.TabIndex = 0;

			codeDataGridViewTextBoxColumn.DataPropertyName = "Code";
			codeDataGridViewTextBoxColumn.HeaderText = "کد اتوبوس";
			codeDataGridViewTextBoxColumn.Name = "codeDataGridViewTextBoxColumn";

			nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
			nameDataGridViewTextBoxColumn.HeaderText = "نام";
			nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";

			familyDataGridViewTextBoxColumn.DataPropertyName = "Family";
			familyDataGridViewTextBoxColumn.HeaderText = "فامیل";
			familyDataGridViewTextBoxColumn.Name = "familyDataGridViewTextBoxColumn";

			codeMelliDataGridViewTextBoxColumn.DataPropertyName = "CodeMelli";
			codeMelliDataGridViewTextBoxColumn.HeaderText = "کد ملی";
			codeMelliDataGridViewTextBoxColumn.Name = "codeMelliDataGridViewTextBoxColumn";

			tellDataGridViewTextBoxColumn.DataPropertyName = "Tell";
			tellDataGridViewTextBoxColumn.HeaderText = "تلفن";
			tellDataGridViewTextBoxColumn.Name = "tellDataGridViewTextBoxColumn";

			sandali.DataPropertyName = "sandali";
			sandali.HeaderText = "شماره صندلی";
			sandali.Name = "sandali";

			tblMosaferBindingSource.DataMember = "tblMosafer";
			tblMosaferBindingSource.DataSource = dataSet1;

			dataSet1.DataSetName = "DataSet1";
			dataSet1.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;

			button2.Location = new Point(478, 339);
			button2.Name = "button2";
			button2.Size = new Size(75, 26);
			button2.TabIndex = 7;
			button2.Text = "حذف";
			button2.UseVisualStyleBackColor = true;
			button2.Click += button2_Click;

			button1.Location = new Point(559, 339);
			button1.Name = "button1";
			button1.Size = new Size(75, 26);
			button1.TabIndex = 6;
			button1.Text = "ثبت";
			button1.UseVisualStyleBackColor = true;
			button1.Click += button1_Click;

			label1.AutoSize = true;
			label1.Font = new Font("Titr", 10f, FontStyle.Regular, GraphicsUnit.Point, 178);
			label1.Location = new Point(559, 30);
			label1.Name = "label1";
			label1.Size = new Size(84, 22);
			label1.TabIndex = 4;
			label1.Text = "شماره اتوبوس:";

			label2.AutoSize = true;
			label2.Font = new Font("Titr", 10f, FontStyle.Regular, GraphicsUnit.Point, 178);
			label2.Location = new Point(610, 109);
			label2.Name = "label2";
			label2.Size = new Size(28, 22);
			label2.TabIndex = 4;
			label2.Text = "نام:";

			label3.AutoSize = true;
			label3.Font = new Font("Titr", 10f, FontStyle.Regular, GraphicsUnit.Point, 178);
			label3.Location = new Point(464, 108);
			label3.Name = "label3";
			label3.Size = new Size(83, 22);
			label3.TabIndex = 4;
			label3.Text = "نام خانوادگی:";

			label4.AutoSize = true;
			label4.Font = new Font("Titr", 10f, FontStyle.Regular, GraphicsUnit.Point, 178);
			label4.Location = new Point(308, 109);
			label4.Name = "label4";
			label4.Size = new Size(51, 22);
			label4.TabIndex = 4;
			label4.Text = "کد ملی:";

			label5.AutoSize = true;
			label5.Font = new Font("Titr", 10f, FontStyle.Regular, GraphicsUnit.Point, 178);
			label5.Location = new Point(126, 111);
			label5.Name = "label5";
			label5.Size = new Size(69, 22);
			label5.TabIndex = 4;
			label5.Text = "شماره تلفن:";

			txtcode.Location = new Point(511, 33);
			txtcode.Name = "txtcode";
			txtcode.Size = new Size(42, 20);
			txtcode.TabIndex = 0;
			txtcode.TextChanged += txtcode_TextChanged;

			txtname.Location = new Point(546, 110);
			txtname.Name = "txtname";
			txtname.Size = new Size(62, 20);
			txtname.TabIndex = 2;

			txtfamily.Location = new Point(359, 110);
			txtfamily.Name = "txtfamily";
			txtfamily.Size = new Size(103, 20);
			txtfamily.TabIndex = 3;

			txtcodemelli.Location = new Point(197, 111);
			txtcodemelli.Name = "txtcodemelli";
			txtcodemelli.Size = new Size(110, 20);
			txtcodemelli.TabIndex = 4;

			txttell.Location = new Point(12, 112);
			txttell.Name = "txttell";
			txttell.Size = new Size(112, 20);
			txttell.TabIndex = 5;

			tblMosaferTableAdapter.ClearBeforeFill = true;

			label6.AutoSize = true;
			label6.Font = new Font("Titr", 10f, FontStyle.Regular, GraphicsUnit.Point, 178);
			label6.Location = new Point(384, 71);
			label6.Name = "label6";
			label6.Size = new Size(90, 22);
			label6.TabIndex = 4;
			label6.Text = "ظرفیت اتوبوس:";

			label7.AutoSize = true;
			label7.Font = new Font("Titr", 10f, FontStyle.Regular, GraphicsUnit.Point, 178);
			label7.Location = new Point(238, 72);
			label7.Name = "label7";
			label7.Size = new Size(79, 22);
			label7.TabIndex = 4;
			label7.Text = "ظرفیت خالی:";

			label8.AutoSize = true;
			label8.DataBindings.Add(new Binding("Text", tblbusBindingSource, "Zarfiyat", true));
			label8.Location = new Point(363, 71);
			label8.Name = "label8";
			label8.Size = new Size(0, 13);
			label8.TabIndex = 4;

			tblbusBindingSource.DataMember = "tblbus";
			tblbusBindingSource.DataSource = dataSet1;

			label9.AutoSize = true;
			label9.Location = new Point(217, 72);
			label9.Name = "label9";
			label9.Size = new Size(0, 13);
			label9.TabIndex = 4;

			tblbusTableAdapter.ClearBeforeFill = true;

			label10.AutoSize = true;
			label10.Font = new Font("Titr", 10f, FontStyle.Regular, GraphicsUnit.Point, 178);
			label10.Location = new Point(560, 65);
			label10.Name = "label10";
			label10.Size = new Size(81, 22);
			label10.TabIndex = 4;
			label10.Text = "شماره صندلی:";

			txtsandali.Location = new Point(511, 68);
			txtsandali.Name = "txtsandali";
			txtsandali.Size = new Size(42, 20);
			txtsandali.TabIndex = 1;
			txtsandali.TextChanged += txtcode_TextChanged;

			button3.Location = new Point(12, 339);
			button3.Name = "button3";
			button3.Size = new Size(75, 26);
			button3.TabIndex = 8;
			button3.Text = "بازگشت";
			button3.UseVisualStyleBackColor = true;
			button3.Click += button3_Click;

			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.DarkTurquoise;
			ClientSize = new Size(646, 373);
			Controls.Add(button3);
			Controls.Add(txttell);
			Controls.Add(txtcodemelli);
			Controls.Add(txtfamily);
			Controls.Add(txtname);
			Controls.Add(txtsandali);
			Controls.Add(txtcode);
			Controls.Add(label5);
			Controls.Add(label4);
			Controls.Add(label7);
			Controls.Add(label9);
			Controls.Add(label8);
			Controls.Add(label6);
			Controls.Add(label3);
			Controls.Add(label2);
			Controls.Add(label10);
			Controls.Add(label1);
			Controls.Add(button2);
			Controls.Add(button1);
			Controls.Add(dataGridView1);
			Name = "frmMosaferin";
			RightToLeft = RightToLeft.Yes;
			Text = "مدیریت مسافرین و رزرو";
			Load += frmMosaferin_Load;
			((ISupportInitialize)dataGridView1).EndInit();
			((ISupportInitialize)tblMosaferBindingSource).EndInit();
			((ISupportInitialize)dataSet1).EndInit();
			((ISupportInitialize)tblbusBindingSource).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
