/*
 * Drives the editor form through FormHarness, with one test per job. Each test builds a fresh
 * database from Sample or its own SQL. It then acts as a user would: selecting nodes, pressing
 * keys, clicking menu items and buttons, typing labels or dropping a dragged node. Finally it
 * checks the stored rows with Table, the tree with Shape and the message texts gathered in Shown.
 * Any step that opens a message box runs inside Answer so the test cannot block. Each 类号 holds one
 * digit per level: 110000000 is the first child of 100000000, and 111000000 is the first child of
 * that.
 */
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace knowledge_Tree.Tests
{
	/// <summary>One short test for each job of the editor, driving the form as InitializeComponent wires it.</summary>
	public class JobTests
	{
		/// <summary>数学[A[A1[A11] A2] B]</summary>
		public const string Sample = "INSERT INTO 数总(类号, 内容, 说明) VALUES (100000000, 'A', 'a'), (110000000, 'A1', NULL), " +
			"(111000000, 'A11', NULL), (120000000, 'A2', NULL), (200000000, 'B', NULL)";
		/// <summary>
		/// The Table text expected for Sample; only A has a note, so only A shows a slash.
		/// </summary>
		public const string SampleRows = "100000000:A/a 110000000:A1 111000000:A11 120000000:A2 200000000:B";

		[Fact]
		public void Start_ListsTablesAndShowsTheTreeAndGrid()
		{
			// The expected list leaves out AA表 and MSys表 but keeps 其他, so the form filters some
			// table names.
			using (FormHarness h = new FormHarness(Sample, "CREATE TABLE AA表(x)", "CREATE TABLE MSys表(x)", "CREATE TABLE 其他(x)"))
			{
				Assert.Equal(new[] { "其他", "数总", "语法汉语树" }, h.Get<ComboBox>("comboKemu").Items.Cast<string>());
				// At start the root is labelled 数学; after a table switch it carries the table
				// name, as the next test shows.
				Assert.Equal("数学[A[A1[A11] A2] B]", FormHarness.Shape(h.Tree.Nodes[0]));
				Assert.Equal(5, ((DataTable)h.Get<DataGrid>("dataGrid1").DataSource).Rows.Count);
				Assert.Empty(h.Shown);
			}
		}

		[Fact]
		public void SwitchTable_ReadsTheChosenTableOrRefusesAnother()
		{
			using (FormHarness h = new FormHarness(Sample, "INSERT INTO 语法汉语树(类号, 内容) VALUES (100000000, '句'), (110000000, '主')", "CREATE TABLE 其他(x)"))
			{
				ComboBox combo = h.Get<ComboBox>("comboKemu");
				combo.SelectedItem = "语法汉语树";
				Assert.Equal("语法汉语树[句[主]]", FormHarness.Shape(h.Tree.Nodes[0]));
				Assert.Equal("语法汉语树", ((DataTable)h.Get<DataGrid>("dataGrid1").DataSource).TableName);
				combo.SelectedItem = "数总";
				Assert.Equal("数总[A[A1[A11] A2] B]", FormHarness.Shape(h.Tree.Nodes[0]));
				// A table with no path in the form is refused with a message box, so the switch
				// runs inside Answer.
				h.Answer("OK", () => combo.SelectedItem = "其他");
				Assert.Equal(new[] { "选择的表格没有对应的执行路径！" }, h.Shown);
			}
		}

		[Fact]
		public void AddNode_F12SavesTheLabelAndNotesUnderTheSelectedNode()
		{
			using (FormHarness h = new FormHarness(Sample))
			{
				// B is a leaf, so F12 opens the editor for B's first child, which takes slot
				// 210000000; the note typed before Enter is saved with it.
				h.Select(1);
				h.Key(Keys.F12);
				h.Get<TextBox>("txtShuoMing").Text = "注";
				h.Type("B1");
				Assert.Equal(SampleRows + " 210000000:B1/注", h.Table());
				Assert.Equal("B[B1]", FormHarness.Shape(h.Node(1)));
				// Selecting A loads its note a into the notes box.
				h.Select(0);
				Assert.Equal("a", h.Get<TextBox>("txtShuoMing").Text);
				Assert.Empty(h.Shown);
			}
		}

		[Fact]
		public void EditNode_ChangesContentAndNotesOfItsRow()
		{
			using (FormHarness h = new FormHarness(Sample))
			{
				// Node(0, 1) is A2; contextMenuItem6 opens the label editor on it.
				h.Select(0, 1);
				h.Click("contextMenuItem6");
				h.Get<TextBox>("txtShuoMing").Text = "注";
				h.Type("A2改");
				Assert.Equal(SampleRows.Replace("120000000:A2", "120000000:A2改/注"), h.Table());
				Assert.Equal("A2改", h.Node(0, 1).Text);
				Assert.Empty(h.Shown);
			}
		}

		[Fact]
		public void DeleteData_RemovesALeafOrAConfirmedBranch()
		{
			using (FormHarness h = new FormHarness(Sample))
			{
				// B has no children, so Delete removes it without asking.
				h.Select(1);
				h.Key(Keys.Delete);
				Assert.Equal("100000000:A/a 110000000:A1 111000000:A11 120000000:A2", h.Table());
				// After that delete nothing is selected, which gives the first message.
				h.Answer("OK", () => h.Key(Keys.Delete));
				// Select with no indexes selects the root 数学, which has no tag, which gives the
				// second message.
				h.Select();
				h.Answer("Yes", () => h.Key(Keys.Delete));
				// A has children, so a confirmation is asked for; Yes removes A and its three
				// descendants, 4 rows in all.
				h.Select(0);
				h.Answer("Yes", () => h.Click("contextMenuItem5"));
				// Each entry is the box text followed by its caption, hence 提示 at the end of the
				// confirmation.
				Assert.Equal(new[] { "没有选择结点！", "无TAG对象！不能删除！", "你确认要删除及该结点的所有子结点吗？将无法恢复。提示", "删除4条记录！" }, h.Shown);
				Assert.Equal("", h.Table());
				Assert.Equal("数学", FormHarness.Shape(h.Tree.Nodes[0]));
				// The in-memory 数总 table is emptied too, not only the database.
				Assert.Empty(h.Get<DataSet>("dataSet11").Tables["数总"].Rows);
			}
		}

		[Fact]
		public void RemoveFromTree_LeavesTheTableAlone()
		{
			using (FormHarness h = new FormHarness(Sample))
			{
				h.Select(0, 0);
				// contextMenuItem2 takes A1 out of the tree view only; the stored rows stay as
				// they were.
				h.Click("contextMenuItem2");
				Assert.Equal("数学[A[A2] B]", FormHarness.Shape(h.Tree.Nodes[0]));
				Assert.Equal(SampleRows, h.Table());
			}
		}

		[Fact]
		public void CopyPaste_AddsTheBranchWithOrWithoutItsRoot()
		{
			using (FormHarness h = new FormHarness(Sample))
			{
				h.Select(0);
				h.Click("contextMenuItem1");
				h.Select(1);
				// After copying A, pasting under B with No adds only A's children, and Yes adds A
				// itself with its branch; neither paste writes rows.
				h.Answer("No", () => h.Click("contextMenuItem3"));
				Assert.Equal("B[A1[A11] A2]", FormHarness.Shape(h.Node(1)));
				h.Answer("Yes", () => h.Click("contextMenuItem3"));
				Assert.Equal("B[A1[A11] A2 A[A1[A11] A2]]", FormHarness.Shape(h.Node(1)));
				Assert.Equal(SampleRows, h.Table());
			}
		}

		[Fact]
		public void MoveUp_SwapsContentWithThePreviousSibling()
		{
			// A3 is added with note n, so that A2 has a next sibling.
			using (FormHarness h = new FormHarness(Sample, "INSERT INTO 数总(类号, 内容, 说明) VALUES (130000000, 'A3', 'n')"))
			{
				h.Select(0, 2);
				h.Click("contextMenuItem7");
				// Moving up swaps the contents: 120000000 now holds A3 with its note n and
				// 130000000 holds A2, so the 类号 order stays.
				Assert.Equal("A[A1[A11] A3 A2]", FormHarness.Shape(h.Node(0)));
				Assert.Equal(SampleRows.Replace("120000000:A2", "120000000:A3/n 130000000:A2"), h.Table());
				h.Select(0, 1);
				// A1 has child A11, so its move is refused with a message.
				h.Answer("OK", () => h.Click("contextMenuItem7"));
				h.Select();
				// With the root selected the click shows nothing: the click is not wrapped in
				// Answer, and Shown still ends with a single message.
				h.Click("contextMenuItem7");
				Assert.Equal(new[] { "有子结点的类不能上移！" }, h.Shown);
				Assert.Equal("A[A1[A11] A3 A2]", FormHarness.Shape(h.Node(0)));
			}
		}

		[Fact]
		public void Drag_RenumbersTheNodeAndItsChildUnderTheNewParent()
		{
			using (FormHarness h = new FormHarness(Sample))
			{
				h.Select(0, 1);
				Drag(h, h.Node(0, 0), h.Node(1));
				// A1 takes B's first free slot 210000000, and A11 follows it one level deeper as
				// 211000000.
				Assert.Equal("100000000:A/a 120000000:A2 200000000:B 210000000:A1 211000000:A11", h.Table());
				Assert.Equal("数学[A[A2] B[A1[A11]]]", FormHarness.Shape(h.Tree.Nodes[0]));
				Assert.Empty(h.Shown);
			}
		}

		/// <summary>Drops the dragged node onto the target's place on the screen; as with a press that starts a drag, the selection stays.</summary>
		internal static void Drag(FormHarness h, TreeNode dragged, TreeNode target)
		{
			// DragEventArgs carries screen coordinates, so the target is scrolled into view and
			// its centre is converted with PointToScreen.
			target.EnsureVisible();
			Rectangle place = target.Bounds;
			Point screen = h.Tree.PointToScreen(new Point(place.X + place.Width / 2, place.Y + place.Height / 2));
			DragEventArgs e = new DragEventArgs(new DataObject(dragged), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move);
			h.Answer("OK", () => h.Raise(h.Tree, "OnDragDrop", e));
		}

		[Fact]
		public void Export_WritesEachLevelToATextFileAndTheBox()
		{
			using (FormHarness h = new FormHarness(Sample))
			{
				RichTextBox box = h.Get<RichTextBox>("richTextBox1");
				h.Click("button3");
				// Each level gets a 第N层 heading with its node texts after a space; levels with no
				// nodes are still listed.
				Assert.StartsWith("\n数学\n\n第1层\n A B\n\n第2层\n A1 A2\n\n第3层\n A11\n\n第4层\n\n\n第5层", box.Text);
				// Single requires the export to write exactly one .txt file into the current
				// folder, which is the harness's temporary folder.
				string file = Directory.GetFiles(h.Folder, "*.txt").Single();
				Assert.StartsWith("数学\n\n\n\n第1层\n\n A B\n\n\n第2层\n\n A1 A2\n\n\n第3层\n\n A11\n\n\n第4层", File.ReadAllText(file));
				h.Click("btnClear");
				Assert.Equal("", box.Text);
				// btnClear also empties every entry of the strArr field.
				Assert.All(h.Get<string[]>("strArr"), s => Assert.Equal("", s));
			}
		}

		[Fact]
		public void ViewHelpers_ExpandScrollToggleAndClearNotes()
		{
			// a gives the top nodes 1 to 9 and b their children; b = 0 yields the top node itself,
			// so there are 9 top nodes with 9 children each, enough to scroll.
			string rows = string.Join(",", Enumerable.Range(1, 9).SelectMany(a => Enumerable.Range(0, 10).Select(b => "(" + (a * 100000000 + b * 10000000) + ", 'n')")));
			using (FormHarness h = new FormHarness("INSERT INTO 数总(类号, 内容) VALUES " + rows))
			{
				Button expand = h.Get<Button>("button4");
				expand.PerformClick();
				Assert.Equal("收缩", expand.Text);
				Assert.True(h.Node(8).IsExpanded);
				// button6 alternates the view: the first click shows the first root, the second
				// shows the far end, where Node(8, 8) is visible.
				h.Click("button6");
				Assert.Same(h.Tree.Nodes[0], h.Tree.TopNode);
				h.Click("button6");
				Assert.NotSame(h.Tree.Nodes[0], h.Tree.TopNode);
				Assert.True(h.Node(8, 8).IsVisible);
				expand.PerformClick();
				Assert.Equal("展开树", expand.Text);
				Assert.False(h.Node(8).IsExpanded);

				TextBox notes = h.Get<TextBox>("txtShuoMing");
				bool shown = notes.Visible;
				// button5 acts on mouse down, not on click, and toggles the notes box.
				h.Raise(h.Get<Button>("button5"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
				Assert.Equal(!shown, notes.Visible);
				notes.Text = "注";
				// Double-clicking the notes box clears it.
				h.Raise(notes, "OnDoubleClick", System.EventArgs.Empty);
				Assert.Equal("", notes.Text);
			}
		}

		[Fact]
		public void Grid_SavesEditedCellsAndDeletesTheSelectedRow()
		{
			using (FormHarness h = new FormHarness(Sample))
			{
				DataGrid grid = h.Get<DataGrid>("dataGrid1");
				// In this grid column 1 is 内容, as B改 in the expected row shows; moving to row 0
				// ends the edit before button7 saves.
				grid.CurrentRowIndex = 4;
				grid[4, 1] = "B改";
				grid.CurrentRowIndex = 0;
				h.Click("button7");
				Assert.Equal(SampleRows.Replace(":B", ":B改"), h.Table());
				grid.CurrentRowIndex = 4;
				h.Click("button8");
				Assert.Equal(SampleRows.Replace(" 200000000:B", ""), h.Table());
			}
			// With an empty table no row is current, so button8 asks for one.
			using (FormHarness h = new FormHarness())
			{
				h.Answer("OK", () => h.Click("button8"));
				Assert.Equal(new[] { "请选择一行！" }, h.Shown);
			}
		}

		[Fact]
		public void PubFunc_BuildsTreesCountsZerosAndClearsTextBoxes()
		{
			DataTable table = new DataSet1().数总;
			foreach (object[] row in new[] { new object[] { 100000000, "A" }, new object[] { 110000000, "A1" }, new object[] { 111000000, "A11" }, new object[] { 120000000, "A2" }, new object[] { 200000000, "B" } })
				table.Rows.Add(null, row[0], row[1]);
			TreeNode all = new TreeNode("r");
			// prodTreeAll builds the whole branch, while prodTrees adds only the direct children
			// of the given 类号.
			pubFunc.prodTreeAll(all, table);
			Assert.Equal("r[A[A1[A11] A2] B]", FormHarness.Shape(all));
			TreeNode level = new TreeNode("A");
			pubFunc.prodTrees(level, table, 100000000);
			Assert.Equal("A[A1 A2]", FormHarness.Shape(level));
			// linN counts trailing zeros: 1200 gives 2, 1201 gives 0, and 0 also gives 0.
			Assert.Equal(new[] { 2, 0, 0 }, new[] { pubFunc.linN(1200), pubFunc.linN(0), pubFunc.linN(1201) });
			Panel panel = new Panel();
			TextBox text = new TextBox { Text = "t" };
			Label label = new Label { Text = "l" };
			panel.Controls.AddRange(new Control[] { text, label });
			// clearTxt empties the TextBoxes in the container and leaves Labels alone.
			pubFunc.clearTxt(panel);
			Assert.Equal("", text.Text);
			Assert.Equal("l", label.Text);
		}
	}
}
