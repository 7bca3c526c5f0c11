/*
 * Runs the WinForms message loop until the 单表顺序采集 form closes.
 */
using System;
using System.Windows.Forms;

namespace knowledge_Tree
{
	public class Program
	{
		/// <summary>
		/// 应用程序的主入口点：打开 单表顺序采集。
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new 单表顺序采集());
		}
	}
}
