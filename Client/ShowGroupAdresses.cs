/*
 * Shows a KnxDataSet's group addresses in a details list, one row per address written as
 * main/middle/sub, sorted by those three numbers. A null data set leaves the list empty but still
 * shows the form.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Client
{
	/// <summary>Lists the group addresses of a project: main/middle/sub address, name, datapoint type, format.</summary>
	public class ShowGroupAdresses : Form
	{
		public ShowGroupAdresses(KnxDataSet ds)
		{
			Text = "Group Addresses";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(640, 420);

			ListView list = new ListView();
			list.Dock = DockStyle.Fill;
			list.View = View.Details;
			list.FullRowSelect = true;
			list.GridLines = true;
			list.Columns.Add("Address", 80);
			list.Columns.Add("Name", 300);
			list.Columns.Add("Datapoint Type", 100);
			list.Columns.Add("Data Format", 140);
			if (ds != null)
			{
				// An empty filter takes every current row, and the sort orders it by the three
				// address parts, so 1/0/2 comes before 1/1/0 and 2/0/0.
				foreach (KnxDataSet.GroupAddressesRow row in ds.GroupAddresses.Select("", "GroupNum, IntermediateGroupNum, AddressNum"))
				{
					ListViewItem item = new ListViewItem(row.GroupNum + "/" + row.IntermediateGroupNum + "/" + row.AddressNum);
					item.SubItems.Add(row.Name);
					item.SubItems.Add(row.DatapointType.ToString());
					// IsNull is checked first because reading a typed row's property for a null
					// column throws instead of returning null.
					item.SubItems.Add(row.IsNull("DataFormat") ? "" : row.DataFormat);
					list.Items.Add(item);
				}
			}
			Controls.Add(list);
		}
	}
}
