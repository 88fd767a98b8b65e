/*
 * A date-condition control made of a drop-down of comparison operators and begin and end date
 * pickers, with the end picker enabled only for Between. Operator reads the selection back through
 * converter and sets it by index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelbeDor.WorkFlow;

namespace SelbeDor.UI
{
	public partial class DateCondition : UserControl
	{
		private IContainer components;

		public ComboBox cbbComparer;

		public DateTimePicker dtBegin;

		public DateTimePicker dtEnd;

		public CompareOperator Operator
		{
			get
			{
				// Throws if nothing is selected. The constructor selects index 0, so there is a
				// selection from the start.
				return (CompareOperator)converter[this.cbbComparer.SelectedItem.ToString()];
			}
			set
			{
				// The indexes must match the order in which InitializeCondition adds the items. A
				// value outside these five leaves the selection unchanged.
				switch (value)
				{
				case CompareOperator.Between:
					this.cbbComparer.SelectedIndex = 0;
					break;
				case CompareOperator.Eq:
					this.cbbComparer.SelectedIndex = 1;
					break;
				case CompareOperator.LtE:
					this.cbbComparer.SelectedIndex = 2;
					break;
				case CompareOperator.GtE:
					this.cbbComparer.SelectedIndex = 3;
					break;
				case CompareOperator.NotEq:
					this.cbbComparer.SelectedIndex = 4;
					break;
				}
			}
		}

		public DateCondition()
		{
			this.InitializeComponent();
			this.InitializeCondition();
			// Set after the items exist. This raises SelectedIndexChanged, which enables dtEnd
			// because index 0 is Between.
			this.cbbComparer.SelectedIndex = 0;
		}

		private void InitializeCondition()
		{
			CompareOperator[] array = new CompareOperator[]
			{
				CompareOperator.Between,
				CompareOperator.Eq,
				CompareOperator.LtE,
				CompareOperator.GtE,
				CompareOperator.NotEq
			};
			foreach (CompareOperator compareOperator in array)
			{
				this.cbbComparer.Items.Add(converter[compareOperator]);
			}
		}

		private void cbbComparer_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Compares the item's text with converter's text for Between.
			if (this.cbbComparer.SelectedItem.ToString() != converter[CompareOperator.Between])
			{
				this.dtEnd.Enabled = false;
				return;
			}
			this.dtEnd.Enabled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.cbbComparer = new ComboBox();
			this.dtBegin = new DateTimePicker();
			this.dtEnd = new DateTimePicker();
			this.SuspendLayout();
			// cbbComparer
			this.cbbComparer.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbbComparer.FormattingEnabled = true;
			this.cbbComparer.Location = new Point(0, 0);
			this.cbbComparer.Name = "cbbComparer";
			this.cbbComparer.Size = new Size(80, 20);
			this.cbbComparer.TabIndex = 0;
			this.cbbComparer.SelectedIndexChanged += new EventHandler(this.cbbComparer_SelectedIndexChanged);
			// dtBegin
			this.dtBegin.Format = DateTimePickerFormat.Short;
			this.dtBegin.Location = new Point(86, 0);
			this.dtBegin.Name = "dtBegin";
			this.dtBegin.Size = new Size(110, 21);
			this.dtBegin.TabIndex = 1;
			// dtEnd
			this.dtEnd.Format = DateTimePickerFormat.Short;
			this.dtEnd.Location = new Point(202, 0);
			this.dtEnd.Name = "dtEnd";
			this.dtEnd.Size = new Size(110, 21);
			this.dtEnd.TabIndex = 2;
			// DateCondition
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.dtEnd);
			this.Controls.Add(this.dtBegin);
			this.Controls.Add(this.cbbComparer);
			this.Name = "DateCondition";
			this.Size = new Size(312, 22);
			this.ResumeLayout(false);
		}
	}
}
