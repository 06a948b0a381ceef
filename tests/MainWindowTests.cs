using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RenlaRix.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void GridShowsStatusIconThenRegistryColumns()
        {
            App.LoadDictionaries();
            MyRegistry.Handler registry = new MyRegistry.Handler();
            string columns = registry.GetValue1("columns");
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
    }
}
