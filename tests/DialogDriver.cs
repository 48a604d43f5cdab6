using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Answers the windows that a call opens, as a user would: each form that shows is handed to the
/// answer given for its type; a form that has none is closed. Every shown form is kept in Shown.
/// </summary>
internal sealed class DialogDriver : IDisposable
{
    private readonly Timer timer = new Timer();
    private readonly List<KeyValuePair<Type, Action<Form>>> answers = new List<KeyValuePair<Type, Action<Form>>>();
    private readonly HashSet<Form> seen = new HashSet<Form>();
    internal readonly List<Form> Shown = new List<Form>();

    internal DialogDriver()
    {
        timer.Interval = 50;
        timer.Tick += OnTick;
        timer.Start();
    }

    internal DialogDriver On<T>(Action<T> answer) where T : Form
    {
        answers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), form => answer((T)form)));
        return this;
    }

    /// <summary>Types the values into the credential fields named by their field IDs, picks the first
    /// entry of each combo box, and presses OK.</summary>
    internal static void Sign(CredentialsForm form, params string[] idsAndValues)
    {
        for (int i = 0; i < idsAndValues.Length; i += 2)
        {
            form.FieldsGroup.Controls.Find(idsAndValues[i], true)[0].Text = idsAndValues[i + 1];
        }
        foreach (ComboBox combo in form.FieldsGroup.Controls.OfType<ComboBox>())
        {
            combo.SelectedIndex = 0;
        }
        form.OkButton.PerformClick();
    }

    /// <summary>The text shown right of the visible caption, on the same row; null where no such caption shows.</summary>
    internal static string Beside(Control form, string caption)
    {
        Control label = All(form).FirstOrDefault(c => c.Visible && c.Text == caption);
        return label == null ? null : label.Parent.Controls.Cast<Control>()
            .Where(c => c != label && Math.Abs(c.Top - label.Top) <= 5 && c.Left >= label.Right)
            .OrderBy(c => c.Left).Select(c => c.Text).FirstOrDefault();
    }

    private static IEnumerable<Control> All(Control parent)
    {
        return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }

    private void OnTick(object sender, EventArgs e)
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            if (!form.Visible || !seen.Add(form))
            {
                continue;
            }
            Shown.Add(form);
            KeyValuePair<Type, Action<Form>> answer = answers.FirstOrDefault(a => a.Key.IsInstanceOfType(form));
            if (answer.Value != null)
            {
                answer.Value(form);
            }
            else
            {
                form.Close();
            }
        }
    }

    public void Dispose()
    {
        timer.Dispose();
    }
}
