/*
 * Drives the FOSDET main window and its dialogs through their controls, and checks the component
 * chain shown in its list box. Clicking a button that opens a modal dialog blocks until that
 * dialog closes. So each test first schedules a handler with WhenOpen, Choose or InFileDialog, and
 * only then clicks. A WinForms timer ticks inside the modal loop, finds the dialog and presses its
 * button, and Chain reads the resulting names afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using FOSDET;
using Xunit;

public class FormTests
{
    /// Acts on the first open form that matches, once the current modal loop shows it.
    static void WhenOpen(Func<Form, bool> match, Action<Form> act)
    {
        // Ticks every 50 ms on the UI thread, including while a modal dialog's message loop is
        // running.
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            foreach (Form f in Application.OpenForms)
                if (f.Visible && match(f))
                {
                    // Disposing first stops the timer, so act runs once even if it opens another
                    // modal loop in which the timer would keep ticking.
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
            // IndexOf returns -1 for a name not in the list, which leaves nothing selected.
            list.SelectedIndex = list.Items.IndexOf(name);
            ((Button)dialog.Controls[button]).PerformClick();
        });
    }

    /// Types the path into the next file dialog and presses its Open or Save button.
    static void InFileDialog(string path, string button, Action then)
    {
        WhenOpen(f => f.GetType().Name == "DialogForm", dialog =>
        {
            Control[] controls = dialog.Controls.Cast<Control>().ToArray();
            // The file name goes into the first combo box with the editable DropDown style.
            controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            // Runs after the click returns, inside the same tick, so it can schedule a handler for
            // whatever form the dialog's result opens next.
            then();
        });
    }

    static string[] Chain(FOSDETForm form)
    {
        ListBox list = (ListBox)form.Controls["componentListBox"];
        string[] names = new string[list.Items.Count];
        // CopyTo into a string array requires every list item to be a string.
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
            // The expected chain shows the chosen component inserted after the selected entry at
            // index 1 and before Custom APD.
            Choose("Coupler 1", "okButton");
            ((Button)form.Controls["addButton"]).PerformClick();
            Assert.Equal(new[] { "Laser 1", "Custom Modulator", "Coupler 1", "Custom APD" }, Chain(form));

            // Cancelling hands back nothing, so the chain stays the same.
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
            // New drops the added DCM and leaves the three default components.
            file.DropDownItems["newToolStripMenuItem"].PerformClick();

            Assert.Equal(new[] { "Laser 1", "Custom Modulator", "Custom APD" }, Chain(form));
        }
    }

    [Fact]
    public void SaveAndLoadRestoreTheChainAndLoadRefusesAFileOfAnotherType()
    {
        string dir = Path.Combine(Path.GetTempPath(), "fosdet-tests");
        Directory.CreateDirectory(dir);
        string chainFile = Path.Combine(dir, "chain.fosdet"), otherFile = Path.Combine(dir, "other.fosdet");
        // The chain file is removed so that Save has to create it; otherFile holds a serialized
        // List<string> rather than a chain.
        File.Delete(chainFile);
        using (FileStream fs = File.Create(otherFile))
            new BinaryFormatter().Serialize(fs, new List<string> { "not a chain" });

        using (FOSDETForm form = MainWindowWithModulatorSelected())
        {
            Choose("DCM 1", "okButton");
            ((Button)form.Controls["addButton"]).PerformClick();
            // The empty continuation is used because a successful save opens no further form.
            InFileDialog(chainFile, "Save", delegate { });
            ((Button)form.Controls["saveButton"]).PerformClick();
            ToolStripMenuItem file = (ToolStripMenuItem)form.MainMenuStrip.Items["fileToolStripMenuItem"];
            file.DropDownItems["newToolStripMenuItem"].PerformClick();

            InFileDialog(chainFile, "Open", delegate { });
            ((Button)form.Controls["loadButton"]).PerformClick();
            Assert.Equal(new[] { "Laser 1", "Custom Modulator", "DCM 1", "Custom APD" }, Chain(form));

            string message = null;
            // The error box only appears after the Open dialog closes, so its handler is scheduled
            // from inside the dialog handler.
            InFileDialog(otherFile, "Open", () =>
                WhenOpen(f => f.GetType().Name == "MessageBoxForm", box => { message = box.Text; box.Close(); }));
            ((Button)form.Controls["loadButton"]).PerformClick();
            Assert.Equal("Error", message);
            // The refused load leaves the previously loaded chain untouched.
            Assert.Equal(new[] { "Laser 1", "Custom Modulator", "DCM 1", "Custom APD" }, Chain(form));
        }
    }

    [Fact]
    public void OptionPaneTakesANumberAndRefusesOtherEntries()
    {
        IComponent source = new SourceCustom();
        UserControl pane = source.getOptionsPane(ref source);
        TextBox power = (TextBox)pane.Controls["powerTextBox"];
        // OnLeave is protected, so reflection raises Leave directly without moving focus.
        MethodInfo leave = typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance);

        power.Text = "0.02";
        leave.Invoke(power, new object[] { EventArgs.Empty });
        // A valid number is parsed and stored on the component when the box is left.
        Assert.Equal(0.02, ((SourceCustom)source).Power);

        string caption = null;
        WhenOpen(f => f.GetType().Name == "MessageBoxForm", box => { caption = box.Text; box.Close(); });
        power.Text = "abc";
        leave.Invoke(power, new object[] { EventArgs.Empty });
        // Non-numeric text shows an ERROR box, keeps the stored power and puts the last valid
        // value back into the text box.
        Assert.Equal("ERROR", caption);
        Assert.Equal(0.02, ((SourceCustom)source).Power);
        Assert.Equal("0.02", power.Text);
        pane.Dispose();
    }
}
