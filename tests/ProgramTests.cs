/*
 * Starts the program's private static Main a second time by reflection while one AppWindow is
 * already shown. That start is expected to return within ten seconds, bring the existing window to
 * the front and open no second window with that title.
 */
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BIS_C_WinCE_App.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void SecondStartActivatesTheShownWindow()
        {
            using (AppWindow window = new AppWindow())
            {
                window.Show();
                Application.DoEvents();
                MethodInfo main = typeof(AppWindow).Assembly.GetType("BIS_C_WinCE_App.Program")
                    .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                Thread secondStart = new Thread(() => main.Invoke(null, null));
                // A background thread means a Main that never returns cannot keep the test process
                // alive.
                secondStart.IsBackground = true;
                secondStart.Start();

                Assert.True(secondStart.Join(10000));
                Assert.True(Ui.WaitFor(() => Form.ActiveForm == window));
                Assert.Single(Application.OpenForms.Cast<Form>(), form => form.Text == "Elnovex RFID Reader DEMO");
            }
        }
    }
}
