/*
 * A tag object for TreeView nodes that pairs a PageRecord4 with an optional display name in
 * Filter. The static helpers cast a node's Tag back to this type, so every node they receive must
 * carry a TreeNodeTag, or the cast or the later member access fails.
 */
using System.Windows.Forms;

namespace App
{
	/// <summary>
	/// 調色した本床品を管理するする
	/// </summary>
	internal class TreeNodeTag
	{
		/// <summary>
		/// ツリービュー用本床品データ
		/// </summary>
		internal PageRecord4 Record;

		/// <summary>
		/// 作例名
		/// </summary>
		internal string Filter = "";

		public TreeNodeTag()
		{

		}

		/// <summary>
		/// ディープコピー
		/// </summary>
		internal TreeNodeTag Clone()
		{
			// Record is copied through its own Clone; Filter, a string, is shared.
			return new TreeNodeTag
			{
				Record = this.Record.Clone(),
				Filter = this.Filter
			};
		}

		/// <summary>
		/// uniqueNo取得
		/// </summary>
		internal string GetRecordKey()
		{
			return this.Record.Notes;
		}

		/// <summary>
		/// 作例名が入力されていたらそれ、未入力ならuniqueNoを返す
		/// </summary>
		internal string ResolveFilter()
		{
			// An unset Filter falls back to Notes; for example, Notes "A1" with no Filter returns
			// "A1".
			if (this.Filter == "")
			{
				return this.Record.Notes;
			}
			else
			{
				return this.Filter;
			}
		}

		/// <summary>
		/// シリアルナンバー、No、ユーザ様に見えている値を返す
		/// </summary>
		internal static void ReadSelection(TreeView treeView, out string serialNumber, out string uniqueNumber, out string sakureiName)
		{
			serialNumber = "";
			uniqueNumber = "";
			sakureiName = "";

			// With no selected node, all three outputs stay empty strings.
			if (treeView.SelectedNode == null)
			{
				return;
			}


			var placeParam = (TreeNodeTag)treeView.SelectedNode.Tag;
			serialNumber = placeParam.Record.Kind;
			uniqueNumber = placeParam.Record.Notes;
			sakureiName = placeParam.ResolveFilter();
		}

		/// <summary>
		/// Node⇒自クラス
		/// </summary>
		internal static TreeNodeTag FromNode(TreeNode node)
		{
			return (TreeNodeTag)node.Tag;
		}

		/// <summary>
		/// Node→ディープコピー
		/// </summary>
		internal static TreeNodeTag CloneFromNode(TreeNode node)
		{
			return ((TreeNodeTag)node.Tag).Clone();
		}
	}
}
