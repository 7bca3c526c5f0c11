/*
 * Builds the DataSet with two tables of the same columns, 数总 and 语法汉语树, each keyed by 类号; the
 * second also gets a 子键 column.
 */
using System;
using System.Data;

namespace knowledge_Tree
{
	/// <summary>
	/// 单表顺序采集 的数据集：adp 填充 数总，adpHanYu 填充 语法汉语树，两表都以 类号 为主键。
	/// </summary>
	public class DataSet1 : DataSet
	{
		public DataSet1()
		{
			addTable("数总");
			addTable("语法汉语树").Columns.Add("子键", typeof(string));
		}

		public DataTable 数总
		{
			get { return this.Tables["数总"]; }
		}

		DataTable addTable(string name)
		{
			DataTable table = this.Tables.Add(name);
			// Column order matters: Rows.Add(null, id, text) fills 根键, 类号 and 内容 in that order.
			table.Columns.Add("根键", typeof(string));
			DataColumn id = table.Columns.Add("类号", typeof(int));
			table.Columns.Add("内容", typeof(string));
			table.Columns.Add("难度", typeof(byte));
			table.Columns.Add("说明", typeof(string));
			// 更新与删除命令比较 叶否 时不带 IS NULL 分支，所以新行必须带值。
			DataColumn leaf = table.Columns.Add("叶否", typeof(bool));
			leaf.AllowDBNull = false;
			leaf.DefaultValue = false;
			table.Columns.Add("依据", typeof(string));
			table.PrimaryKey = new DataColumn[] { id };
			return table;
		}
	}
}
