/*
 * Checks the main window and the choice dialogs. The first test puts a '#'-separated column list
 * under the columns value of the registry, builds Main and expects the status icon column followed
 * by the known names in order, with the unknown name dropped. The old value is put back in
 * finally. The second test checks the status hint for an old skill improvement. The third shows
 * that Form_List and Form_Tree select the list's own item that matches a separate current object,
 * and that the tree nests items under their Parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RenlaRix.Data;
using RenlaRix.Dictionaries;
using Xunit;

namespace RenlaRix.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void GridShowsStatusIconThenRegistryColumns()
        {
            // Main's constructor needs the dictionaries, as PostList being filled shows.
            App.LoadDictionaries();
            MyRegistry.Handler registry = new MyRegistry.Handler();
            string columns = registry.GetValue1("columns");
            // Unknown is not a column the window knows, so the expected grid skips it.
            registry.SetValue("columns", "FIO#Unknown#Post");
            try
            {
                Main main = new Main(App.User);
                Assert.True(main.Initialize);
                Assert.Same(main, SystemVariables.MainForm);
                DataGridView grid = (DataGridView)main.Controls["gridEmployees"];
                Assert.Equal(new[] { "ImageHint", "FIO", "Post" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.DataPropertyName));
                Assert.Equal("Должность", grid.Columns[2].HeaderText);
                Assert.NotEmpty(main.PostList);
            }
            finally
            {
                registry.SetValue("columns", columns);
            }
        }
    
        [Fact]
        public void StatusOfSkillImprovementsWithoutCertificates()
        {
            // The improvement is six years old and there are no certificates, so the employee gets
            // a status icon and an overdue text.
            Employee emp = new Employee { EmployeeSkillImprovement = new List<SkillImprovement> { new SkillImprovement { IssueDate = DateTime.Now.AddYears(-6) } } };
            Assert.NotNull(emp.ImageHint);
            Assert.Contains("Просрочено повышение квалификации", emp.TextHint);
        }

        [Fact]
        public void ChoiceDialogsStartAtTheGivenValue()
        {
            List<Post> posts = new List<Post>
            {
                new Post { ID = 1, Name = "Врачи" },
                new Post { ID = 2, Parent = 1, Name = "Врач-хирург" },
                new Post { ID = 3, Name = "Медицинская сестра" }
            };
            Post current = new Post { ID = 2, Name = "Врач-хирург" };

            // current is a separate object with the same ID and name, so the match is not by
            // reference and yields posts[1].
            Assert.Same(posts[1], new Form_List<Post>("Должность", posts, current).SelectedItem);
            // Without a start value nothing is selected.
            Assert.Null(new Form_List<Post>("Должность", posts).SelectedItem);

            Form_Tree<Post> tree = new Form_Tree<Post>("Должность", posts, current);
            Assert.Same(posts[1], tree.SelectedItem);
            TreeView view = tree.Controls.OfType<TreeView>().Single();
            // Only posts without a Parent are top-level nodes; Врач-хирург, with Parent 1, is a
            // child of Врачи.
            Assert.Equal(new[] { "Врачи", "Медицинская сестра" }, view.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("Врач-хирург", view.Nodes[0].Nodes[0].Text);
        }
    }
}
