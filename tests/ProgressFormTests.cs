using System;
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

public class ProgressFormTests
{
    [Fact]
    public void TimerAdvancesTheBarAndWrapsItAtMaximum()
    {
        using (ProgressForm form = new ProgressForm())
        {
            form.Show();
            // This assumes the bar is the form's first control.
            ProgressBar bar = (ProgressBar)form.Controls[0];

            Assert.True(ProgressFormTests.PumpUntil(() => bar.Value > 0));

            // From Maximum, the next advance should wrap the bar to 0.
            bar.Value = bar.Maximum;
            Assert.True(ProgressFormTests.PumpUntil(() => bar.Value != bar.Maximum));
            Assert.Equal(0, bar.Value);
        }
    }

    /// <summary>
    /// Pumps messages so timer ticks run, and returns false after 5 seconds.
    /// </summary>
    private static bool PumpUntil(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            if (watch.Elapsed > TimeSpan.FromSeconds(5))
            {
                return false;
            }
            Application.DoEvents();
        }
        return true;
    }
}
