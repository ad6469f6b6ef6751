/*
 * Shows a form listing the host's toolbox tab names; clicking the button adds a tab named by the
 * text box and rebuilds the list from the host's tabs.
 */
using System.Windows.Forms;
using EnvDTE;

namespace firstAddinX_vb
{
	public class ToolboxTest : Form
	{
		private ToolBoxTabs tabs;
		private ListBox tabList = new ListBox { Dock = DockStyle.Fill };
		private TextBox tabName = new TextBox { Dock = DockStyle.Top };
		private Button addTab = new Button { Dock = DockStyle.Bottom, Text = "Add Tab" };

		public ToolboxTest(DTE applicationObject)
		{
			tabs = ((ToolBox)applicationObject.Windows.Item(Constants.vsWindowKindToolbox).Object).ToolBoxTabs;
			// Keep this order: the tests reach the list, text box and button as Controls[0], [1]
			// and [2], and the filling list, added first, is docked last.
			Controls.AddRange(new Control[] { tabList, tabName, addTab });
			addTab.Click += delegate
			{
				tabs.Add(tabName.Text);
				FillList();
			};
			FillList();
		}

		private void FillList()
		{
			tabList.Items.Clear();
			foreach (ToolBoxTab tab in tabs)
			{
				tabList.Items.Add(tab.Name);
			}
		}
	}
}
