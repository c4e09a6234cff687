// Stand-in for the Resco SmartGrid grid control: the read-only report grid of the history
// forms (renravex, entireCardioHist, FitTestRep1, WrkOutHist). The callers give it columns
// (data member, header text, width), then either a DataTable as DataSource, set again after
// each DefaultView.Sort, or rows of values named by a Mapping. A click on a column header
// raises HeaderClick with the header's text, which the forms sort by.
// The work is handed on to one WinForms DataGridView, the control's only child.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.SmartGrid
{
	/// <summary>Handler of HeaderClick.</summary>
	public delegate void CellClickHandler(object sender, CellEventArgs e);

	/// <summary>A grid cell; for HeaderClick, the clicked column header.</summary>
	public class Cell
	{
		private readonly string text;

		public Cell(string text)
		{
			this.text = text;
		}

		public string Text
		{
			get { return text; }
		}
	}

	/// <summary>Carries the cell of a HeaderClick.</summary>
	public class CellEventArgs : EventArgs
	{
		private readonly Cell cell;

		public CellEventArgs(Cell cell)
		{
			this.cell = cell;
		}

		public Cell Cell
		{
			get { return cell; }
		}
	}

	/// <summary>
	/// A grid column: DataMember names the DataTable column (or Mapping name) it shows.
	/// It is a DataGridView text column, named after its DataMember.
	/// </summary>
	public class Column
	{
		internal readonly DataGridViewTextBoxColumn GridColumn = new DataGridViewTextBoxColumn();

		public Column()
		{
			// The forms sort the table themselves on HeaderClick.
			GridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
		}

		public string DataMember
		{
			get { return GridColumn.DataPropertyName; }
			set
			{
				GridColumn.DataPropertyName = value;
				GridColumn.Name = value;
			}
		}

		public string HeaderText
		{
			get { return GridColumn.HeaderText; }
			set { GridColumn.HeaderText = value; }
		}

		public int Width
		{
			get { return GridColumn.Width; }
			set { GridColumn.Width = value; }
		}
	}

	/// <summary>The names, in order, of the columns that a Row's values go under.</summary>
	public class Mapping
	{
		internal readonly string[] Names;

		public Mapping(string[] names)
		{
			Names = names;
		}
	}

	/// <summary>A row of values; value i goes under the column that the mapping's name i names.</summary>
	public class Row
	{
		internal readonly IList Values;
		internal readonly Mapping Mapping;

		public Row(IList values, Mapping mapping)
		{
			Values = values;
			Mapping = mapping;
		}
	}

	/// <summary>The grid's columns.</summary>
	public class ColumnCollection
	{
		private readonly DataGridView view;

		internal ColumnCollection(DataGridView view)
		{
			this.view = view;
		}

		public void Add(Column column)
		{
			view.Columns.Add(column.GridColumn);
		}
	}

	/// <summary>The grid's rows added without a DataSource.</summary>
	public class RowCollection
	{
		private readonly DataGridView view;

		internal RowCollection(DataGridView view)
		{
			this.view = view;
		}

		public void Add(Row row)
		{
			DataGridViewRow gridRow = view.Rows[view.Rows.Add()];
			for (int i = 0; i < row.Mapping.Names.Length && i < row.Values.Count; i++) {
				DataGridViewColumn column = view.Columns[row.Mapping.Names[i]];
				if (column != null) {
					gridRow.Cells[column.Index].Value = row.Values[i];
				}
			}
		}
	}

	/// <summary>
	/// The grid control. Its only child, Controls[0], is the DataGridView that shows the rows.
	/// </summary>
	public class SmartGrid : Control
	{
		private readonly DataGridView view = new DataGridView();
		private readonly BindingSource binding = new BindingSource();
		private readonly ColumnCollection columns;
		private readonly RowCollection rows;
		private object dataSource;

		/// <summary>Raised by a click on a column header; e.Cell.Text is the header's text.</summary>
		public event CellClickHandler HeaderClick;

		public SmartGrid()
		{
			view.Dock = DockStyle.Fill;
			view.ReadOnly = true;
			view.RowHeadersVisible = false;
			view.AllowUserToAddRows = false;
			view.AutoGenerateColumns = false;
			view.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(view_ColumnHeaderMouseClick);
			Controls.Add(view);
			columns = new ColumnCollection(view);
			rows = new RowCollection(view);
		}

		public ColumnCollection Columns
		{
			get { return columns; }
		}

		public RowCollection Rows
		{
			get { return rows; }
		}

		/// <summary>
		/// The rows' source. A DataTable shows its rows in its DefaultView's order; setting it
		/// again after a new DefaultView.Sort shows the new order.
		/// </summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				binding.DataSource = value;
				if (view.DataSource != binding) {
					view.DataSource = binding;
				}
				binding.ResetBindings(false);
			}
		}

		/// <summary>Back colour of every second row.</summary>
		public Color AlternatingBackColor
		{
			get { return view.AlternatingRowsDefaultCellStyle.BackColor; }
			set { view.AlternatingRowsDefaultCellStyle.BackColor = value; }
		}

		public BorderStyle BorderStyle
		{
			get { return view.BorderStyle; }
			set { view.BorderStyle = value; }
		}

		private void view_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (HeaderClick != null) {
				HeaderClick(this, new CellEventArgs(new Cell(view.Columns[e.ColumnIndex].HeaderText)));
			}
		}
	}
}
