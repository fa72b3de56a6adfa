/*
 * Modal dialog that gathers the settings for exporting to a removable drive: the target drive, a
 * folder name, a rename prefix for name clashes and a list of MAC addresses. The drive combo box
 * is filled when the form first loads and refilled each time it drops down. OK checks drive,
 * folder, prefix and then the MAC list, in that order, and stops at the first empty one with a
 * message. Only after all checks pass is DialogResult set to OK. The caller then reads the public
 * properties.
 */
using DevComponents.DotNetBar;
using Nova.Resource.Language;
using Nova.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace GallaRex
{
    public partial class Form_ExportToUDisk : Office2007Form
    {
        /// <summary>
        /// Set after the first Load, so the language update and the first drive scan run only once
        /// per instance.
        /// </summary>
        private bool _bLoad;
        public string DiskName
        {
            get
            {
                return comboBox_UDiskList.Text;
            }
        }
        public string DiskFolder
        {
            get
            {
                return textBox_Folder.Text;
            }
        }
        public string RenamePrex
        {
            get
            {
                return textBox_Prex.Text;
            }
        }
        /// <summary>
        /// Filled only by button_OK_Click from the list box, so it stays empty until OK gets past
        /// the first three checks.
        /// </summary>
        public List<string> MACList
        {
            get
            {
                return _macList;
            }
        }
        private List<string> _macList = new List<string>();
        public Form_ExportToUDisk()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Rebuilds the drive list and keeps the old selection index clamped into the new range.
        /// For example, index 2 with only 2 drives now present becomes 1, and -1 becomes 0.
        /// </summary>
        private void ScanRemovableDisk()
        {
            int previousIndex = this.comboBox_UDiskList.SelectedIndex;
            this.comboBox_UDiskList.Items.Clear();
            // Starts as null and is passed by ref, so ScanAllRemovableDisk must supply the list
            // before Count is read.
            List<DriveInfo> list = null;
            Nova.Computer.ScanAllRemovableDisk(ref list);
            for (int i = 0; i < list.Count; i++)
            {
                this.comboBox_UDiskList.Items.Add(list[i].Name);
            }
            // With no drives found nothing is selected, so DiskName is empty and OK shows the
            // select-drive message.
            if (this.comboBox_UDiskList.Items.Count > 0)
            {
                if (previousIndex < 0)
                {
                    previousIndex = 0;
                }
                if (previousIndex >= this.comboBox_UDiskList.Items.Count)
                {
                    previousIndex = this.comboBox_UDiskList.Items.Count - 1;
                }
                this.comboBox_UDiskList.SelectedIndex = previousIndex;
            }
        }
        private void button_OK_Click(object sender, EventArgs e)
        {
            if (this.DiskName == null || this.DiskName == "")
            {
                Nova.Windows.Forms.CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText("PleaseSelUDisk", "请选择U盘!"));
                return;
            }
            if (this.DiskFolder == null || this.DiskFolder == "")
            {
                Nova.Windows.Forms.CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText("PleaseSetUDiskFolder", "请输入导出的文件夹名称!"));
                return;
            }
            if (this.RenamePrex == null || this.RenamePrex == "")
            {
                Nova.Windows.Forms.CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText("PleaseSetPref", "请设置重名前缀!"));
                return;
            }
            for (int i = 0; i < this.listBox_MacList.Items.Count; i++)
            {
                // Items are appended to whatever _macList already holds.
                this._macList.Add((string)this.listBox_MacList.Items[i]);
            }
            if (this._macList.Count <= 0)
            {
                Nova.Windows.Forms.CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText("PleaseAddMac", "请添加播放该方案的计算机MAC地址!"));
                return;
            }
            // Setting DialogResult on a form shown as a dialog closes it; every failed check
            // returns earlier and leaves it open.
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        private void Form_ExportToUDisk_Load(object sender, EventArgs e)
        {
            if (!this._bLoad)
            {
                MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
                this.ScanRemovableDisk();
            }
            this._bLoad = true;
        }
        private void button_AddTimePoint_Click(object sender, EventArgs e)
        {
            using (Form_AddMac form_AddMac = new Form_AddMac())
            {
                // The child dialog uses this form's font for both its body and its caption.
                form_AddMac.Font = this.Font;
                form_AddMac.CaptionFont = this.Font;
                if (form_AddMac.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // A MAC is added only when the child dialog returns OK.
                    this.listBox_MacList.Items.Add(form_AddMac.MacAddr);
                }
            }
        }
        private void button_DeleteTimePoint_Click(object sender, EventArgs e)
        {
            // With nothing selected the click does nothing and no confirmation is shown.
            if (this.listBox_MacList.SelectedIndex < 0)
            {
                return;
            }
            if (Nova.Windows.Forms.CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText("IsDelSelMac", "确定要删除选中的MAC吗?"), "", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                this.listBox_MacList.Items.RemoveAt(this.listBox_MacList.SelectedIndex);
            }
        }
        private void comboBox_UDiskList_DropDown(object sender, EventArgs e)
        {
            // Rescanning on every drop-down makes drives inserted after the form loaded appear in
            // the list.
            this.ScanRemovableDisk();
        }
    }
}
