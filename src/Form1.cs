/*
 * Loads one table of a Jet (Access) database into a typed DataSet, shows it as an editable
 * TreeView, and writes every tree edit back to that table. Each row's integer 类号 encodes its
 * place: each decimal digit is one level, and the digits 1 to 9 give the position among siblings,
 * so a child's number is its parent's number plus k times the place value just below the parent's
 * lowest nonzero digit. The label-edit events share the flag new_alt_del, which tells the
 * after-edit handler whether it is adding a row, renaming one or neither. Saves always go through
 * adpArr[whichDt] against dt, followed by a refill. The tree can also be exported level by level
 * to a text file and to the rich text box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Threading;
using System.IO;

namespace knowledge_Tree {
/// <summary>
/// 单表顺序采集
/// 知识点不受限制的，动态的，自定义树状结构，依赖于oleDbConnection1 数据连接。
/// 完成动态树操作，数据库的录入操作。
/// </summary>
public class 单表顺序采集 : System.Windows.Forms.Form
{
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem contextMenuItem1;
		private System.Windows.Forms.MenuItem contextMenuItem2;
		private System.Windows.Forms.MenuItem contextMenuItem3;
		private System.Windows.Forms.MenuItem contextMenuItem4;
		private System.Windows.Forms.MenuItem contextMenuItem5;
		private System.Windows.Forms.MenuItem contextMenuItem6;
		private System.Windows.Forms.MenuItem 纟MenuItem;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.TextBox txtShuoMing;
		private System.Windows.Forms.MenuItem 修改MenuItem;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.ComboBox comboKemu;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.MenuItem 分类依据MenuItem;
		private System.Windows.Forms.MenuItem 时间MenuItem;
		private System.Windows.Forms.MenuItem 空间MenuItem;
		private System.Windows.Forms.MenuItem 从数据库动态读MenuItem;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MenuItem contextMenuItem7;
		private System.Windows.Forms.MenuItem contextMenuItem8;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
		/// <summary>
		/// Every command of both adapters, and the ad hoc delete in delNode, runs on this one
		/// connection.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private knowledge_Tree.DataSet1 dataSet11;
		/// <summary>
		/// Its update and delete commands match on the original 类号, 依据, 内容, 叶否, 根键 and 难度 but not
		/// on 说明, so Update raises a concurrency error if the stored row no longer has those
		/// values.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter adp;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand2;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand2;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand2;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand2;
		private System.Windows.Forms.Button button6;
		/// <summary>
		/// Unlike adp, this adapter matches rows on 类号 alone, and it also carries 子键.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter adpHanYu;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button button7;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox chkIsNum;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
        
		/// <summary>
		/// Edit mode. 0 is idle, 1 is adding a new node, 2 is renaming an existing node and 3 is
		/// deleting. addNode, BeforeLabelEdit and the 修改 handlers set it, and AfterSelect and
		/// AfterLabelEdit read it.
		/// </summary>
		int new_alt_del = 0;
		/// <summary>
		/// Only rec reads or writes it, and nothing resets it, so rec writes its level heading only
		/// on its first call.
		/// </summary>
		int cnt = 0;//统计层数变量
		/// <summary>
		/// Index into adpArr: 0 for 数总 and 1 for 语法汉语树.
		/// </summary>
		int whichDt = 0;
		/// <summary>
		/// The node highlighted in blue while a drag hovers over the tree; DragOver repaints it
		/// black when the pointer moves on.
		/// </summary>
		TreeNode myOldNd = new TreeNode();
		/// <summary>
		/// Holds a reference, not a copy; the clone is made only at paste time, so later edits to
		/// the source node show up in the paste.
		/// </summary>
		TreeNode copyNd = new TreeNode();
		/// <summary>
		/// Target of copy, paste, remove and move-up; AfterSelect updates it on every selection.
		/// </summary>
		TreeNode curntND = null;
		/// <summary>
		/// Toggle for button6: true scrolls to the first root next, false scrolls to the end of the
		/// tree.
		/// </summary>
		private bool be_end = true;
		/// <summary>
		/// Running export number. It is shared by rec and NdTxt_RtTxt, and only 清除 resets it.
		/// </summary>
		private int No_S = 0;
		/// <summary>
		/// Export text per depth; slots 1 to 9 match the nine digit levels, and slot 0 is not
		/// written.
		/// </summary>
		private string[] strArr = new string[10];
		/// <summary>
		/// Writer that is open only during button3_Click.
		/// </summary>
		private System.IO.StreamWriter sw = null;
		/// <summary>
		/// The table that the tree, the grid and all edits currently work on; the combo box
		/// replaces it.
		/// </summary>
		private System.Data.DataTable dt = null;//存储归并键值
        DataTable dts = null;
		/// <summary>
		/// Only slots 0 and 1 are filled, in Load, matching the values whichDt can take.
		/// </summary>
		System.Data.OleDb.OleDbDataAdapter[] adpArr = new System.Data.OleDb.OleDbDataAdapter[5];
		//默认是"数总"；当采集需求变化时只需选择不同的表名即可。
		public string tblNam = "数总";
		public 单表顺序采集()
		{
			// 必要的窗体设计器支持
			InitializeComponent();
		}
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.contextMenuItem1 = new System.Windows.Forms.MenuItem();
			this.contextMenuItem2 = new System.Windows.Forms.MenuItem();
			this.contextMenuItem3 = new System.Windows.Forms.MenuItem();
			this.contextMenuItem4 = new System.Windows.Forms.MenuItem();
			this.contextMenuItem5 = new System.Windows.Forms.MenuItem();
			this.contextMenuItem6 = new System.Windows.Forms.MenuItem();
			this.contextMenuItem7 = new System.Windows.Forms.MenuItem();
			this.contextMenuItem8 = new System.Windows.Forms.MenuItem();
			this.修改MenuItem = new System.Windows.Forms.MenuItem();
			this.纟MenuItem = new System.Windows.Forms.MenuItem();
			this.分类依据MenuItem = new System.Windows.Forms.MenuItem();
			this.时间MenuItem = new System.Windows.Forms.MenuItem();
			this.空间MenuItem = new System.Windows.Forms.MenuItem();
			this.从数据库动态读MenuItem = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.comboKemu = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.txtShuoMing = new System.Windows.Forms.TextBox();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.adp = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
			this.dataSet11 = new knowledge_Tree.DataSet1();
			this.adpHanYu = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbDeleteCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand2 = new System.Data.OleDb.OleDbCommand();
			this.button6 = new System.Windows.Forms.Button();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.button7 = new System.Windows.Forms.Button();
			this.chkIsNum = new System.Windows.Forms.CheckBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.button8 = new System.Windows.Forms.Button();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.dataSet11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.AllowDrop = true;
			this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Bottom);
			this.treeView1.BackColor = System.Drawing.SystemColors.InfoText;
			this.treeView1.ContextMenu = this.contextMenu1;
			this.treeView1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.treeView1.ForeColor = System.Drawing.SystemColors.Window;
			this.treeView1.HideSelection = false;
			this.treeView1.ImageIndex = -1;
			this.treeView1.Indent = 60;
			this.treeView1.LabelEdit = true;
			this.treeView1.Location = new System.Drawing.Point(0, 48);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = -1;
			this.treeView1.Size = new System.Drawing.Size(655, 694);
			this.treeView1.TabIndex = 0;
			this.treeView1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView1_DragOver);
			this.treeView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyUp);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
			this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
			this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
			this.treeView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView1_ItemDrag);
			this.treeView1.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_BeforeLabelEdit);
			this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.contextMenuItem1,
																							  this.contextMenuItem2,
																							  this.contextMenuItem3,
																							  this.contextMenuItem4,
																							  this.contextMenuItem5,
																							  this.contextMenuItem6,
																							  this.contextMenuItem7,
																							  this.contextMenuItem8});
			// 
			// contextMenuItem1
			// 
			this.contextMenuItem1.Index = 0;
			this.contextMenuItem1.Text = "复制";
			this.contextMenuItem1.Click += new System.EventHandler(this.contextMenuItem1_Click_1);
			// 
			// contextMenuItem2
			// 
			this.contextMenuItem2.Index = 1;
			this.contextMenuItem2.Text = "删除[树结点]";
			this.contextMenuItem2.Click += new System.EventHandler(this.contextMenuItem2_Click_1);
			// 
			// contextMenuItem3
			// 
			this.contextMenuItem3.Index = 2;
			this.contextMenuItem3.Text = "粘贴";
			this.contextMenuItem3.Click += new System.EventHandler(this.contextMenuItem3_Click);
			// 
			// contextMenuItem4
			// 
			this.contextMenuItem4.Index = 3;
			this.contextMenuItem4.Text = "增加[F12]";
			this.contextMenuItem4.Click += new System.EventHandler(this.contextMenuItem4_Click_1);
			// 
			// contextMenuItem5
			// 
			this.contextMenuItem5.Index = 4;
			this.contextMenuItem5.Text = "删除[数据]";
			this.contextMenuItem5.Click += new System.EventHandler(this.contextMenuItem5_Click);
			// 
			// contextMenuItem6
			// 
			this.contextMenuItem6.Index = 5;
			this.contextMenuItem6.Text = "修改";
			this.contextMenuItem6.Click += new System.EventHandler(this.contextMenuItem6_Click);
			// 
			// contextMenuItem7
			// 
			this.contextMenuItem7.Index = 6;
			this.contextMenuItem7.Text = "往上一行";
			this.contextMenuItem7.Click += new System.EventHandler(this.contextMenuItem7_Click_1);
			// 
			// contextMenuItem8
			// 
			this.contextMenuItem8.Index = 7;
			this.contextMenuItem8.Text = "";
			this.contextMenuItem8.Click += new System.EventHandler(this.contextMenuItem8_Click);
			// 
			// 修改MenuItem
			// 
			this.修改MenuItem.Index = -1;
			this.修改MenuItem.Text = "修改";
			// 
			// 纟MenuItem
			// 
			this.纟MenuItem.Index = -1;
			this.纟MenuItem.Text = "";
			// 
			// 分类依据MenuItem
			// 
			this.分类依据MenuItem.Index = -1;
			this.分类依据MenuItem.Text = "分类依据";
			// 
			// 时间MenuItem
			// 
			this.时间MenuItem.Index = -1;
			this.时间MenuItem.Text = "时间";
			// 
			// 空间MenuItem
			// 
			this.空间MenuItem.Index = -1;
			this.空间MenuItem.Text = "空间";
			// 
			// 从数据库动态读MenuItem
			// 
			this.从数据库动态读MenuItem.Index = -1;
			this.从数据库动态读MenuItem.Text = "从数据库动态读";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(5, 5);
			this.imageList1.TransparentColor = System.Drawing.Color.DarkGray;
			// 
			// richTextBox1
			// 
			this.richTextBox1.Location = new System.Drawing.Point(688, 48);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(472, 384);
			this.richTextBox1.TabIndex = 1;
			this.richTextBox1.Text = "";
			// 
			// comboKemu
			// 
			this.comboKemu.DisplayMember = "科目编号";
			this.comboKemu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboKemu.Location = new System.Drawing.Point(184, 16);
			this.comboKemu.MaxDropDownItems = 40;
			this.comboKemu.Name = "comboKemu";
			this.comboKemu.Size = new System.Drawing.Size(91, 20);
			this.comboKemu.TabIndex = 53;
			this.comboKemu.ValueMember = "科目编号";
			this.comboKemu.MouseHover += new System.EventHandler(this.comboKemu_MouseHover);
			this.comboKemu.SelectedIndexChanged += new System.EventHandler(this.comboKemu_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(12, 20);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(82, 16);
			this.label6.TabIndex = 52;
			this.label6.Text = "科目数据库表";
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(656, 376);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(32, 56);
			this.button2.TabIndex = 55;
			this.button2.Text = "←插入类系";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// txtShuoMing
			// 
			this.txtShuoMing.Location = new System.Drawing.Point(448, 48);
			this.txtShuoMing.Multiline = true;
			this.txtShuoMing.Name = "txtShuoMing";
			this.txtShuoMing.ReadOnly = true;
			this.txtShuoMing.Size = new System.Drawing.Size(187, 133);
			this.txtShuoMing.TabIndex = 56;
			this.txtShuoMing.Text = "";
			this.txtShuoMing.Visible = false;
			this.txtShuoMing.DoubleClick += new System.EventHandler(this.txtShuoMing_DoubleClick);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(688, 24);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(136, 23);
			this.button3.TabIndex = 58;
			this.button3.Text = "导出树文本至当前目录";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(656, 296);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(32, 48);
			this.button4.TabIndex = 59;
			this.button4.Text = "展开树";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// button5
			// 
			this.button5.BackColor = System.Drawing.SystemColors.ControlLight;
			this.button5.Location = new System.Drawing.Point(448, 25);
			this.button5.Name = "button5";
			this.button5.TabIndex = 60;
			this.button5.Text = "显示|隐藏";
			this.button5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button5_MouseDown);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label1.Location = new System.Drawing.Point(528, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(91, 15);
			this.label1.TabIndex = 61;
			this.label1.Text = "*先写说明再写结点";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = -1;
			this.menuItem2.Text = "sdfsdf ";
			// 
			// adp
			// 
			this.adp.DeleteCommand = this.oleDbDeleteCommand1;
			this.adp.InsertCommand = this.oleDbInsertCommand1;
			this.adp.SelectCommand = this.oleDbSelectCommand1;
			this.adp.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																						  new System.Data.Common.DataTableMapping("Table", "数总", new System.Data.Common.DataColumnMapping[] {
																																														  new System.Data.Common.DataColumnMapping("根键", "根键"),
																																														  new System.Data.Common.DataColumnMapping("类号", "类号"),
																																														  new System.Data.Common.DataColumnMapping("内容", "内容"),
																																														  new System.Data.Common.DataColumnMapping("难度", "难度"),
																																														  new System.Data.Common.DataColumnMapping("说明", "说明"),
																																														  new System.Data.Common.DataColumnMapping("叶否", "叶否"),
																																														  new System.Data.Common.DataColumnMapping("依据", "依据")})});
			this.adp.UpdateCommand = this.oleDbUpdateCommand1;
			// 
			// oleDbDeleteCommand1
			// 
			this.oleDbDeleteCommand1.CommandText = "DELETE FROM 数总 WHERE (类号 = ?) AND (依据 = ? OR ? IS NULL AND 依据 IS NULL) AND (内容 = ?" +
				" OR ? IS NULL AND 内容 IS NULL) AND (叶否 = ?) AND (根键 = ? OR ? IS NULL AND 根键 IS NULL) " +
				"AND (难度 = ? OR ? IS NULL AND 难度 IS NULL)";
			this.oleDbDeleteCommand1.Connection = this.oleDbConnection1;
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_类号", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "类号", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_依据", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "依据", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_依据1", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "依据", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_内容", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "内容", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_内容1", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "内容", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_叶否", System.Data.OleDb.OleDbType.Boolean, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "叶否", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_根键", System.Data.OleDb.OleDbType.VarWChar, 150, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "根键", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_根键1", System.Data.OleDb.OleDbType.VarWChar, 150, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "根键", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_难度", System.Data.OleDb.OleDbType.UnsignedTinyInt, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "难度", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_难度1", System.Data.OleDb.OleDbType.UnsignedTinyInt, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "难度", System.Data.DataRowVersion.Original, null));
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database L" +
				"ocking Mode=1;Data Source=\"kbdata.mdb\";Jet OLEDB:Engine Type=5;Provider=\"Microsoft." +
				"Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security i" +
				"nfo=False;Extended Properties=;Mode=Share Deny None;Jet OLEDB:Encrypt Database=Fa" +
				"lse;Jet OLEDB:Create System Database=False;Jet OLEDB:Don\'t Copy Locale on Compact" +
				"=False;Jet OLEDB:Compact Without Replica Repair=False;User ID=Admin;Jet OLEDB:Glo" +
				"bal Bulk Transactions=1";
			// 
			// oleDbInsertCommand1
			// 
			this.oleDbInsertCommand1.CommandText = @"INSERT INTO 数总(类号, 根键, 内容, 难度, 说明, 叶否, 依据) VALUES (?, ?, ?, ?, ?, ?, ?)";
			this.oleDbInsertCommand1.Connection = this.oleDbConnection1;
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("类号", System.Data.OleDb.OleDbType.Integer, 0, "类号"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("根键", System.Data.OleDb.OleDbType.VarWChar, 150, "根键"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("内容", System.Data.OleDb.OleDbType.VarWChar, 255, "内容"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("难度", System.Data.OleDb.OleDbType.UnsignedTinyInt, 0, "难度"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("说明", System.Data.OleDb.OleDbType.VarWChar, 0, "说明"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("叶否", System.Data.OleDb.OleDbType.Boolean, 2, "叶否"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("依据", System.Data.OleDb.OleDbType.VarWChar, 255, "依据"));
			// 
			// oleDbSelectCommand1
			// 
			this.oleDbSelectCommand1.CommandText = "SELECT  根键, 类号, 内容, 难度, 说明, 叶否, 依据 FROM 数总 ORDER BY 类号";
			this.oleDbSelectCommand1.Connection = this.oleDbConnection1;
			// 
			// oleDbUpdateCommand1
			// 
			this.oleDbUpdateCommand1.CommandText = @"UPDATE 数总 SET 类号 = ?, 根键 = ?, 内容 = ?, 难度 = ?, 说明 = ?, 叶否 = ?, 依据 = ? WHERE (类号 = ?) AND (依据 = ? OR ? IS NULL AND 依据 IS NULL) AND (内容 = ? OR ? IS NULL AND 内容 IS NULL) AND (叶否 = ?) AND (根键 = ? OR ? IS NULL AND 根键 IS NULL) AND (难度 = ? OR ? IS NULL AND 难度 IS NULL)";
			this.oleDbUpdateCommand1.Connection = this.oleDbConnection1;
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("类号", System.Data.OleDb.OleDbType.Integer, 0, "类号"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("根键", System.Data.OleDb.OleDbType.VarWChar, 150, "根键"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("内容", System.Data.OleDb.OleDbType.VarWChar, 255, "内容"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("难度", System.Data.OleDb.OleDbType.UnsignedTinyInt, 0, "难度"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("说明", System.Data.OleDb.OleDbType.VarWChar, 0, "说明"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("叶否", System.Data.OleDb.OleDbType.Boolean, 2, "叶否"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("依据", System.Data.OleDb.OleDbType.VarWChar, 255, "依据"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_类号", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "类号", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_依据", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "依据", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_依据1", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "依据", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_内容", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "内容", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_内容1", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "内容", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_叶否", System.Data.OleDb.OleDbType.Boolean, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "叶否", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_根键", System.Data.OleDb.OleDbType.VarWChar, 150, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "根键", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_根键1", System.Data.OleDb.OleDbType.VarWChar, 150, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "根键", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_难度", System.Data.OleDb.OleDbType.UnsignedTinyInt, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "难度", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_难度1", System.Data.OleDb.OleDbType.UnsignedTinyInt, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "难度", System.Data.DataRowVersion.Original, null));
			// 
			// dataSet11
			// 
			this.dataSet11.DataSetName = "DataSet1";
			this.dataSet11.Locale = new System.Globalization.CultureInfo("zh-CN");
			// 
			// adpHanYu
			// 
			this.adpHanYu.DeleteCommand = this.oleDbDeleteCommand2;
			this.adpHanYu.InsertCommand = this.oleDbInsertCommand2;
			this.adpHanYu.SelectCommand = this.oleDbSelectCommand2;
			this.adpHanYu.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																							   new System.Data.Common.DataTableMapping("Table", "语法汉语树", new System.Data.Common.DataColumnMapping[] {
																																															new System.Data.Common.DataColumnMapping("根键", "根键"),
																																															new System.Data.Common.DataColumnMapping("类号", "类号"),
																																															new System.Data.Common.DataColumnMapping("内容", "内容"),
																																															new System.Data.Common.DataColumnMapping("难度", "难度"),
																																															new System.Data.Common.DataColumnMapping("说明", "说明"),
																																															new System.Data.Common.DataColumnMapping("叶否", "叶否"),
																																															new System.Data.Common.DataColumnMapping("依据", "依据"),
																																															new System.Data.Common.DataColumnMapping("子键", "子键")})});
			this.adpHanYu.UpdateCommand = this.oleDbUpdateCommand2;
			// 
			// oleDbDeleteCommand2
			// 
			this.oleDbDeleteCommand2.CommandText = "DELETE FROM 语法汉语树 WHERE (类号 = ?)";
			this.oleDbDeleteCommand2.Connection = this.oleDbConnection1;
			this.oleDbDeleteCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_类号", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "类号", System.Data.DataRowVersion.Original, null));
			// 
			// oleDbInsertCommand2
			// 
			this.oleDbInsertCommand2.CommandText = "INSERT INTO 语法汉语树(根键, 类号, 内容, 难度, 说明, 叶否, 依据, 子键) VALUES (?, ?, ?" +
				", ?, ?, ?, ?, ?)";
			this.oleDbInsertCommand2.Connection = this.oleDbConnection1;
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("根键", System.Data.OleDb.OleDbType.VarWChar, 150, "根键"));
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("类号", System.Data.OleDb.OleDbType.Integer, 0, "类号"));
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("内容", System.Data.OleDb.OleDbType.VarWChar, 255, "内容"));
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("难度", System.Data.OleDb.OleDbType.UnsignedTinyInt, 0, "难度"));
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("说明", System.Data.OleDb.OleDbType.VarWChar, 0, "说明"));
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("叶否", System.Data.OleDb.OleDbType.Boolean, 2, "叶否"));
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("依据", System.Data.OleDb.OleDbType.VarWChar, 255, "依据"));
			this.oleDbInsertCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("子键", System.Data.OleDb.OleDbType.VarWChar, 150, "子键"));
			// 
			// oleDbSelectCommand2
			// 
			this.oleDbSelectCommand2.CommandText = "SELECT 根键, 类号, 内容, 难度, 说明, 叶否, 依据, 子键 FROM 语法汉语树 ORDER BY 类号";
			this.oleDbSelectCommand2.Connection = this.oleDbConnection1;
			// 
			// oleDbUpdateCommand2
			// 
			this.oleDbUpdateCommand2.CommandText = @"UPDATE 语法汉语树 SET 根键 = ?, 类号 = ?, 内容 = ?, 难度 = ?, 说明 = ?, 叶否 = ?, 依据 = ?, 子键 = ? WHERE (类号 = ?)";
			this.oleDbUpdateCommand2.Connection = this.oleDbConnection1;
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("根键", System.Data.OleDb.OleDbType.VarWChar, 150, "根键"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("类号", System.Data.OleDb.OleDbType.Integer, 0, "类号"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("内容", System.Data.OleDb.OleDbType.VarWChar, 255, "内容"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("难度", System.Data.OleDb.OleDbType.UnsignedTinyInt, 0, "难度"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("说明", System.Data.OleDb.OleDbType.VarWChar, 0, "说明"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("叶否", System.Data.OleDb.OleDbType.Boolean, 2, "叶否"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("依据", System.Data.OleDb.OleDbType.VarWChar, 255, "依据"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("子键", System.Data.OleDb.OleDbType.VarWChar, 150, "子键"));
			this.oleDbUpdateCommand2.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_类号", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "类号", System.Data.DataRowVersion.Original, null));
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(659, 230);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(28, 40);
			this.button6.TabIndex = 62;
			this.button6.Text = "↑↓";
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// dataGrid1
			// 
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(664, 440);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(496, 240);
			this.dataGrid1.TabIndex = 63;
			this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								  this.dataGridTableStyle1});
			// 
			// button7
			// 
			this.button7.Location = new System.Drawing.Point(1008, 688);
			this.button7.Name = "button7";
			this.button7.TabIndex = 65;
			this.button7.Text = "保存";
			this.button7.Click += new System.EventHandler(this.button7_Click);
			// 
			// chkIsNum
			// 
			this.chkIsNum.Location = new System.Drawing.Point(856, 23);
			this.chkIsNum.Name = "chkIsNum";
			this.chkIsNum.Size = new System.Drawing.Size(48, 24);
			this.chkIsNum.TabIndex = 66;
			this.chkIsNum.Text = "编号";
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(936, 24);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(64, 23);
			this.btnClear.TabIndex = 67;
			this.btnClear.Text = "清除";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// button8
			// 
			this.button8.Location = new System.Drawing.Point(712, 688);
			this.button8.Name = "button8";
			this.button8.TabIndex = 68;
			this.button8.Text = "删除";
			this.button8.Click += new System.EventHandler(this.button8_Click);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.dataGrid1;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												  this.dataGridTextBoxColumn1,
																												  this.dataGridTextBoxColumn2,
																												  this.dataGridTextBoxColumn3});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Width = 300;
			// 
			// 单表顺序采集
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(984, 668);
			this.Controls.Add(this.button8);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.chkIsNum);
			this.Controls.Add(this.button7);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.button6);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtShuoMing);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.comboKemu);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.treeView1);
			this.Name = "单表顺序采集";
			this.Text = "单表顺序采集    *知识参考树";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.单表顺序采集_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataSet11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Fills the combo box with table names from the database, then builds the default 数总 tree
		/// under a root named 数学.
		/// </summary>
		private void 单表顺序采集_Load(object sender, System.EventArgs e)
		{
			if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
				oleDbConnection1.Open();
			// Column 2 of the OLE DB Tables schema is TABLE_NAME; names containing Sys, which
			// covers the MSys system tables, and names containing AA are left out.
			dts = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,new object []{null});
			for(int con = 0; con < dts.Rows.Count; con ++)
				if(dts.Rows[con][2].ToString() != "" && dts.Rows[con][2].ToString().IndexOf("AA") == -1 && dts.Rows[con][2].ToString().IndexOf("Sys") == -1)
					comboKemu.Items.Add(dts.Rows[con][2].ToString());

			// dt and whichDt start on 数总, so edits made before any combo choice save through adp.
			dt = dataSet11.数总;
			whichDt = 0;
			adp.Fill(dataSet11.数总);
			// The root is given no Tag, so it has no row; later handlers treat a null Tag as the
			// root.
			TreeNode Tn = new TreeNode();
			Tn.Text = "数学";
			treeView1.Nodes.Add(Tn);
			pubFunc.prodTreeAll(Tn, dataSet11.数总);
			treeView1.Nodes[0].Expand();//只展开根目录
			dataGrid1.DataSource = dt;
			adpArr[0] = adp;
			adpArr[1] = this.adpHanYu;
			dataGridTableStyle1.MappingName = dt.TableName;
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			dataGridTextBoxColumn1.MappingName = "类号";
			dataGridTextBoxColumn1.Width = 75;
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			dataGridTextBoxColumn2.MappingName = "内容";
			dataGridTextBoxColumn2.Width = 120;
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			dataGridTextBoxColumn3.MappingName = "说明";
		}
		#region  autoSetName
		void combLbl_SelectedIndexChanged(object sender, System.EventArgs e) {}
		private void button1_Click(object sender, System.EventArgs e) { }
		/// <summary>
		/// Rebuilds the tree from the chosen table. Only 语法汉语树 and 数总 have an adapter, and any
		/// other name leaves the tree empty after the message.
		/// </summary>
		void comboKemu_SelectedIndexChanged(object sender, System.EventArgs e) {
			treeView1.Nodes.Clear();
			tblNam = comboKemu.Items[this.comboKemu.SelectedIndex].ToString().Trim();
			if(tblNam == "")
				return;
			if(tblNam == "语法汉语树"){
				whichDt = 1;
			}else if(tblNam == "数总"){
				whichDt = 0;
			}else{
				MessageBox.Show("选择的表格没有对应的执行路径！");
				return;
			}
			adpArr[whichDt].Fill(this.dataSet11, tblNam);
			dt = this.dataSet11.Tables[tblNam];
			TreeNode myNew = new TreeNode();
			myNew.Text = dt.TableName;
			treeView1.Nodes.Add(myNew);
			pubFunc.prodTreeAll(myNew, dt);
			treeView1.ExpandAll();// 展开根目录的所有子目录
			dataGrid1.DataSource = dt;
		}
		/// <summary>
		/// Shows the selected row's 说明 in the notes box. It returns early while a node is being
		/// added, so the notes typed for the new node are kept.
		/// </summary>
		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			curntND = this.treeView1.SelectedNode;
			if (new_alt_del == 1){return;}
			System.Data.DataRowView ndDrvi = treeView1.SelectedNode.Tag as System.Data.DataRowView;
			if(e.Node.Nodes.Count == 0)
				treeView1.SelectedNode.Expand();
			// A node without a row, such as the root, leaves the previous notes text in place.
			if(ndDrvi != null)
				txtShuoMing.Text = ndDrvi["说明"].ToString();
			if(txtShuoMing.Text != "")
				txtShuoMing.Visible = true;
			else
				txtShuoMing.Visible = false;
			txtShuoMing.ReadOnly = false;
		}
		private void treeView1_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e) {}
		/// <summary>
		/// Accepts only TreeNode data and highlights the node under the pointer, recording it in
		/// myOldNd for DragOver and DragDrop.
		/// </summary>
		private void treeView1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e) {
			if (e.Data.GetData(typeof(TreeNode))!=null)
				e.Effect =DragDropEffects.Move;
			else
				e.Effect= DragDropEffects.None;
			TreeView tv=(TreeView)sender;
			TreeNode tn=	tv.GetNodeAt(this.treeView1.PointToClient(new Point(e.X, e.Y)));
			if(tn!=null)
			{
				tn.BackColor = System.Drawing.Color.Blue;
				myOldNd=tn;
			}
		}
		/// <summary>
		/// Moves the dragged node, with its branch, under the drop target by giving it the first
		/// free child number of the target and renumbering its descendants to match.
		/// </summary>
		private void treeView1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			int i = 0, t = 0, k = 0, n = 10;
			System.Data.DataRow [] drs = null;
			System.Data.DataRow [] ttr = null;
			TreeNode temp_top = (TreeNode)e.Data.GetData(typeof(TreeNode));//对象移动啦，拽得是父节点的对象
			System.Data.DataRowView ndDrvi = temp_top.Tag as System.Data.DataRowView;
			TreeView Tre=(TreeView)sender;
			// myOldNd is the last node hovered; if that is the dragged node itself, the drop is
			// ignored.
			if(myOldNd == temp_top)
				return;
			TreeNode fatherNode = Tre.GetNodeAt(this.treeView1.PointToClient(new Point(e.X, e.Y)));//定位该点的对象是父节点
			// The root holds no row, so nothing is dropped onto it.
			if(ndDrvi != null && fatherNode != null && fatherNode.Tag != null)
			{
				// Dropping onto the current parent or onto one's own child is ignored.
				if(temp_top.Parent == fatherNode || fatherNode.Parent == temp_top)
					return;
				int cnt = fatherNode.Nodes.Count;
				int N_test = 1;
				// More than 8 existing children means all nine digits under the target are already
				// used.
				if(cnt > 8)
					MessageBox.Show("该类已经满9个，原则上一个类别数不超过9。");
				else{
					System.Data.DataRowView farDrv = fatherNode.Tag as System.Data.DataRowView;
					int x = int.Parse(farDrv["类号"].ToString());
					// A nonzero last digit means the target sits at the ninth level and has no
					// digit left for children.
					if((x % n!= 0))
						MessageBox.Show("不能增加结点。主键字段达到最大值！");
					else{
						// N_test becomes the target's child place value; for example, 300000000
						// divides down to 3 and yields 10000000, so its children are 310000000 to
						// 390000000.
						while((x = x / n) % n == 0)//父节点序列号是10^(n-1)的倍数，
							N_test *= n;
						drs = dt.Select("类号=" + ndDrvi["类号"].ToString());//获取子节点的信息
						k = t = int.Parse(drs[0]["类号"].ToString());
						// n becomes the dragged node's own place value; for example, t = 121000000
						// yields n = 1000000, so its descendants lie strictly between t and t + n.
						while((k = k / 10) % 10 == 0)
							n *= 10;//对下一级的序列进行控制
						if(drs.Length == 1){//确定子节点存储的位置
							for(int s = 1;s < 10; s++){
								i = int.Parse(farDrv["类号"].ToString()) + N_test * s;
								System.Data.DataRow [] dr1 = dt.Select("类号=" + i);
								if(dr1.Length > 0){
									continue;
								}else{
									// N_test of 1 means the new position is the last digit, which
									// leaves no room for the moved node's children.
									if(N_test == 1 && temp_top.Nodes.Count > 0){
										MessageBox.Show("不能增加结点。主键字段达到最大值！");
										return;
									}
									else if(temp_top.Nodes.Count > 0){
										ttr = dt.Select("类号>" + t + " and 类号<" + (t + n));
										if(ttr.Length > 9){
											MessageBox.Show("你要增加的子结点超过10，操作被拒绝。");
											return;
										}
										foreach(System.Data.DataRow rows in ttr){
											// Each descendant keeps its offset from the old
											// number, scaled from the old span n to the new
											// span N_test, so every level keeps its depth.
											rows["类号"] = (int)(i + (long)(int.Parse(rows["类号"].ToString()) - t) * N_test / n);
										}
									}
									// The moved row takes the free number i; the loop stops at the
									// first unused s from 1 to 9.
									drs[0]["类号"] = i;
									break;
								}
							}
						}
						// The database is saved before the tree node moves, so a failed save still
						// leaves the node moved on screen.
						Updat(whichDt);
						temp_top.Remove();
						fatherNode.Nodes.Add(temp_top);
						fatherNode.Expand();
						Tre.SelectedNode = temp_top;
					}
				}
			}
		}
		/// <summary>
		/// The save always runs through adpArr[whichDt]; sel is not read.
		/// </summary>
		public void Updat(int sel)
		{
			try
			{
				// The save runs in this order: write the changes, mark the rows unchanged, then
				// refill dt from the table and rebind the grid. On an exception the message is
				// shown and the pending changes stay in the DataSet.
				adpArr[whichDt].Update(this.dataSet11,dt.TableName);
				dt.AcceptChanges();
				adpArr[whichDt].Fill(this.dataSet11, dt.TableName);
				dataGrid1.DataSource = dt;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}
		/// <summary>
		/// Moves the blue highlight to the node under the pointer and repaints the previous one
		/// black.
		/// </summary>
		private void treeView1_DragOver(object sender, System.Windows.Forms.DragEventArgs e) {
			TreeView tv=(TreeView)sender;
			TreeNode tn=	tv.GetNodeAt(this.treeView1.PointToClient(new Point(e.X, e.Y)));
			if(tn!=null && tn!=myOldNd)
			{
				myOldNd.BackColor = System.Drawing.Color.Black;
				tn.BackColor = System.Drawing.Color.Blue;
				myOldNd=tn;
			}
		}
		/// <summary>
		/// EndEdit(false) commits any label edit in progress before the drag starts.
		/// </summary>
		private void treeView1_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e) {
			((TreeNode)e.Item).EndEdit(false);
			DoDragDrop(e.Item,DragDropEffects.Move);
		}
		/// <summary>
		/// Commits a finished label edit: in mode 1 it adds a row with a fresh 类号 for the new node,
		/// and in mode 2 it rewrites 内容 and 说明 of the node's row; then it saves.
		/// </summary>
		private void treeView1_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e) {
			int i = 0, j = 1;
			System.Data.DataRowView drvi = null;
			System.Data.DataRowView dt_o = null;
			// A null label means the text was not changed; with no notes either, a still-empty new
			// node is simply dropped.
			if(e.Label == null && txtShuoMing.Text.Trim() == ""){
				if(e.Node.Text == "")
					e.Node.Remove();
				new_alt_del = 0;
			}else{
				System.Data.DataView dv = dt.DefaultView;
				dt.DefaultView.AllowNew = true;
				dt.DefaultView.AllowEdit = true;
				// Mode 1: a new child was created by addNode and its number is worked out from its
				// parent's row.
				if(new_alt_del == 1){
					dt_o = e.Node.Parent.Tag as System.Data.DataRowView;
					int ctl = e.Node.Parent.Nodes.Count;
					// Each parent holds at most nine children, because a level stores only the
					// digits 1 to 9; ctl already counts the new node.
					if(ctl > 9)
					{
						MessageBox.Show("该类已经满9个，原则上一个类别数不超过9。");
						txtShuoMing.Visible = false;
						e.Node.Remove();
						new_alt_del = 0;
						return;
					}
					// A null parent Tag means the parent is the root, so the new node is top-level
					// and uses the first digit, with j = 100000000.
					if(dt_o == null){
						if(treeView1.Nodes.Count > 19){
							MessageBox.Show("根目录下不能超过20个或者所选结点没有TAG值！");
							txtShuoMing.Visible = false;
							e.Node.Remove();
							new_alt_del = 0;
							return;
						}
						j = 100000000;}//不改根目录
					else{
						// j is the parent's child place value; for example, 120000000 gives j =
						// 1000000 and a first child of 121000000. A parent numbered 0 uses
						// 10000000.
						int num = int.Parse(dt_o["类号"].ToString());
						if(num == 0)
							j = 10000000;
						else while((num = num / 10) % 10 == 0)
								 j *= 10;}
					drvi = dv.AddNew();//创建新行
					// Tries k from 1 to 9 and keeps the first number not yet present in dt.
					for(int k = 1; k < 10;k ++){
						if(dt_o != null)
							i = int.Parse(dt_o["类号"].ToString()) + j * k;
						else{
							// Top-level numbers start from the count of the first root's children,
							// the new node included, and move on while that number is taken.
							i = j * (treeView1.Nodes[0].Nodes.Count + k - 1);}
						System.Data.DataRow [] dr1 = dt.Select("类号=" + i);
						// The first free number is taken. If all nine tried are used, the row
						// added above keeps no 类号.
						if(dr1.Length < 1)
						{
							drvi["类号"] = i;
							drvi["内容"] = e.Label;
							drvi["说明"] = txtShuoMing.Text;
							break;
						}
					}
					drvi.EndEdit();}//最后新开辟的节点数据框
				else if(new_alt_del == 2){
					if(treeView1.SelectedNode.Parent == null)
						return;
					System.Data.DataRowView temp_Drvi = treeView1.SelectedNode.Tag as System.Data.DataRowView;
					if(temp_Drvi == null){
						MessageBox.Show("无TAG对象！不能修改！");
						return;
					}
					// Refills before the lookup so that the row is searched among current data;
					// FindRows needs the Sort on 类号 set just before it.
					adpArr[whichDt].Fill(dataSet11, dt.TableName);
					dv.Sort="类号";
					System.Data.DataRowView[] rows = dv.FindRows(temp_Drvi["类号"].ToString());
					if(rows.Length > 0)
					{
						if(e.Label == null){
							rows[0]["类号"] = rows[0]["类号"];
							rows[0]["内容"] = treeView1.SelectedNode.Text;}
						else
							rows[0]["内容"]=e.Label;
						rows[0]["说明"]=txtShuoMing.Text;
						// The grid may hold this row in an edit of its own; ending it lets
						// Update see the row as modified.
						rows[0].EndEdit();
						e.Node.Tag=rows[0];
					}else{
						MessageBox.Show("你所选择的记录在表中不存在！");
						return;
					}
				}
				// Reached in every mode except the cancelled empty edit, so modes 0 and 3 also
				// save any pending changes.
				Updat(whichDt);
				if(new_alt_del == 1)
					e.Node.Tag=drvi;
				txtShuoMing.ReadOnly = true;
				// The edit is over, so later selections show their notes again.
				new_alt_del = 0;
				System.Threading.Thread.Sleep(100);//让开线程
			}
		}
		private void button2_Click(object sender, System.EventArgs e) { }
		private void contextMenuItem2_Click(object sender, System.EventArgs e) { addNode();}
		/// <summary>
		/// Adds an empty child under the selected node and opens it for editing; AfterLabelEdit
		/// then creates the row.
		/// </summary>
		void addNode() {//增加操作--核心算法--子节点类号 = 父类号 + 10 ^ （9-(k+1)）* k;  while(num = 父类号 / 10 ) %10 = 0) q *= 10;    10 ^ （9-(k+1))=true q;
			if(treeView1.SelectedNode == null)
				MessageBox.Show("请点击选择以后再点击[或右击]修改！");
			else{
				int ctl = 0;
				// ctl counts the selected node and its ancestors, root included, so the limit
				// keeps the selection within the nine digit levels.
				TreeNode th = treeView1.SelectedNode;//检测最大层数
				while(th != null)
				{
					ctl ++;
					th = th.Parent;
				}
				if(ctl > 9)
					MessageBox.Show("树的深度不能大于9层！");
				else{
					new_alt_del = 1;
					TreeNode newTn = new TreeNode();
					newTn.Text = "";
					treeView1.SelectedNode.Nodes.Add(newTn);
					treeView1.SelectedNode.Expand();
					txtShuoMing.Visible = true;
					txtShuoMing.ReadOnly = false;
					newTn.BeginEdit();
				}
			}
		}
		/// <summary>
		/// Deletes the selected node's single row; a node with no text has no row and is only
		/// removed from the tree.
		/// </summary>
		private void contextMenuItem1_Click(object sender, System.EventArgs e) {//删除
			new_alt_del =3;
			if(treeView1.SelectedNode.Text == "")
				treeView1.SelectedNode.Remove();
			else{
				System.Data.DataRowView drvi = treeView1.SelectedNode.Tag as System.Data.DataRowView;
				int tmpVal = int.Parse(drvi["类号"].ToString());
				// Rows.Find matches the table's primary key, and this passes the 类号 value as that
				// key.
				System.Data.DataRow dr = dt.Rows.Find(tmpVal);
				if(dr != null)
					dr.Delete();
				else{
					MessageBox.Show("没有找到行");
					return;
				}
				Updat(0);
				treeView1.SelectedNode.Remove();
			}
		}
		/// <summary>
		/// An empty node is edited as a new node (mode 1); any other node is renamed (mode 2).
		/// </summary>
		private void 修改MenuItem_Click(object sender, System.EventArgs e) {
			if(treeView1.SelectedNode.Text == "")
				new_alt_del = 1;
			else
				new_alt_del = 2;
			treeView1.SelectedNode.BeginEdit();
			txtShuoMing.Visible = true;
			txtShuoMing.ReadOnly = false;
		}
		/// <summary>
		/// Writes cur and its whole branch, depth first, to sw and the rich text box; sw must
		/// already be open.
		/// </summary>
		public void rec(TreeNode cur,int i){
			if(chkIsNum.Checked)
				No_S ++;
			if(cnt == 0){
				richTextBox1.Text = richTextBox1.Text + "第" + i + "层:" ;
				sw.WriteLine("第" + i + "层:");
			}
			sw.WriteLine(cur.Text);
			richTextBox1.Text= richTextBox1.Text + "\n" + cur.Text;
			cnt ++;
			if(cur.Nodes.Count > 0)
			{
				foreach(TreeNode tn in cur.Nodes)
					rec(tn,i);
			}
		}
		/// <summary>
		/// Expands the tree, then writes the first root and each level's collected text to a new
		/// file in the current directory and to the rich text box.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			int lvl = 0;
			treeView1.ExpandAll();
			TreeNode tn = treeView1.Nodes[0];//取得根节点
			// The file name is the current date and time with -, / and : removed.
			string path = Directory.GetCurrentDirectory() + "\\" + DateTime.Now.ToString().Replace("-","").Replace("/","").Replace(":","") + ".txt";
			sw = File.CreateText(path);
			sw.WriteLine(tn.Text);
			sw.WriteLine();
			richTextBox1.Text= richTextBox1.Text + Environment.NewLine + tn.Text;
			// Fills strArr with each depth's node texts before the levels are written.
			NdTxt_RtTxt(tn,lvl);
			for(int i = 1; i < 10; i ++){
				richTextBox1.Text= richTextBox1.Text+ Environment.NewLine + Environment.NewLine + "第" + i + "层" + Environment.NewLine;
				sw.WriteLine();
				sw.WriteLine();
				sw.WriteLine("第" + i + "层");
				sw.WriteLine();
				richTextBox1.Text = richTextBox1.Text + strArr[i];
				sw.WriteLine(strArr[i]);
			}
			sw.Close();
		}
		/// <summary>
		/// Appends every descendant's text to strArr at its depth, depth first. For example, with
		/// children A and B under the root, C under A and numbering on, this gives strArr[1] = "
		/// 1.A 3.B" and strArr[2] = " 2.C".
		/// </summary>
		private void NdTxt_RtTxt(TreeNode cur,int lvl) {
			string orderNo ="";
			int j = lvl + 1;
			foreach(TreeNode tn in cur.Nodes)
			{
				// No_S is not reset here, so numbering runs on across exports until 清除 resets it.
				if(chkIsNum.Checked){
					No_S ++; orderNo = No_S.ToString() + ".";
				}
				else
					orderNo = "";
				strArr[j] = strArr[j] + " " + orderNo + tn.Text;
				if(tn.Nodes.Count != 0)
					NdTxt_RtTxt(tn,j);
			}
		}
		private void comboKemu_MouseHover(object sender, System.EventArgs e) {
			this.comboKemu.DroppedDown = true;
		}
		/// <summary>
		/// The mode is taken from the node's text: empty means a new node and anything else a
		/// rename. This is what AfterLabelEdit later reads.
		/// </summary>
		private void treeView1_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e) {
			if(e.Node.Text == "")
				new_alt_del = 1;
			else
				new_alt_del = 2;
			txtShuoMing.ReadOnly = false;
			txtShuoMing.Visible = true;
		}
		/// <summary>
		/// Toggles between expanding and collapsing the whole tree, keeping the button text in
		/// step.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e) {
			if(this.button4.Text == "展开树"){
				dt.GetChanges();
				this.button4.Text = "收缩";
				treeView1.ExpandAll();
			}else{
				this.button4.Text = "展开树";
				treeView1.CollapseAll();
			}
		}
		/// <summary>
		/// Toggles the notes box; it is editable only while it is shown.
		/// </summary>
		private void button5_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e){
			if(txtShuoMing.Visible){
				txtShuoMing.Visible = false;
				txtShuoMing.ReadOnly = true;
			}
			else{
				txtShuoMing.Visible = true;
				txtShuoMing.ReadOnly = false;}}
		private void contextMenuItem4_Click(object sender, System.EventArgs e) {}
		#endregion End of AutonomicInitializeComponent
		/// <summary>
		/// Pastes into the tree only; no rows are written for the pasted nodes.
		/// </summary>
		private void contextMenuItem7_Click(object sender, System.EventArgs e) {
			if(copyNd != null){
				this.contextMenuItem6.Enabled = true;
				this.contextMenuItem7.Enabled = false;
				this.contextMenuItem1.Enabled = false;
				// Choosing No adds the copied node's children directly under curntND, and choosing
				// Yes adds the copied node itself.
				TreeNode tempCopy = (TreeNode)copyNd.Clone();
				if(MessageBox.Show("","是否建立复制根结点？",MessageBoxButtons.YesNo) == DialogResult.No){
					foreach(System.Windows.Forms.TreeNode ittm in tempCopy.Nodes)
						curntND.Nodes.Add(ittm);}//end 根节点操作
				else
					curntND.Nodes.Add(tempCopy);}}
		/// <summary>
		/// Sets curntND to the node under a right click.
		/// </summary>
		private void treeView1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e) {
			if(e.Button == System.Windows.Forms.MouseButtons.Right){
				TreeView tv=(TreeView)sender;
				curntND=	treeView1.GetNodeAt(tv.PointToClient(new Point
				(e.X + this.Location.X + treeView1.Location.X, e.Y + treeView1.Location.Y + 80 + this.Location.Y)));}}
		/// <summary>
		/// F12 adds a child with empty notes, and Delete runs delNode.
		/// </summary>
		private void treeView1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
			if(e.KeyData == Keys.F12){
				addNode();
				this.txtShuoMing.Text = "";//增加一个除去上一个节点的说明输入
			}else if(e.KeyData == Keys.Delete)
				delNode();}
		private void menuItem1_Click(object sender, System.EventArgs e) {}
		/// <summary>
		/// Stores the node to copy and toggles menu items 6 and 7; paste later restores them.
		/// </summary>
		private void contextMenuItem1_Click_1(object sender, System.EventArgs e) {
			if(curntND != null){
				copyNd = curntND;
				this.contextMenuItem6.Enabled = false;
				this.contextMenuItem7.Enabled = true;
			}}
		/// <summary>
		/// Removes the node from the tree only; its row stays in the table.
		/// </summary>
		private void contextMenuItem2_Click_1(object sender, System.EventArgs e) {
			if(curntND != null)
				this.curntND.Remove();
			else
				MessageBox.Show("没有选择结点！");
		}
		/// <summary>
		/// Same paste as contextMenuItem7_Click, asking whether the copied node itself should be
		/// added.
		/// </summary>
		private void contextMenuItem3_Click(object sender, System.EventArgs e) {//粘贴操作
			if(copyNd != null){
				this.contextMenuItem6.Enabled = true;
				this.contextMenuItem7.Enabled = false;
				this.contextMenuItem1.Enabled = false;//修改状态禁止复制
				TreeNode tempCopy = (TreeNode)copyNd.Clone();//取根结点
				if(MessageBox.Show("","是否建立复制的根结点？",MessageBoxButtons.YesNo) == DialogResult.No){
					foreach(System.Windows.Forms.TreeNode ittm in tempCopy.Nodes)
						curntND.Nodes.Add(ittm);}
				else
					curntND.Nodes.Add(tempCopy);}}
		private void contextMenuItem4_Click_1(object sender, System.EventArgs e) {
			this.txtShuoMing.Text = "";
			addNode();}
		private void contextMenuItem5_Click(object sender, System.EventArgs e) {
			delNode();
		}
		/// <summary>
		/// Deletes the selected node's row, or for a node with children all rows in its numeric
		/// range, then removes the node from the tree.
		/// </summary>
		void delNode() {//删除
			new_alt_del = 3;
			// Mono selects no node once the selected one is removed.
			if(treeView1.SelectedNode == null){MessageBox.Show("没有选择结点！"); return;}
			if(treeView1.SelectedNode.Text == "")
				treeView1.SelectedNode.Remove();
			else{
				// The root holds no row and is not deleted.
				if(treeView1.SelectedNode.Tag == null){MessageBox.Show("无TAG对象！不能删除！"); return;}
				if(treeView1.SelectedNode.Nodes.Count > 0){
					int t, k; int num=-1; int j = 1; int num1 = 0;
					System.Data.DataRowView drv = treeView1.SelectedNode.Tag as System.Data.DataRowView;
					if((System.Windows.Forms.DialogResult.Yes==MessageBox.Show("你确认要删除及该结点的所有子结点吗？将无法恢复。","提示",MessageBoxButtons.YesNo))){
						// Rows from num up to, but not including, num + 10^t are deleted, with t
						// taken from pubFunc.linN; this range is meant to take in the node and its
						// descendants.
						t = pubFunc.linN(num = int.Parse(drv["类号"].ToString()));//121030223；最大时，column:1110000000得到0，这样保证长度；
						for(k=t;k>0;k--)
							j*=10;
						j+=num;//总要加上当前的值
						System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();//进行sql语句的操作。
						cmd.Connection = oleDbConnection1;
						cmd.CommandType = System.Data.CommandType.Text;
						if(oleDbConnection1.State == System.Data.ConnectionState.Closed)
							oleDbConnection1.Open();
						// The table name is bracket-quoted with ] doubled, so that a name
						// containing ] stays one identifier.
						cmd.CommandText = " delete from [" + tblNam.Replace("]", "]]") + "] where 类号>+" + (num - 1) + " and 类号<" + j;
						num1=cmd.ExecuteNonQuery();
						MessageBox.Show("删除"+num1.ToString()+"条记录！");
						treeView1.SelectedNode.Remove();
						// This SQL deletes outside the DataTable, and Fill does not take rows out, so
						// the deleted range leaves dt here before the table is filled again.
						foreach(System.Data.DataRow gone in dt.Select("类号>" + (num - 1) + " and 类号<" + j))
							dt.Rows.Remove(gone);
						adpArr[whichDt].Fill(this.dataSet11, tblNam);
					}
				}else{
					// A leaf removes its single row through the DataTable and saves, in the same
					// way as contextMenuItem1_Click.
					System.Data.DataRowView drvi = treeView1.SelectedNode.Tag as System.Data.DataRowView;
					int tmpVal = int.Parse(drvi["类号"].ToString());
					System.Data.DataRow dr = dt.Rows.Find(tmpVal);
					if(dr != null)
						dr.Delete();
					else{MessageBox.Show("没有找到行"); return;}
					Updat(0);
					treeView1.SelectedNode.Remove();
				}}}
		/// <summary>
		/// The same mode choice as 修改MenuItem_Click, for the context menu's 修改 item.
		/// </summary>
		private void contextMenuItem6_Click(object sender, System.EventArgs e) {
			if(treeView1.SelectedNode.Text == "")
				new_alt_del = 1;
			else
				new_alt_del = 2;
			treeView1.SelectedNode.BeginEdit();
			txtShuoMing.Visible = true;
			txtShuoMing.ReadOnly = false;
		}
		private void contextMenuItem8_Click(object sender, System.EventArgs e) {}
		/// <summary>
		/// Each click alternates between scrolling to the first root and scrolling to the end of
		/// the last root's last branch.
		/// </summary>
		private void button6_Click(object sender, System.EventArgs e) {
			if(be_end){
				treeView1.Nodes[0].EnsureVisible();
				be_end = false;
			}else{
				if(treeView1.Nodes[0].LastNode.LastNode != null)
					treeView1.Nodes[treeView1.Nodes.Count - 1].LastNode.LastNode.EnsureVisible();
				else if(treeView1.Nodes[0].LastNode != null)
					treeView1.Nodes[treeView1.Nodes.Count - 1].LastNode.EnsureVisible();
				be_end = true;
			}
		}
		private void contextMenuItem7_Click_1(object sender, System.EventArgs e) { upRow();}
		/// <summary>
		/// Swaps curntND's text and notes with those of its previous sibling, both in dt and in the
		/// tree.
		/// </summary>
		public void upRow(){
			// The root and a first child have no previous sibling to swap with.
			if(curntND.Parent == null || curntND == curntND.Parent.Nodes[0])
				return;
			// Children hang on their parent's 类号, which stays in place, so a node with a branch
			// is not swapped.
			if(curntND.Nodes.Count > 0 || curntND.PrevNode.Nodes.Count > 0){
				MessageBox.Show("有子结点的类不能上移！");
				return;}
			System.Data.DataRowView drv=curntND.Tag as DataRowView;
			System.Data.DataRowView drvPrev = curntND.PrevNode.Tag as DataRowView;
			if(drv == null)
				MessageBox.Show("tag 对象为空！");
			else{
				// Both numbers are read before any swap, and each one finds its own row in dt.
				int x = int.Parse(drv["类号"].ToString()); int xPrev = int.Parse(drvPrev["类号"].ToString());
				if(x < 0) MessageBox.Show("类号不正常！");
				else{
					string LblStr = curntND.Text;
					System.Data.DataRow [] drs = dt.Select("类号=" + x);
					System.Data.DataRow [] drsPrev = dt.Select("类号=" + xPrev);
					if(drs.Length != 1 || drsPrev.Length != 1)
						MessageBox.Show("该类号找到多余的交换对象！");
					// 内容 and 说明 are swapped between the two rows. Their 类号 keep their positions.
					object notes = drs[0]["说明"];
					drs[0]["内容"] = drsPrev[0]["内容"];
					drsPrev[0]["内容"] = LblStr;
					drs[0]["说明"] = drsPrev[0]["说明"];
					drsPrev[0]["说明"] = notes;
					Updat(0);
					curntND.Text =curntND.PrevNode.Text;
					curntND.PrevNode.Text =LblStr;
				}
			}
		}
		private void txtShuoMing_DoubleClick(object sender, System.EventArgs e) {
			this.txtShuoMing.Text = "";
			this.txtShuoMing.Focus();}
		/// <summary>
		/// Resets all export state: the displayed text, every per-depth string and the running
		/// number.
		/// </summary>
		private void btnClear_Click(object sender, System.EventArgs e) {//清除
			this.richTextBox1.Text = "";
			int i = 0;
			while(i ++ < strArr.Length)
				strArr[i - 1] = "";//清除保存数据
			No_S = 0;
		}
		/// <summary>
		/// Runs the same save as Updat, but an exception is not caught here.
		/// </summary>
		private void button7_Click(object sender, System.EventArgs e) {
			adpArr[whichDt].Update(this.dataSet11,dt.TableName);
			dt.AcceptChanges();
			adpArr[whichDt].Fill(this.dataSet11, dt.TableName);
			dataGrid1.DataSource = dt;
		}
		/// <summary>
		/// Deletes the grid's current row from the database, then refills.
		/// </summary>
		private void button8_Click(object sender, System.EventArgs e) {
			// The grid's position is -1 with no row, as CurrentRowIndex is on .NET; Mono's DataGrid
			// gives row 0 there.
			if(this.dataGrid1.BindingContext[dt].Position != -1) {
				// CurrentRowIndex counts rows in the grid's order, which is dt.DefaultView, so the
				// view deletes the row that matches.
				dt.DefaultView.Delete(dataGrid1.CurrentRowIndex);
				adpArr[whichDt].Update(dataSet11, dt.TableName);
				dt.AcceptChanges();
				adpArr[whichDt].Fill(dataSet11, dt.TableName);
				// Control.Update only repaints the grid; the data was already refilled.
				dataGrid1.Update();
			} else {
				MessageBox.Show("请选择一行！");
			}
		}
	}
}
