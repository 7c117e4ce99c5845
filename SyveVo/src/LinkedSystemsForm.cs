/*
 * Dialog for choosing which other betting systems are linked to the system at index SysNo, using
 * two sorted list boxes and buttons that move titles between them. The caller sets SysNo and
 * SelectedSystems before showing the form. On load, the titles from GlobalModule.bettingSystems
 * are split between the two lists. Save writes the linked titles back into SelectedSystems.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#nullable disable
namespace SyveVo;

public class LinkedSystemsForm : XtraForm
{
  /// <summary>
  /// Index into GlobalModule.bettingSystems of the system being edited. Its own title is left out
  /// of both lists.
  /// </summary>
  public int SysNo;
  private IContainer components;
  private SimpleButton btnCancel;
  private ListBoxControl listSelected;
  private SimpleButton btnSave;
  private LabelControl labelControl2;
  private LabelControl labelControl1;
  private SimpleButton btnRemove;
  private SimpleButton btnRemoveAll;
  private SimpleButton btnAddAll;
  private SimpleButton btnAdd;
  private ListBoxControl listAvailable;
  /// <summary>
  /// Linked titles, each wrapped in pipes, e.g. "|A|B|", or empty when none are linked. Only Save
  /// rewrites it, so Cancel leaves the caller's value unchanged.
  /// </summary>
  public string SelectedSystems = string.Empty;

  public LinkedSystemsForm() => this.InitializeComponent();

  private void LinkedSystemsForm_Load(object sender, EventArgs e)
  {
    this.listAvailable.Items.Clear();
    this.listSelected.Items.Clear();
    this.LoadSystemNames();
  }

  /// <summary>
  /// First copies highlighted titles to the linked list, skipping any already there. A second pass
  /// then removes every linked title from the available list, so the selection is fully read before
  /// items are taken away.
  /// </summary>
  private void btnAdd_Click(object sender, EventArgs e)
  {
    if (this.listAvailable.SelectedItems.Count <= 0)
      return;
    for (int index = 0; index < this.listAvailable.SelectedItems.Count; ++index)
    {
      int num = this.listSelected.FindStringExact(this.listAvailable.SelectedItems[index].ToString());
      if (num == -1)
        this.listSelected.Items.Add(this.listAvailable.SelectedItems[index]);
    }
    for (int index = 0; index < this.listSelected.Items.Count; ++index)
    {
      int num = this.listAvailable.FindStringExact(this.listSelected.Items[index].ToString());
      if (num >= 0)
        this.listAvailable.Items.Remove(this.listSelected.Items[index]);
    }
  }

  /// <summary>
  /// The FindStringExact check stops titles that are already linked from being added twice.
  /// </summary>
  private void btnAddAll_Click(object sender, EventArgs e)
  {
    for (int index = 0; index < this.listAvailable.Items.Count; ++index)
    {
      int num = this.listSelected.FindStringExact(this.listAvailable.Items[index].ToString());
      if (num == -1)
        this.listSelected.Items.Add(this.listAvailable.Items[index]);
    }
    this.listAvailable.Items.Clear();
  }

  private void btnRemoveAll_Click(object sender, EventArgs e)
  {
    for (int index = 0; index < this.listSelected.Items.Count; ++index)
    {
      int num = this.listAvailable.FindStringExact(this.listSelected.Items[index].ToString());
      if (num == -1)
        this.listAvailable.Items.Add(this.listSelected.Items[index]);
    }
    this.listSelected.Items.Clear();
  }

  /// <summary>
  /// Mirror of btnAdd_Click: moves highlighted linked titles back to the available list, then
  /// removes from the linked list every title now present in both.
  /// </summary>
  private void btnRemove_Click(object sender, EventArgs e)
  {
    if (this.listSelected.SelectedItems.Count <= 0)
      return;
    for (int index = 0; index < this.listSelected.SelectedItems.Count; ++index)
    {
      int num = this.listAvailable.FindStringExact(this.listSelected.SelectedItems[index].ToString());
      if (num == -1)
        this.listAvailable.Items.Add(this.listSelected.SelectedItems[index]);
    }
    for (int index = 0; index < this.listAvailable.Items.Count; ++index)
    {
      int num = this.listSelected.FindStringExact(this.listAvailable.Items[index].ToString());
      if (num >= 0)
        this.listSelected.Items.Remove(this.listAvailable.Items[index]);
    }
  }

  /// <summary>
  /// Puts a pipe before each title and adds one closing pipe, so "A" and "B" give "|A|B|".
  /// LoadSystemNames can then match whole titles by searching for "|title|". No titles gives an
  /// empty string.
  /// </summary>
  private void btnSave_Click(object sender, EventArgs e)
  {
    string str = string.Empty;
    for (int index = 0; index < this.listSelected.Items.Count; ++index)
      str = $"{str}|{(object) this.listSelected.Items[index]}";
    if (str != string.Empty)
      this.SelectedSystems = $"{str}|";
    else
      this.SelectedSystems = string.Empty;
    this.Close();
  }

  private void LoadSystemNames()
  {
    // A title goes to the linked list when "|title|" occurs in SelectedSystems, and otherwise to
    // the available list. The Contains checks keep a title shared by two systems from being listed
    // twice.
    for (int index = 0; index < GlobalModule.bettingSystems.Length; ++index)
    {
      if (index != this.SysNo)
      {
        string str = $"|{GlobalModule.bettingSystems[index].Criteria.Title}|";
        if (this.SelectedSystems.Contains(str))
        {
          if (!this.listSelected.Items.Contains((object) GlobalModule.bettingSystems[index].Criteria.Title))
            this.listSelected.Items.Add((object) GlobalModule.bettingSystems[index].Criteria.Title);
        }
        else if (!this.listAvailable.Items.Contains((object) GlobalModule.bettingSystems[index].Criteria.Title))
          this.listAvailable.Items.Add((object) GlobalModule.bettingSystems[index].Criteria.Title);
      }
    }
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    ComponentResourceManager resources = new ComponentResourceManager(typeof (LinkedSystemsForm));
    this.btnCancel = new SimpleButton();
    this.listSelected = new ListBoxControl();
    this.btnSave = new SimpleButton();
    this.labelControl2 = new LabelControl();
    this.labelControl1 = new LabelControl();
    this.btnRemove = new SimpleButton();
    this.btnRemoveAll = new SimpleButton();
    this.btnAddAll = new SimpleButton();
    this.btnAdd = new SimpleButton();
    this.listAvailable = new ListBoxControl();
    this.listSelected.BeginInit();
    this.listAvailable.BeginInit();
    this.SuspendLayout();
    this.btnCancel.DialogResult = DialogResult.Cancel;
    this.btnCancel.Location = new Point(366, 50);
    this.btnCancel.Name = "btnCancel";
    this.btnCancel.Size = new Size(75, 23);
    this.btnCancel.TabIndex = 16;
    this.btnCancel.Text = "Cancel";
    this.listSelected.Appearance.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192 /*0xC0*/);
    this.listSelected.Appearance.Options.UseBackColor = true;
    this.listSelected.Location = new Point(207, 21);
    this.listSelected.Name = "listSelected";
    this.listSelected.SelectionMode = SelectionMode.MultiExtended;
    this.listSelected.Size = new Size(153, 227);
    this.listSelected.SortOrder = SortOrder.Ascending;
    this.listSelected.TabIndex = 13;
    this.btnSave.DialogResult = DialogResult.OK;
    this.btnSave.Location = new Point(366, 21);
    this.btnSave.Name = "btnSave";
    this.btnSave.Size = new Size(75, 23);
    this.btnSave.TabIndex = 14;
    this.btnSave.Text = "Save";
    this.btnSave.Click += new EventHandler(this.btnSave_Click);
    this.labelControl2.AutoSizeMode = LabelAutoSizeMode.Vertical;
    this.labelControl2.Location = new Point(207, 6);
    this.labelControl2.Name = "labelControl2";
    this.labelControl2.Size = new Size(45, 13);
    this.labelControl2.TabIndex = 17;
    this.labelControl2.Text = "Linked:";
    this.labelControl1.AutoSizeMode = LabelAutoSizeMode.Vertical;
    this.labelControl1.Location = new Point(7, 6);
    this.labelControl1.Name = "labelControl1";
    this.labelControl1.Size = new Size(47, 13);
    this.labelControl1.TabIndex = 15;
    this.labelControl1.Text = "Available:";
    this.btnRemove.Location = new Point(166, 177);
    this.btnRemove.Name = "btnRemove";
    this.btnRemove.Size = new Size(35, 23);
    this.btnRemove.TabIndex = 12;
    this.btnRemove.Text = "<";
    this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
    this.btnRemoveAll.Location = new Point(166, 148 /*0x94*/);
    this.btnRemoveAll.Name = "btnRemoveAll";
    this.btnRemoveAll.Size = new Size(35, 23);
    this.btnRemoveAll.TabIndex = 11;
    this.btnRemoveAll.Text = "<<";
    this.btnRemoveAll.Click += new EventHandler(this.btnRemoveAll_Click);
    this.btnAddAll.Location = new Point(166, 101);
    this.btnAddAll.Name = "btnAddAll";
    this.btnAddAll.Size = new Size(35, 23);
    this.btnAddAll.TabIndex = 10;
    this.btnAddAll.Text = ">>";
    this.btnAddAll.Click += new EventHandler(this.btnAddAll_Click);
    this.btnAdd.Location = new Point(166, 72);
    this.btnAdd.Name = "btnAdd";
    this.btnAdd.Size = new Size(35, 23);
    this.btnAdd.TabIndex = 9;
    this.btnAdd.Text = ">";
    this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
    this.listAvailable.Appearance.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192 /*0xC0*/);
    this.listAvailable.Appearance.Options.UseBackColor = true;
    this.listAvailable.Location = new Point(7, 21);
    this.listAvailable.Name = "listAvailable";
    this.listAvailable.SelectionMode = SelectionMode.MultiExtended;
    this.listAvailable.Size = new Size(153, 227);
    this.listAvailable.SortOrder = SortOrder.Ascending;
    this.listAvailable.TabIndex = 8;
    this.AutoScaleDimensions = new SizeF(6f, 13f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.BackColor = Color.White;
    this.ClientSize = new Size(447, 255);
    this.Controls.Add((System.Windows.Forms.Control) this.btnCancel);
    this.Controls.Add((System.Windows.Forms.Control) this.listSelected);
    this.Controls.Add((System.Windows.Forms.Control) this.btnSave);
    this.Controls.Add((System.Windows.Forms.Control) this.labelControl2);
    this.Controls.Add((System.Windows.Forms.Control) this.labelControl1);
    this.Controls.Add((System.Windows.Forms.Control) this.btnRemove);
    this.Controls.Add((System.Windows.Forms.Control) this.btnRemoveAll);
    this.Controls.Add((System.Windows.Forms.Control) this.btnAddAll);
    this.Controls.Add((System.Windows.Forms.Control) this.btnAdd);
    this.Controls.Add((System.Windows.Forms.Control) this.listAvailable);
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.Icon = (Icon) resources.GetObject("$this.Icon");
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = nameof (LinkedSystemsForm);
    this.StartPosition = FormStartPosition.CenterParent;
    this.Text = "Linked Systems";
    this.Load += new EventHandler(this.LinkedSystemsForm_Load);
    this.listSelected.EndInit();
    this.listAvailable.EndInit();
    this.ResumeLayout(false);
  }
}
