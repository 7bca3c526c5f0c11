/*
 * Tests the rules the editor's jobs rest on. They cover how a new node's 类号 is chosen and when
 * adding, deleting or dragging is refused. They also check which row and table a save touches, how
 * export numbers the nodes, and which rows pubFunc.prodTrees lists. Each test builds its own
 * database through FormHarness and checks stored rows, tree shape and message texts.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace knowledge_Tree.Tests
{
	/// <summary>The rules the jobs rest on.</summary>
	public class RuleTests
	{
		[Fact]
		public void Numbering_FirstFreeSlotParentZeroAndTopLevel()
		{
			using (FormHarness h = new FormHarness("INSERT INTO 数总(类号, 内容) VALUES (0, '零'), (100000000, 'A'), (110000000, 'A1'), (130000000, 'A3'), (200000000, 'B')"))
			{
				// A2 fills A's first free slot, 120000000, between A1 and A3. Z1 goes under 零,
				// whose 类号 is 0, as 10000000. T and U are expected at 400000000 and 500000000, so
				// U does not reuse B's freed 200000000.
				h.Select(1);
				h.Click("contextMenuItem4");
				h.Type("A2");
				h.Select(0);
				h.Click("contextMenuItem4");
				h.Type("Z1");
				h.Select();
				h.Key(Keys.F12);
				h.Type("T");
				h.Select(2);
				h.Key(Keys.Delete);
				h.Select();
				h.Key(Keys.F12);
				h.Type("U");
				Assert.Equal("0:零 10000000:Z1 100000000:A 110000000:A1 120000000:A2 130000000:A3 400000000:T 500000000:U", h.Table());
				Assert.Empty(h.Shown);
			}
		}

		[Fact]
		public void AddRefusals_NoSelectionTooDeepOrFullParentButANinthChildIsSaved()
		{
			// n = 1 to 9 gives 100000000, 110000000, and so on down to 111111111, a chain nine
			// levels deep. B then gets eight children, 210000000 to 280000000.
			string chain = string.Join(",", Enumerable.Range(1, 9).Select(n => "(" + "111111111".Substring(0, n).PadRight(9, '0') + ", 'c')"));
			string full = string.Join(",", Enumerable.Range(1, 8).Select(n => "(2" + n + "0000000, 'b')"));
			using (FormHarness h = new FormHarness("INSERT INTO 数总(类号, 内容) VALUES " + chain + ", (200000000, 'B'), " + full, "UPDATE 数总 SET 说明 = 'n' WHERE 类号 = 200000000"))
			{
				string rows = h.Table();
				// SelectedNode is cleared directly, because Select with no indexes would pick the
				// root.
				h.Tree.SelectedNode = null;
				h.Answer("OK", () => h.Key(Keys.F12));
				h.Select(0, 0, 0, 0, 0, 0, 0, 0, 0);
				h.Answer("OK", () => h.Key(Keys.F12));
				h.Select(1);
				h.Key(Keys.F12);
				// The ninth child b9 is saved as 290000000; then X, a tenth, is refused and not
				// stored.
				h.Answer("OK", () => h.Type("b9"));
				h.Select(1);
				h.Key(Keys.F12);
				h.Answer("OK", () => h.Type("X"));
				Assert.Equal(new[] { "请点击选择以后再点击[或右击]修改！", "树的深度不能大于9层！", "该类已经满9个，原则上一个类别数不超过9。" }, h.Shown);
				Assert.Equal(rows + " 290000000:b9", h.Table());
				Assert.Equal("B[b b b b b b b b b9]", FormHarness.Shape(h.Node(1)));
				h.Select(0);
				// Selecting away and back reloads B's note n, which must survive the added child.
				h.Select(1);
				Assert.Equal("n", h.Get<TextBox>("txtShuoMing").Text);
			}
		}

		[Fact]
		public void Edit_SavesTheRowTheGridHoldsAsCurrent()
		{
			using (FormHarness h = new FormHarness(JobTests.Sample))
			{
				h.Select(0);
				h.Click("contextMenuItem6");
				// Only A's row changes, to Ax, and its note a is kept.
				h.Type("Ax");
				Assert.Equal(JobTests.SampleRows.Replace(":A/", ":Ax/"), h.Table());
			}
		}

		[Fact]
		public void SwitchingBack_ShowsNodesAddedInTheSessionUnderTheirParents()
		{
			using (FormHarness h = new FormHarness("INSERT INTO 数总(类号, 内容) VALUES (100000000, 'A'), (200000000, 'B')"))
			{
				h.Select();
				h.Key(Keys.F12);
				// After switching to 语法汉语树 and back, C at top level and A1 under A are both
				// expected in place.
				h.Type("C");
				h.Select(0);
				h.Key(Keys.F12);
				h.Type("A1");
				ComboBox combo = h.Get<ComboBox>("comboKemu");
				combo.SelectedItem = "语法汉语树";
				combo.SelectedItem = "数总";
				Assert.Equal("数总[A[A1] B C]", FormHarness.Shape(h.Tree.Nodes[0]));
			}
		}

		[Fact]
		public void DeleteBranch_RemovesOnlyItsRangeAndFreesItsNumbers()
		{
			using (FormHarness h = new FormHarness(JobTests.Sample))
			{
				h.Select(0);
				// No at the confirmation leaves every row.
				h.Answer("No", () => h.Key(Keys.Delete));
				Assert.Equal(JobTests.SampleRows, h.Table());
				h.Select(0, 0);
				// Only A1 and A11 go; A2 at 120000000 stays.
				h.Answer("Yes", () => h.Key(Keys.Delete));
				Assert.Equal("删除2条记录！", h.Shown.Last());
				Assert.Equal("100000000:A/a 120000000:A2 200000000:B", h.Table());
				h.Select(0);
				h.Key(Keys.F12);
				// A's freed first slot, 110000000, is reused by the new child.
				h.Type("新");
				Assert.Equal("100000000:A/a 110000000:新 120000000:A2 200000000:B", h.Table());
			}
		}

		[Fact]
		public void Drag_KeepsEachDescendantsDepthOrRefuses()
		{
			using (FormHarness h = new FormHarness(JobTests.Sample))
			{
				JobTests.Drag(h, h.Node(0), h.Node(1));
				// Each row moves one level down under B: 100000000 becomes 210000000, 110000000
				// becomes 211000000, 111000000 becomes 211100000 and 120000000 becomes 212000000.
				Assert.Equal("200000000:B 210000000:A/a 211000000:A1 211100000:A11 212000000:A2", h.Table());
				Assert.Equal("数学[B[A[A1[A11] A2]]]", FormHarness.Shape(h.Tree.Nodes[0]));
			}
			// B and C each get nine children; the d rows extend A11's branch down to 111111111.
			string full = string.Join(",", Enumerable.Range(1, 9).Select(n => "(2" + n + "0000000, 'b'), (3" + n + "0000000, 'c')"));
			using (FormHarness h = new FormHarness(JobTests.Sample, "INSERT INTO 数总(类号, 内容) VALUES (111100000, 'd'), (111110000, 'd'), (111111000, 'd'), (111111100, 'd'), " +
				"(111111110, 'd'), (111111111, 'd'), (300000000, 'C'), (311000000, 'c'), (400000000, 'D'), " + full))
			{
				string rows = h.Table();
				// Four drops: A2 onto the full B, B onto the ninth-level node, C with its branch
				// onto D, and A1 onto the root. The three messages are expected in that order, and
				// no row may change.
				JobTests.Drag(h, h.Node(0, 1), h.Node(1));
				JobTests.Drag(h, h.Node(1), h.Node(0, 0, 0, 0, 0, 0, 0, 0, 0));
				JobTests.Drag(h, h.Node(2), h.Node(3));
				JobTests.Drag(h, h.Node(0, 0), h.Tree.Nodes[0]);
				Assert.Equal(new[] { "该类已经满9个，原则上一个类别数不超过9。", "不能增加结点。主键字段达到最大值！", "你要增加的子结点超过10，操作被拒绝。" }, h.Shown);
				Assert.Equal(rows, h.Table());
			}
		}

		[Fact]
		public void Export_NumbersNodesInTreeOrderAndRestartsAfterClear()
		{
			using (FormHarness h = new FormHarness(JobTests.Sample))
			{
				RichTextBox box = h.Get<RichTextBox>("richTextBox1");
				// With chkIsNum checked, nodes are numbered in tree order (A 1, A1 2, A11 3, A2 4,
				// B 5) but listed by level. After btnClear, a second export starts again from 1.
				h.Get<CheckBox>("chkIsNum").Checked = true;
				h.Click("button3");
				string first = box.Text;
				Assert.StartsWith("\n数学\n\n第1层\n 1.A 5.B\n\n第2层\n 2.A1 4.A2\n\n第3层\n 3.A11\n\n第4层\n", first);
				h.Click("btnClear");
				h.Click("button3");
				Assert.Equal(first, box.Text);
			}
		}

		[Fact]
		public void Grid_SavesAndDeletesInTheSelectedTable()
		{
			using (FormHarness h = new FormHarness(JobTests.Sample, "INSERT INTO 语法汉语树(类号, 内容) VALUES (100000000, '句'), (200000000, '词')"))
			{
				h.Get<ComboBox>("comboKemu").SelectedItem = "语法汉语树";
				DataGrid grid = h.Get<DataGrid>("dataGrid1");
				grid.CurrentRowIndex = 1;
				// Here column 2 is 内容; both the save and the delete of row 0 (句) go to 语法汉语树 and
				// leave 数总 as it was.
				grid[1, 2] = "词改";
				grid.CurrentRowIndex = 0;
				h.Answer("OK", () => h.Click("button7"));
				Assert.Equal("100000000:句 200000000:词改", h.Table("语法汉语树"));
				h.Answer("OK", () => h.Click("button8"));
				Assert.Equal("200000000:词改", h.Table("语法汉语树"));
				Assert.Equal(JobTests.SampleRows, h.Table());
				Assert.Empty(h.Shown);
			}
		}

		[Fact]
		public void ProdTrees_ListsTheNinthChildTheTopLevelAndTheLowestLevels()
		{
			DataTable table = new DataSet1().数总;
			foreach (int id in new[] { 100000000, 110000000, 190000000, 900000000, 111111110, 111111111, 111111120, 111111121 })
				table.Rows.Add(null, id, id.ToString());
			TreeNode children = new TreeNode("p");
			pubFunc.prodTrees(children, table, 100000000);
			// 190000000 fills the ninth slot and is still listed as a child.
			Assert.Equal("p[110000000 190000000]", FormHarness.Shape(children));
			TreeNode top = new TreeNode("t");
			// -1 lists the top level: 100000000 and 900000000.
			pubFunc.prodTrees(top, table, -1);
			Assert.Equal("t[100000000 900000000]", FormHarness.Shape(top));
			TreeNode last = new TreeNode("l");
			pubFunc.prodTrees(last, table, 111111110);
			pubFunc.prodTrees(last, table, 111111111);
			// Under 111111110 only 111111111 is listed, not 111111121, which sits under the
			// sibling 111111120; the ninth-level 111111111 adds nothing.
			Assert.Equal("l[111111111]", FormHarness.Shape(last));
		}
	}
}
