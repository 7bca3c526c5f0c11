using System;
using System.Windows.Forms;
using System.Data;

namespace knowledge_Tree
{
    public class pubFunc
    {
        
        /// <summary>
        ///  最好使用一个tabpage控件 ， 一个 panel 控件
        ///  obj 为tabpage控件或panel控件
        /// </summary>
        public static void clearTxt(Control obj)
        {
            for (int i = 0; i < obj.Controls.Count; i++)
                if (obj.Controls[i].GetType().ToString().Trim()=="System.Windows.Forms.TextBox")
                    obj.Controls[i].ResetText();
        }

        public static int[] idMain = new int[] { 1, 10, 100, 1000, 10000, 100000, 1000000, 10000000, 100000000 };

        public static void prodTrees(TreeNode ct, DataTable dt, int ids)
        {

            string sids = "";

            int idsMain = ids;
            int a = ids;
            byte t = 0;
            // -1 asks for the top level: it starts from 0 with step 100000000, and 0 itself passes
            // the "> -1" test.
            if (ids == -1)
            {
                t = 8;
                ids = 0;
                idsMain = -1;
            }
            else if (ids == 0)
                t = 7;
            // A code ending in a non-zero digit is at the deepest level and has no children.
            else if (ids % 10 != 0)
                return;
            else
            {

                // Each trailing zero of the parent code beyond the first raises the step one
                // power of ten: 1000 gives t=2, a step of 100, and 120 gives t=0, a step of 1.
                while ((a = a / 10) % 10 == 0)
                    t++;
            }
            for (int i = 0; i < 10; i++)
                sids = sids + (ids + idMain[t] * i) + ",";

            sids = sids.Substring(0, sids.Length - 1);

            // Children are the ten codes ids + step*i, kept only if above the parent and below
            // the parent's next sibling; for 1000 the step is 100, so 1100..1900 qualify.
            dt.DefaultView.RowFilter = "类号>" + idsMain + " and 类号<" + (ids + idMain[t] * 10) + " and  类号 in (" + sids + ") ";

            foreach (DataRowView dr in dt.DefaultView)
            {
                TreeNode tn = new TreeNode();
                tn.Text = dr["内容"].ToString();
                tn.Tag = dr;
                ct.Nodes.Add(tn);
                
            }
        }

        public static void prodTreeAll(TreeNode ct, DataTable dt)
        {
            TreeNode tnf = new TreeNode();
           
            ct.Nodes.Add(tnf);

            TreeNode[] ts = new TreeNode[9];
            for (int i = 0; i < 9; i++)
                ts[i] = null;
            // A placeholder at level 8 receives the first rows; it is removed at the end.
            ts[8] = tnf;
            int lid = 0;
            int tneid = 0;
            int tneidf = 0;


            // Rows added in the session sit at the end of dt, so the view is read in 类号 order.
            dt.DefaultView.Sort = "类号";
            foreach (DataRowView dr in dt.DefaultView) 
            {
                TreeNode tn = new TreeNode();
                lid = int.Parse(dr["类号"].ToString());
                tneid = linN(lid);
                if (lid == 0)
                {
                    tneidf = tneid = 8;
                }

                tn.Text = dr["内容"].ToString();
                tn.Tag = dr;

                if (tneidf > tneid)
                {
                    tnf.Nodes.Add(tn);
                }
                else if (tneidf == tneid)
                {
                    if (tnf != null)

                        if (tnf.Parent != null)
                            tnf.Parent.Nodes.Add(tn);
                        else
                            ct.Parent.Nodes.Add(tn);
                }
                else if (tneidf < tneid && ts[tneid] != null &&
                    ts[tneid].Parent != null)
                    ts[tneid].Parent.Nodes.Add( tn);

                
                tnf = tn;
                // Remembers the last node at each level, indexed by linN, so a shallower code can
                // find its sibling's parent; linN must stay within 0..8.
                ts[tneid] = tn;
                tneidf = tneid;
            }

            ct.Nodes[0].Remove();
        }


        /// <summary>
        /// Counts trailing zeros, e.g. 1200 gives 2; 0 gives 0.
        /// </summary>
        public static int linN(int t)
        {
            char[] ids= t.ToString().ToCharArray();

            for (int i = ids.Length-1; i >-1; i--)
            {
                if (ids[i] != '0')
                    return  ids.Length - i-1;
            }

            return 0;
        }

    }

}
