/*
 * Rebuilds FolderTree from a table as a two-level tree. The tree is cleared first, so repeated
 * calls don't duplicate nodes. Rows go in order, and each one becomes a top-level node or a child
 * of the last top-level node. Price rules may then add to the tree.
 */
using System.Data;
using System.Windows.Forms;

namespace App
{
	internal class TreeBuilder
	{
		#region Метод Обновление таблицы Задания

		internal static void BuildTreeNodes(MainForm5 form, DataTable table)
		{
            form.FolderTree.Nodes.Clear();
            // mas holds the Notes of the previous row's record, and a row joins the current group
            // when its keyed column's text equals it. Example: if the last record's Notes is "X"
            // and this row's column reads "X", the node goes under the last top-level node;
            // otherwise it starts a new one.
            var mas = "";
            var treeView = new TreeNode();
            for (var i = 0; i < table.Rows.Count; i++)
            {
                var task = new PageRecord4();
                var isNotActialDate = task.CanSave(table.Rows[i]);
                var property = new TreeNodeTag();
                property.Record = task;
				if (table.Rows[i][StringTable.Resolve(3490)].ToString() == mas)
                {
										mas = task.Notes;
                    var node = new TreeNode(CodeTables.ResolveEntryFromRequest(task, true));
                    node.Tag = property;
                    var position = treeView.Nodes.Add(node);
                }
                else
                {
										mas = task.Notes;
                    treeView = new TreeNode(CodeTables.ResolveEntryFromRequest(task, true));
                    treeView.Tag = property;
                    form.FolderTree.Nodes.Add(treeView);
                }
            }
            // The code tree is filled only when AppState reports a current page, and only after
            // all row nodes exist.
            if (AppState.CurrentPageExists())
                PriceRules.PopulateCodeTree(form.FolderTree);
		}

		#endregion Обновление таблицы Задания
	}
}
