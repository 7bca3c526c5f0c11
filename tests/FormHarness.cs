using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace knowledge_Tree.Tests
{
	/// <summary>
	/// The form 单表顺序采集 as Program starts it, against a kbdata.mdb made from the shipped schema
	/// (plus the given SQL) in a fresh temporary folder that is the current folder.
	/// </summary>
	public sealed class FormHarness : IDisposable
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "kt" + Guid.NewGuid().ToString("N"));
		readonly string oldFolder = Directory.GetCurrentDirectory();
		public readonly 单表顺序采集 Form;
		public readonly List<string> Shown = new List<string>();

		public FormHarness(params string[] sql)
		{
			string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "kbdata.sql"));
			Directory.CreateDirectory(Folder);
			Directory.SetCurrentDirectory(Folder);
			Exec(schema + string.Concat(sql.Select(s => s + ";")));
			Form = new 单表顺序采集();
			Answer("OK", () => { Form.Show(); Application.DoEvents(); });
		}

		public void Dispose()
		{
			Form.Dispose();
			Directory.SetCurrentDirectory(oldFolder);
			Directory.Delete(Folder, true);
		}

		/// <summary>A node and its branch as text: 数学[A[A1] B].</summary>
		public static string Shape(TreeNode node)
		{
			return node.Text + (node.Nodes.Count == 0 ? "" : "[" + string.Join(" ", node.Nodes.Cast<TreeNode>().Select(Shape)) + "]");
		}

		void Exec(string sql)
		{
			using (SqliteConnection c = new SqliteConnection("Data Source=kbdata.mdb"))
			{
				c.Open();
				using (SqliteCommand command = new SqliteCommand(sql, c))
					command.ExecuteNonQuery();
			}
		}

		/// <summary>The stored rows of a table, "类号:内容" each (with "/说明" where there is one), in 类号 order.</summary>
		public string Table(string name = "数总")
		{
			List<string> rows = new List<string>();
			using (SqliteConnection c = new SqliteConnection("Data Source=kbdata.mdb"))
			{
				c.Open();
				using (SqliteCommand command = new SqliteCommand("SELECT 类号, 内容, 说明 FROM [" + name + "] ORDER BY 类号", c))
				using (SqliteDataReader r = command.ExecuteReader())
					while (r.Read())
						rows.Add(r[0] + ":" + r[1] + (r.IsDBNull(2) || r[2].ToString() == "" ? "" : "/" + r[2]));
			}
			return string.Join(" ", rows);
		}

		public T Get<T>(string field)
		{
			return (T)typeof(单表顺序采集).GetField(field, Members).GetValue(Form);
		}

		public TreeView Tree { get { return Get<TreeView>("treeView1"); } }

		/// <summary>The node reached from the first root by child indexes.</summary>
		public TreeNode Node(params int[] path)
		{
			TreeNode node = Tree.Nodes[0];
			foreach (int i in path)
				node = node.Nodes[i];
			return node;
		}

		public TreeNode Select(params int[] path)
		{
			return Tree.SelectedNode = Node(path);
		}

		/// <summary>Calls a control's protected On... method, as the control itself does for an event.</summary>
		public void Raise(Control control, string method, EventArgs e)
		{
			control.GetType().GetMethod(method, Members, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		public void Key(Keys key)
		{
			Raise(Tree, "OnKeyUp", new KeyEventArgs(key));
		}

		/// <summary>Types a label into the tree's open label editor and presses Enter.</summary>
		public void Type(string label)
		{
			TextBox editor = Tree.Controls.OfType<TextBox>().Single(t => t.Visible);
			editor.Text = label;
			Raise(editor, "OnKeyDown", new KeyEventArgs(Keys.Return));
			Application.DoEvents();
		}

		public void Click(string field)
		{
			object item = Get<object>(field);
			if (item is MenuItem)
				((MenuItem)item).PerformClick();
			else
				((Button)item).PerformClick();
		}

		/// <summary>
		/// Runs act; each message box it shows is answered with the button named (its last button
		/// if it has none such, so nothing hangs), and its text is added to Shown.
		/// </summary>
		public void Answer(string button, Action act)
		{
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
					if (box.GetType().Name == "MessageBoxForm")
					{
						Shown.Add((string)box.GetType().GetField("msgbox_text", Members).GetValue(box) + box.Text);
						Button[] buttons = box.Controls.OfType<Button>().ToArray();
						(buttons.FirstOrDefault(b => b.Text == button) ?? buttons.Last()).PerformClick();
					}
			};
			timer.Start();
			try { act(); Application.DoEvents(); }
			finally { timer.Dispose(); }
		}
	}
}
