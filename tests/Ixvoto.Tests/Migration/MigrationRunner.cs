using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ixvoto.Renvora.Migration200;

namespace Ixvoto.Tests.Migration
{
    /// <summary>
    /// Drives the migration tool's window the way a user does: folder in the path box, the option boxes,
    /// the two buttons. Lives in the tool's own application domain (its configuration file); closes each
    /// message box the tool shows.
    /// </summary>
    public class MigrationRunner : MarshalByRefObject
    {
        public string[] Run(string folder, bool write)
        {
            using (var form = new MainUI())
            using (var closer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                closer.Tick += (s, e) => { foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray()) box.Close(); };
                closer.Start();
                form.Show();
                Application.DoEvents();
                form.Controls["textBoxTlv"].Text = folder;
                ((Button)form.Controls["btnLoad"]).PerformClick();
                if (write) ((Button)form.Controls["btnWrite"]).PerformClick();
                var nodes = new List<string>();
                foreach (var tree in new[] { "treeViewNetwork", "treeViewRecipients", "treeViewIntervals" })
                    Flatten(((TreeView)form.Controls[tree]).Nodes, nodes);
                return nodes.ToArray();
            }
        }

        private static void Flatten(TreeNodeCollection nodes, List<string> into)
        {
            foreach (TreeNode node in nodes)
            {
                into.Add(node.Name + "=" + node.Text);
                Flatten(node.Nodes, into);
            }
        }
    }
}
