using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

/// <summary>Answers the next modal window that the code under test opens, from a timer on the test's thread.</summary>
internal static class Dialogs
{
    public static void Answer(Action<Form> answer)
    {
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (form == null)
                return;
            timer.Dispose();
            answer(form);
        };
        timer.Start();
    }

    /// <summary>Runs the action on the dialog of that type once it is open, within the seconds given.</summary>
    internal static void When<T>(Action<T> act, int seconds = 2) where T : Form
    {
        var timer = new Timer { Interval = 50 };
        var until = DateTime.Now.AddSeconds(seconds);
        timer.Tick += (s, e) =>
        {
            var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
            if (form == null && DateTime.Now < until) return;
            timer.Stop();
            if (form != null) act(form);
        };
        timer.Start();
    }

    internal static T Find<T>(Control parent) => All(parent).OfType<T>().First();

    internal static void Click(Form form, string text) => All(form).OfType<Button>().First(b => b.Text == text).PerformClick();

    public static IEnumerable<Control> All(Control parent)
    {
        foreach (Control child in parent.Controls)
        {
            yield return child;
            foreach (var grandchild in All(child))
                yield return grandchild;
        }
    }

    /// <summary>Types the file name into a save or open dialog and confirms it.</summary>
    public static void AnswerFile(string path)
    {
        Answer(form =>
        {
            All(form).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            All(form).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
        });
    }

    /// <summary>Closes the next message box and hands back its text.</summary>
    public static Func<string> AnswerMessage()
    {
        string text = null;
        Answer(form =>
        {
            text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            form.Close();
        });
        return () => text;
    }
}
