/*
 * Enables one context menu item, chosen by its index x_src.
 */
using System.Windows.Forms;

namespace PrinoRix
{
	class class_cms_control
	{
		public static void cms_enable_control(DataGridView dgv, ContextMenuStrip cms, ToolStripMenuItem menu_rsp, int x_rsp, int x_src)
		{
			cms.Items[x_src].Enabled = true;
		}

	}
}
