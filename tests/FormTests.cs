using System;
using System.Reflection;
using System.Windows.Forms;
using FOSDET;
using Xunit;

public class FormTests
{
    /// Acts on the first open form that matches, once the current modal loop shows it.
    static void WhenOpen(Func<Form, bool> match, Action<Form> act)
    {
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            foreach (Form f in Application.OpenForms)
                if (f.Visible && match(f))
                {
                    timer.Dispose();
                    act(f);
                    return;
                }
        };
        timer.Start();
    }

    static void Choose(string name, string button)
    {
        WhenOpen(f => f is AddComponentForm, dialog =>
        {
            ListBox list = (ListBox)dialog.Controls["componentListBox"];
            list.SelectedIndex = list.Items.IndexOf(name);
            ((Button)dialog.Controls[button]).PerformClick();
        });
    }

    static string[] Chain(FOSDETForm form)
    {
        ListBox list = (ListBox)form.Controls["componentListBox"];
        string[] names = new string[list.Items.Count];
        list.Items.CopyTo(names, 0);
        return names;
    }

    static FOSDETForm MainWindowWithModulatorSelected()
    {
        FOSDETForm form = new FOSDETForm();
        form.Show();
        ((ListBox)form.Controls["componentListBox"]).SelectedIndex = 1;
        return form;
    }

    [Fact]
    public void AddDialogHandsBackTheChosenComponentOrNothingOnCancel()
    {
        using (FOSDETForm form = MainWindowWithModulatorSelected())
        {
            Choose("Coupler 1", "okButton");
            ((Button)form.Controls["addButton"]).PerformClick();
            Assert.Equal(new[] { "Laser 1", "Custom Modulator", "Coupler 1", "Custom APD" }, Chain(form));

            Choose("Custom Fiber", "cancelButton");
            ((Button)form.Controls["addButton"]).PerformClick();
            Assert.Equal(new[] { "Laser 1", "Custom Modulator", "Coupler 1", "Custom APD" }, Chain(form));
        }
    }

    [Fact]
    public void FileNewResetsTheChain()
    {
        using (FOSDETForm form = MainWindowWithModulatorSelected())
        {
            Choose("DCM 1", "okButton");
            ((Button)form.Controls["addButton"]).PerformClick();

            ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenuStrip.Items["fileToolStripMenuItem"];
            file.DropDownItems["newToolStripMenuItem"].PerformClick();

            Assert.Equal(new[] { "Laser 1", "Custom Modulator", "Custom APD" }, Chain(form));
        }
    }

    [Fact]
    public void OptionPaneTakesANumberAndRefusesOtherEntries()
    {
        IComponent source = new SourceCustom();
        UserControl pane = source.getOptionsPane(ref source);
        TextBox power = (TextBox)pane.Controls["powerTextBox"];
        MethodInfo leave = typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance);

        power.Text = "0.02";
        leave.Invoke(power, new object[] { EventArgs.Empty });
        Assert.Equal(0.02, ((SourceCustom)source).Power);

        string caption = null;
        WhenOpen(f => f.GetType().Name == "MessageBoxForm", box => { caption = box.Text; box.Close(); });
        power.Text = "abc";
        leave.Invoke(power, new object[] { EventArgs.Empty });
        Assert.Equal("ERROR", caption);
        Assert.Equal(0.02, ((SourceCustom)source).Power);
        Assert.Equal("0.02", power.Text);
        pane.Dispose();
    }
}
