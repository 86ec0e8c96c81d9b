/*
 * Main window that holds one fiber-optic signal chain as an FOCSystem and lets the user build,
 * reorder, edit, run, save and load it. The list box mirrors the chain in a fixed layout: row 0 is
 * the source, row 1 the modulator, rows 2 to Count+1 the optional components in order, and row
 * Count+2 the detector, so handlers turn an optional row into a chain position by subtracting 2.
 * Each change goes to the system first. Then updateComponentListBox rebuilds the list, and the
 * handler restores a selection. Saving and loading write and read the whole system with
 * BinaryFormatter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace FOSDET
{

public class FOSDETForm : Form
{
  private System.ComponentModel.IContainer components;
  private MenuStrip menuStrip1;
  private ToolStripMenuItem fileToolStripMenuItem;
  private ToolStripMenuItem newToolStripMenuItem;
  private ToolStripSeparator toolStripMenuItem1;
  private ToolStripMenuItem quitToolStripMenuItem;
  private ListBox componentListBox;
  private TextBox descriptionTextBox;
  private Button addButton;
  private Button removeButton;
  private Button editButton;
  private Button runButton;
  private Button moveUpButton;
  private Button moveDownButton;
  private Button saveButton;
  private Button loadButton;
  private System.Windows.Forms.OpenFileDialog loadSystemDialog;
  private System.Windows.Forms.SaveFileDialog saveSystemDialog;
  private Label descriptionResultsLabel;
  private Label componentListBoxLabel;
  
  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
      {
        components.Dispose();
      }
    base.Dispose(disposing);
  }
  
  #region Windows Form Designer generated code
  
  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    this.menuStrip1 = new System.Windows.Forms.MenuStrip();
    this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
    this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
    this.componentListBox = new System.Windows.Forms.ListBox();
    this.descriptionTextBox = new System.Windows.Forms.TextBox();
    this.addButton = new System.Windows.Forms.Button();
    this.removeButton = new System.Windows.Forms.Button();
    this.editButton = new System.Windows.Forms.Button();
    this.runButton = new System.Windows.Forms.Button();
    this.moveUpButton = new System.Windows.Forms.Button();
    this.moveDownButton = new System.Windows.Forms.Button();
    this.saveButton = new System.Windows.Forms.Button();
    this.loadButton = new System.Windows.Forms.Button();
    this.loadSystemDialog = new System.Windows.Forms.OpenFileDialog();
    this.saveSystemDialog = new System.Windows.Forms.SaveFileDialog();
    this.descriptionResultsLabel = new System.Windows.Forms.Label();
    this.componentListBoxLabel = new System.Windows.Forms.Label();
    this.menuStrip1.SuspendLayout();
    this.SuspendLayout();
    // 
    // menuStrip1
    // 
    this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
    this.menuStrip1.Location = new System.Drawing.Point(0, 0);
    this.menuStrip1.Name = "menuStrip1";
    this.menuStrip1.Size = new System.Drawing.Size(894, 24);
    this.menuStrip1.TabIndex = 0;
    this.menuStrip1.Text = "menuStrip1";
    // 
    // fileToolStripMenuItem
    // 
    this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.newToolStripMenuItem,
      this.toolStripMenuItem1,
      this.quitToolStripMenuItem});
    this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
    this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
    this.fileToolStripMenuItem.Text = "&File";
    // 
    // newToolStripMenuItem
    // 
    this.newToolStripMenuItem.Name = "newToolStripMenuItem";
    this.newToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
    this.newToolStripMenuItem.Text = "&New";
    this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
    // 
    // toolStripMenuItem1
    // 
    this.toolStripMenuItem1.Name = "toolStripMenuItem1";
    this.toolStripMenuItem1.Size = new System.Drawing.Size(102, 6);
    // 
    // quitToolStripMenuItem
    // 
    this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
    this.quitToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
    this.quitToolStripMenuItem.Text = "&Quit";
    this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
    // 
    // componentListBox
    // 
    this.componentListBox.FormattingEnabled = true;
    this.componentListBox.Location = new System.Drawing.Point(129, 45);
    this.componentListBox.Name = "componentListBox";
    this.componentListBox.Size = new System.Drawing.Size(161, 407);
    this.componentListBox.TabIndex = 1;
    this.componentListBox.SelectedIndexChanged += new System.EventHandler(this.componentListBox_SelectedIndexChanged);
    this.componentListBox.DoubleClick += new System.EventHandler(this.editButton_Click);
    // 
    // descriptionTextBox
    // 
    this.descriptionTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
    this.descriptionTextBox.Location = new System.Drawing.Point(427, 45);
    this.descriptionTextBox.Multiline = true;
    this.descriptionTextBox.Name = "descriptionTextBox";
    this.descriptionTextBox.ReadOnly = true;
    this.descriptionTextBox.Size = new System.Drawing.Size(338, 475);
    this.descriptionTextBox.TabIndex = 2;
    // 
    // addButton
    // 
    this.addButton.Location = new System.Drawing.Point(27, 170);
    this.addButton.Name = "addButton";
    this.addButton.Size = new System.Drawing.Size(75, 23);
    this.addButton.TabIndex = 3;
    this.addButton.Text = "Add";
    this.addButton.UseVisualStyleBackColor = true;
    this.addButton.Click += new System.EventHandler(this.addButton_Click);
    // 
    // removeButton
    // 
    this.removeButton.Location = new System.Drawing.Point(27, 214);
    this.removeButton.Name = "removeButton";
    this.removeButton.Size = new System.Drawing.Size(75, 23);
    this.removeButton.TabIndex = 4;
    this.removeButton.Text = "Remove";
    this.removeButton.UseVisualStyleBackColor = true;
    this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
    // 
    // editButton
    // 
    this.editButton.Location = new System.Drawing.Point(27, 258);
    this.editButton.Name = "editButton";
    this.editButton.Size = new System.Drawing.Size(75, 23);
    this.editButton.TabIndex = 5;
    this.editButton.Text = "Edit";
    this.editButton.UseVisualStyleBackColor = true;
    this.editButton.Click += new System.EventHandler(this.editButton_Click);
    // 
    // runButton
    // 
    this.runButton.Location = new System.Drawing.Point(792, 469);
    this.runButton.Name = "runButton";
    this.runButton.Size = new System.Drawing.Size(75, 23);
    this.runButton.TabIndex = 6;
    this.runButton.Text = "Run";
    this.runButton.UseVisualStyleBackColor = true;
    this.runButton.Click += new System.EventHandler(this.runButton_Click);
    // 
    // moveUpButton
    // 
    this.moveUpButton.Location = new System.Drawing.Point(296, 195);
    this.moveUpButton.Name = "moveUpButton";
    this.moveUpButton.Size = new System.Drawing.Size(75, 23);
    this.moveUpButton.TabIndex = 7;
    this.moveUpButton.Text = "Move Up";
    this.moveUpButton.UseVisualStyleBackColor = true;
    this.moveUpButton.Click += new System.EventHandler(this.moveButton_Click);
    // 
    // moveDownButton
    // 
    this.moveDownButton.Location = new System.Drawing.Point(296, 238);
    this.moveDownButton.Name = "moveDownButton";
    this.moveDownButton.Size = new System.Drawing.Size(75, 23);
    this.moveDownButton.TabIndex = 8;
    this.moveDownButton.Text = "Move Down";
    this.moveDownButton.UseVisualStyleBackColor = true;
    this.moveDownButton.Click += new System.EventHandler(this.moveButton_Click);
    // 
    // saveButton
    // 
    this.saveButton.Location = new System.Drawing.Point(129, 469);
    this.saveButton.Name = "saveButton";
    this.saveButton.Size = new System.Drawing.Size(75, 23);
    this.saveButton.TabIndex = 9;
    this.saveButton.Text = "Save";
    this.saveButton.UseVisualStyleBackColor = true;
    this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
    // 
    // loadButton
    // 
    this.loadButton.Location = new System.Drawing.Point(215, 469);
    this.loadButton.Name = "loadButton";
    this.loadButton.Size = new System.Drawing.Size(75, 23);
    this.loadButton.TabIndex = 10;
    this.loadButton.Text = "Load";
    this.loadButton.UseVisualStyleBackColor = true;
    this.loadButton.Click += new System.EventHandler(this.loadButton_Click);
    // 
    // descriptionResultsLabel
    // 
    this.descriptionResultsLabel.AutoSize = true;
    this.descriptionResultsLabel.Location = new System.Drawing.Point(503, 29);
    this.descriptionResultsLabel.Name = "descriptionResultsLabel";
    this.descriptionResultsLabel.Size = new System.Drawing.Size(194, 13);
    this.descriptionResultsLabel.TabIndex = 11;
    this.descriptionResultsLabel.Text = "Component Description\\System Results";
    // 
    // componentListBoxLabel
    // 
    this.componentListBoxLabel.AutoSize = true;
    this.componentListBoxLabel.Location = new System.Drawing.Point(150, 29);
    this.componentListBoxLabel.Name = "componentListBoxLabel";
    this.componentListBoxLabel.Size = new System.Drawing.Size(113, 13);
    this.componentListBoxLabel.TabIndex = 12;
    this.componentListBoxLabel.Text = "Current System Layout";
    // 
    // FOSDETForm
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(894, 523);
    this.Controls.Add(this.componentListBoxLabel);
    this.Controls.Add(this.descriptionResultsLabel);
    this.Controls.Add(this.loadButton);
    this.Controls.Add(this.saveButton);
    this.Controls.Add(this.moveDownButton);
    this.Controls.Add(this.moveUpButton);
    this.Controls.Add(this.runButton);
    this.Controls.Add(this.editButton);
    this.Controls.Add(this.removeButton);
    this.Controls.Add(this.addButton);
    this.Controls.Add(this.descriptionTextBox);
    this.Controls.Add(this.componentListBox);
    this.Controls.Add(this.menuStrip1);
    this.MainMenuStrip = this.menuStrip1;
    this.Margin = new System.Windows.Forms.Padding(2);
    this.Name = "FOSDETForm";
    this.Text = "FOSDET v.b.1 -- System Overview";
    this.menuStrip1.ResumeLayout(false);
    this.menuStrip1.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();

  }
  #endregion
  /// <summary>
  /// The one chain every handler reads and changes. It is replaced as a whole by newSystem and by a
  /// successful load, so a reference taken earlier still points at the old chain.
  /// </summary>
  private FOCSystem system;
  /// <summary>
  /// Allowed types for each chain slot, handed to AddComponentForm so an edit offers only choices
  /// for that slot. These lists are filled once, in the constructor.
  /// </summary>
  private List<Type> sourceTypes;
  private List<Type> modulatorTypes;
  private List<Type> componentTypes;
  private List<Type> detectorTypes;

  /**
   * Constructor.
   */
  public FOSDETForm()
  {
    InitializeComponent();
    // Must follow InitializeComponent, because newSystem fills the list box. It does not use the
    // type lists built below.
    newSystem();
    
    //Load types for Edit function.
    sourceTypes = new List<Type>();
    modulatorTypes = new List<Type>();
    componentTypes = new List<Type>();
    detectorTypes = new List<Type>();
    
    sourceTypes.Add(typeof(Source));
    modulatorTypes.Add(typeof(Modulator));
    detectorTypes.Add(typeof(Detector));

    Assembly assem = Assembly.GetExecutingAssembly();
    // Only types whose immediate base is OptionalComponent are collected. For example, the
    // abstract DispersionCompensator and Coupler qualify, while DCM1 and Coupler1, one level
    // further down, do not.
    foreach(Type type in assem.GetTypes())
      if(type.BaseType == typeof(OptionalComponent))
        componentTypes.Add(type);
  }

  /**
   * Create new signal chain system.
   */
  private void newSystem()
  {
    system = new FOCSystem();
    updateComponentListBox();
  }

  /**
   * Update list box of components.
   */
  private void updateComponentListBox()
  {
    //Clear and rebuild list box.
    descriptionTextBox.Text = "";
    // Rebuilding in exactly this order produces the index layout every other handler relies on.
    // The description box is emptied just before, so any rebuild also drops the text that was
    // showing.
    componentListBox.Items.Clear();
    componentListBox.Items.Add(system.Source.Name);
    componentListBox.Items.Add(system.Modulator.Name);

    for(int i=0; i<system.OptionalComponents.Count; i++)
    {
      componentListBox.Items.Add(system.getComponentName(i));
    }

    componentListBox.Items.Add(system.Detector.Name);
  }

  /**
   * Handle selection of item in list box.
   */
  private void componentListBox_SelectedIndexChanged(object sender, EventArgs e)
  {
    //Update description text box.
    if(componentListBox.SelectedIndex <0 )
    {
      descriptionTextBox.Text = "";
      return;
    }
    // Example: with three optional components, rows 2 to 4 are optional and row 5 is the detector,
    // so selecting row 3 shows getComponentDescription(1).
    if(componentListBox.SelectedIndex == 0)
    {
      descriptionTextBox.Text = system.Source.Description;
      return;
    }
    else if(componentListBox.SelectedIndex == 1)
    {
      descriptionTextBox.Text=system.Modulator.Description;
      return;
    }
    else if(componentListBox.SelectedIndex == system.OptionalComponents.Count + 2)
    {
      descriptionTextBox.Text = system.Detector.Description;
      return;
    }

    descriptionTextBox.Text = system.getComponentDescription(componentListBox.SelectedIndex - 2);
    return;
  }

  /**
   * Handle "new" menu button.
   */
  private void newToolStripMenuItem_Click(object sender, EventArgs e)
  {
    newSystem();
  }

  /**
   * Handle "add" button.
   */
  private void addButton_Click(object sender, EventArgs e)
  {
    AddComponentForm form = new AddComponentForm(componentTypes);
    form.ShowDialog();

    //Find add index.
    int addIndex = componentListBox.SelectedIndex -1;  //Index after modulator.
    // The new component goes directly after the selected row. Source row 0 or modulator row 1
    // gives position 0, the first optional slot. Optional row 2 gives 1, just after it. No
    // selection (-1 becomes -2) clamps to 0. Detector row Count+2 gives Count+1, clamped to Count,
    // which appends before the detector.
    if( addIndex > system.OptionalComponents.Count)
      addIndex = system.OptionalComponents.Count;
    else if(addIndex < 0)
      addIndex = 0;
    
    //Add component.
    if(form.getItemToAdd() != null)
    {
      // A null result from the form skips the add, leaving chain and list unchanged. Selecting
      // addIndex + 2 afterwards highlights the new row.
      system.addComponent((OptionalComponent)form.getItemToAdd(), addIndex);

      updateComponentListBox();
      componentListBox.SelectedIndex = addIndex + 2;
    }

    form.Dispose();
  }

  /**
   * Handle "remove" button.
   */
  private void removeButton_Click(object sender, EventArgs e)
  {
    int removeIndex = componentListBox.SelectedIndex;

    if(removeIndex < 0)
    {
      System.Windows.Forms.MessageBox.Show("Please select a component to remove.", "Error");
      return;
    }
    if(removeIndex == 0)
    {
      System.Windows.Forms.MessageBox.Show("Cannot remove 'Source' component." +  
        "  Use 'Edit' button to change source.", "Error");
      return;
    }
    if(removeIndex == 1)
    {
      System.Windows.Forms.MessageBox.Show("Cannot remove 'Modulator' component." +  
        "  Use 'Edit' button to change modulator.", "Error");

      return;
    }
    if(removeIndex == system.OptionalComponents.Count + 2)
    {
      System.Windows.Forms.MessageBox.Show("Cannot remove 'Detector' component." +  
        "  Use 'Edit' button to change detector.", "Error");

      return;
    }

    // Removing at removeIndex - 2 and then reselecting the same row highlights the component that
    // moved into it. If the last optional component was removed, that row is the detector.
    system.removeComponent(removeIndex - 2);
    updateComponentListBox();
    componentListBox.SelectedIndex = removeIndex;
  }

  /**
   * Handle "quit" menu button.
   */
  private void quitToolStripMenuItem_Click(object sender, EventArgs e)
  {
    this.Close();
  }

  /**
   * Handle move buttons.
   */
  private void moveButton_Click(object sender, EventArgs e)
  {
    int index = componentListBox.SelectedIndex;

    if(index < 0)
    {
      System.Windows.Forms.MessageBox.Show("Please select a component to move.", "Error");
      return;
    }
    if(index == 0)
    {
      System.Windows.Forms.MessageBox.Show("Cannot move 'Source' component.", "Error");
      return;
    }
    if(index == 1)
    {
      System.Windows.Forms.MessageBox.Show("Cannot move 'Modulator' component.", "Error");
      return;
    }
    if(index == system.OptionalComponents.Count + 2)
    {
      System.Windows.Forms.MessageBox.Show("Cannot move 'Detector' component.", "Error");
      return;
    }

    // One handler serves both move buttons, and sender picks the direction.
    if(sender == moveUpButton)
    {
      system.moveUp(index -2);
      updateComponentListBox();
      // The selection follows the component up one row, but it is held at row 2 so it never lands
      // on the modulator. For example, moving the component on row 2 up leaves row 2 selected.
      componentListBox.SelectedIndex = index - 1;

      if(componentListBox.SelectedIndex < 2)
        componentListBox.SelectedIndex = 2;
    }
    else
    {
      system.moveDown(index-2);
      updateComponentListBox();
      componentListBox.SelectedIndex = index + 1;

      // The selection is capped at Count+1, the last optional row, so moving the last component
      // down keeps an optional row selected rather than the detector.
      if(componentListBox.SelectedIndex > system.OptionalComponents.Count + 1)
        componentListBox.SelectedIndex = system.OptionalComponents.Count + 1;
    }
  }

  /**
   * Propagate signal through system.
   */
  private void runButton_Click(object sender, EventArgs e)
  {
    // Only ArgumentOutOfRangeException is shown to the user; any other exception from propagate
    // leaves this handler. On success, the signal summary replaces the description text.
    try
    {
      system.propagate();
      descriptionTextBox.Text = system.Signal.ToString();
    }
    catch(ArgumentOutOfRangeException exp)
    {
      System.Windows.Forms.MessageBox.Show(exp.Message, "Error");
    }
  }

  /**
   * Edit button.
   */
  private void editButton_Click(object sender, EventArgs e)
  {
    // Also wired to the list box DoubleClick. Each slot opens AddComponentForm with that slot's
    // type list and current component. The chain changes only if the form returns an item.
    int index = componentListBox.SelectedIndex;
    AddComponentForm form = null;

    if(index < 0)
    {
      System.Windows.Forms.MessageBox.Show("Please select a component to edit.", "Error");
      return;
    }

    //Source
    if(index == 0)
    {
      form = new AddComponentForm(sourceTypes, system.Source);
      form.ShowDialog();
      if(form.getItemToAdd() !=null)
      {
        system.Source = (Source)form.getItemToAdd();
        updateComponentListBox();
        componentListBox.SelectedIndex = index;
      }
    }

    //Modulator
    else if(index == 1)
    {
      form = new AddComponentForm(modulatorTypes, system.Modulator);
      form.ShowDialog();
      if(form.getItemToAdd() !=null)
      {
        system.Modulator = (Modulator)form.getItemToAdd();
        updateComponentListBox();
        componentListBox.SelectedIndex = index;
      }
    }

    //Optional component.
    else if(index < system.OptionalComponents.Count + 2)
    {
      form = new AddComponentForm(componentTypes, system.getComponent(index-2));
      form.ShowDialog();
      if(form.getItemToAdd() !=null)
      {
        // An optional component is swapped by removing it and re-inserting the new one at the same
        // position. This keeps the order of the others and the row index unchanged.
        system.removeComponent(index - 2);
        system.addComponent((OptionalComponent)form.getItemToAdd(), index - 2);

        updateComponentListBox();
        componentListBox.SelectedIndex = index;
      }
    }

    //Detector
    else if(index == system.OptionalComponents.Count + 2)
    {
      form = new AddComponentForm(detectorTypes, system.Detector);
      form.ShowDialog();
      if(form.getItemToAdd() !=null)
      {
        system.Detector = (Detector)form.getItemToAdd();
        updateComponentListBox();
        componentListBox.SelectedIndex = index;
      }
    }


    // form stays null unless one of the branches above created it, so Dispose runs only on a
    // created form.
    if(form != null)
      form.Dispose();
  }

  /**
   * Save button.
   */
  private void saveButton_Click(object sender, EventArgs e)
  {
    saveSystemDialog.DefaultExt = "fosdet";
    saveSystemDialog.Filter = "FOSDET system file|*.fosdet";
    // The folder path is relative to the process's current directory, which need not be the
    // program's folder.
    if(!Directory.Exists(@".\SavedComponents"))
      Directory.CreateDirectory(@".\SavedComponents");
    saveSystemDialog.InitialDirectory = @".\SavedComponents";

    // Show the dialog and get result.
    DialogResult result = saveSystemDialog.ShowDialog(); 
    if (result == DialogResult.OK) // Test result.
    {
      // FileMode.Create overwrites an existing file of the same name. The whole FOCSystem object
      // graph is written.
      FileStream fs = new FileStream(saveSystemDialog.FileName, FileMode.Create, FileAccess.Write,FileShare.None);
      BinaryFormatter formatter = new BinaryFormatter();

      formatter.Serialize(fs, system);

      fs.Close();
    }
  }

  /**
   * Load button.
   */
  private void loadButton_Click(object sender, EventArgs e)
  {
    loadSystemDialog.DefaultExt = "fosdet";
    loadSystemDialog.Filter = "FOSDET system file|*.fosdet|All Files|*.*";
    loadSystemDialog.FilterIndex = 0;
    loadSystemDialog.InitialDirectory = @".\SavedComponents";

    // Show the dialog and get result.
    DialogResult result = loadSystemDialog.ShowDialog(); 
    if (result == DialogResult.OK) // Test result.
    {
      FileStream fs = new FileStream(loadSystemDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
      BinaryFormatter formatter = new BinaryFormatter();
      // Type names stored in the file are resolved through SystemFileBinder while objects are
      // rebuilt.
      formatter.Binder = new SystemFileBinder();

      try
      {
        // If deserialization throws SerializationException, system keeps its previous chain,
        // because this assignment never completes.
        system = (FOCSystem)formatter.Deserialize(fs);
      }
      catch(SerializationException)
      {
        System.Windows.Forms.MessageBox.Show("The file is either not of the right type or has been corrupted.", "Error");
      }
      finally
      {
        fs.Close();
      }
    }
    // Runs even when the dialog is cancelled or loading fails. The list is still rebuilt, which
    // clears the selection and the description.
    updateComponentListBox();
  }
}


}
