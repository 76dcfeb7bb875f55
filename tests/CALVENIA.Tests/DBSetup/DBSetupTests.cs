using System;
using System.Linq;
using System.Windows.Forms;
using Calvenia.CommandManagement;
using CALVENIA.DBSetup;
using Xunit;

namespace CALVENIA.Tests.DBSetup
{
    public class DBSetupTests
    {
        [Fact]
        public void Arguments_ReadSwitchesWithSlashOrDash()
        {
            var args = new Arguments(new[] { "/I", "-backup", "--F", "/?", "R", "/name=homebase" });

            Assert.Equal("true", args["I"]);
            Assert.NotNull(args["BACKUP"]);
            Assert.NotNull(args["F"]);
            Assert.NotNull(args["?"]);
            Assert.Null(args["R"]);
            Assert.Null(args["install"]);
            Assert.Equal("homebase", args["name"]);
        }

        [Fact]
        public void Buttons_WithoutSqlServer_RunServiceCheckFirstAndReportIt()
        {
            using (var form = new FormMain())
            {
                form.Show();
                Application.DoEvents();
                var tree = (TreeView)form.Controls.Find("treeView1", true)[0];
                var message = (TextBox)form.Controls.Find("textBoxMessage", true)[0];
                Func<string> nodes = () => string.Join("|", tree.Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + n.ImageIndex));

                // At start the connection check ran the service check.
                Assert.Equal("Checked if service exists:2", nodes());

                // Update and Backup clear the tree first; Restore checks the service before it clears.
                var seen = new[] { "buttonUpdate", "buttonBackup", "buttonRestore" }.Select(button =>
                {
                    ((Button)form.Controls.Find(button, true)[0]).PerformClick();
                    return nodes();
                }).ToArray();
                Assert.Equal(new[] { "Checked if service exists:2", "Checked if service exists:2", "Checked if service exists:2|Checked if service exists:2" }, seen);
                Assert.Contains("Database is not installed. Can't restore database.", message.Text);

                ((Button)form.Controls.Find("buttonUpdate", true)[0]).PerformClick();
                Assert.StartsWith("MSSQL$CALVENIA service is not installed." + Environment.NewLine + "Database is not installed. Can't update the database", message.Text);
                Assert.True(form.Controls.Find("buttonInstall", true)[0].Enabled);
            }
        }

        [Fact]
        public void Command_ThatThrows_IsExecuteFailedAndPassesTheException()
        {
            var manager = new CommandManager();
            manager.Commands.Add(new Command("A", c => c.Status = CommandStatus.Executed, null, "a"));
            manager.Commands.Add(new Command("B", c => throw new InvalidOperationException("Error"), null, "b"));
            var button = new Button();
            manager.Commands["A"].CommandInstances.Add(new object[] { button });

            manager.Commands.Manager.Commands["A"].Execute();
            Assert.Throws<InvalidOperationException>(() => manager.Commands["B"].Execute());
            manager.Commands["A"].Enabled = false;

            Assert.Equal(new[] { CommandStatus.Executed, CommandStatus.ExecuteFailed }, manager.Commands.Select(c => c.Status).ToArray());
            Assert.False(button.Enabled);
        }
    }
}
