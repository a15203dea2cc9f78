using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace GeoMapLib.Tests
{
    public class ShapeMoveTests
    {
        [Fact]
        public void MainOpensFormWithExplanationAndConvertButton()
        {
            string label = null, button = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<shapeMove.Form1>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                label = form.Controls.OfType<Label>().Single().Text;
                button = form.Controls.OfType<Button>().Single().Text;
                timer.Stop();
                form.Close();
            };
            timer.Start();
            typeof(shapeMove.Form1).Assembly.GetType("shapeMove.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            Assert.Equal("変換", button);
            Assert.StartsWith("任意座標系のデータを地図に合わせます。", label);
        }
    }
}
