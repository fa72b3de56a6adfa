using System.Windows.Forms;
namespace GallaRex
{
    partial class Form_ExportToUDisk
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_USBDisk;
        private System.Windows.Forms.ComboBox comboBox_UDiskList;
        private System.Windows.Forms.Label label_Prex;
        private System.Windows.Forms.TextBox textBox_Prex;
        private System.Windows.Forms.TextBox textBox_Folder;
        private System.Windows.Forms.Label label_Folder;
        private System.Windows.Forms.Label label_MACList;
        private System.Windows.Forms.ListBox listBox_MacList;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private Button button_DeleteTimePoint;
        private Button button_AddTimePoint;


        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_USBDisk = new System.Windows.Forms.Label();
            this.comboBox_UDiskList = new System.Windows.Forms.ComboBox();
            this.label_Prex = new System.Windows.Forms.Label();
            this.textBox_Prex = new System.Windows.Forms.TextBox();
            this.textBox_Folder = new System.Windows.Forms.TextBox();
            this.label_Folder = new System.Windows.Forms.Label();
            this.label_MACList = new System.Windows.Forms.Label();
            this.listBox_MacList = new System.Windows.Forms.ListBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_DeleteTimePoint = new System.Windows.Forms.Button();
            this.button_AddTimePoint = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_USBDisk
            // 
            this.label_USBDisk.AutoEllipsis = true;
            this.label_USBDisk.Location = new System.Drawing.Point(11, 3);
            this.label_USBDisk.Name = "label_USBDisk";
            this.label_USBDisk.Size = new System.Drawing.Size(293, 30);
            this.label_USBDisk.TabIndex = 0;
            this.label_USBDisk.Text = "请选择U盘:";
            this.label_USBDisk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBox_UDiskList
            // 
            this.comboBox_UDiskList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_UDiskList.FormattingEnabled = true;
            this.comboBox_UDiskList.Location = new System.Drawing.Point(13, 34);
            this.comboBox_UDiskList.Name = "comboBox_UDiskList";
            this.comboBox_UDiskList.Size = new System.Drawing.Size(287, 20);
            this.comboBox_UDiskList.TabIndex = 1;
            this.comboBox_UDiskList.DropDown += new System.EventHandler(this.comboBox_UDiskList_DropDown);
            // 
            // label_Prex
            // 
            this.label_Prex.AutoEllipsis = true;
            this.label_Prex.Location = new System.Drawing.Point(11, 113);
            this.label_Prex.Name = "label_Prex";
            this.label_Prex.Size = new System.Drawing.Size(293, 30);
            this.label_Prex.TabIndex = 15;
            this.label_Prex.Text = "重名时,文件名增加前缀来避免:";
            this.label_Prex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_Prex
            // 
            this.textBox_Prex.Location = new System.Drawing.Point(13, 147);
            this.textBox_Prex.Name = "textBox_Prex";
            this.textBox_Prex.Size = new System.Drawing.Size(288, 21);
            this.textBox_Prex.TabIndex = 14;
            this.textBox_Prex.Text = "new-";
            // 
            // textBox_Folder
            // 
            this.textBox_Folder.Location = new System.Drawing.Point(13, 86);
            this.textBox_Folder.Name = "textBox_Folder";
            this.textBox_Folder.Size = new System.Drawing.Size(288, 21);
            this.textBox_Folder.TabIndex = 13;
            this.textBox_Folder.Text = "UDiskProgramFolder";
            // 
            // label_Folder
            // 
            this.label_Folder.AutoEllipsis = true;
            this.label_Folder.Location = new System.Drawing.Point(11, 55);
            this.label_Folder.Name = "label_Folder";
            this.label_Folder.Size = new System.Drawing.Size(293, 30);
            this.label_Folder.TabIndex = 12;
            this.label_Folder.Text = "备份文件夹名称:";
            this.label_Folder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_MACList
            // 
            this.label_MACList.AutoEllipsis = true;
            this.label_MACList.Location = new System.Drawing.Point(11, 172);
            this.label_MACList.Name = "label_MACList";
            this.label_MACList.Size = new System.Drawing.Size(293, 30);
            this.label_MACList.TabIndex = 16;
            this.label_MACList.Text = "要播放该方案的计算机MAC地址:";
            this.label_MACList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listBox_MacList
            // 
            this.listBox_MacList.FormattingEnabled = true;
            this.listBox_MacList.ItemHeight = 12;
            this.listBox_MacList.Location = new System.Drawing.Point(14, 206);
            this.listBox_MacList.Name = "listBox_MacList";
            this.listBox_MacList.Size = new System.Drawing.Size(263, 112);
            this.listBox_MacList.TabIndex = 17;
            // 
            // button_Cancel
            // 
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(179, 321);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 19;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.Location = new System.Drawing.Point(62, 321);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 18;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_DeleteTimePoint
            // 
            this.button_DeleteTimePoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_DeleteTimePoint.BackgroundImage = global::GallaRex.Properties.Resources.delete;
            this.button_DeleteTimePoint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_DeleteTimePoint.Location = new System.Drawing.Point(278, 238);
            this.button_DeleteTimePoint.Name = "button_DeleteTimePoint";
            this.button_DeleteTimePoint.Size = new System.Drawing.Size(24, 26);
            this.button_DeleteTimePoint.TabIndex = 21;
            this.button_DeleteTimePoint.UseVisualStyleBackColor = true;
            this.button_DeleteTimePoint.Click += new System.EventHandler(this.button_DeleteTimePoint_Click);
            // 
            // button_AddTimePoint
            // 
            this.button_AddTimePoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_AddTimePoint.BackgroundImage = global::GallaRex.Properties.Resources.Add;
            this.button_AddTimePoint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_AddTimePoint.Location = new System.Drawing.Point(278, 206);
            this.button_AddTimePoint.Name = "button_AddTimePoint";
            this.button_AddTimePoint.Size = new System.Drawing.Size(24, 26);
            this.button_AddTimePoint.TabIndex = 20;
            this.button_AddTimePoint.UseVisualStyleBackColor = true;
            this.button_AddTimePoint.Click += new System.EventHandler(this.button_AddTimePoint_Click);
            // 
            // Form_ExportToUDisk
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(308, 353);
            this.Controls.Add(this.button_DeleteTimePoint);
            this.Controls.Add(this.button_AddTimePoint);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.listBox_MacList);
            this.Controls.Add(this.label_MACList);
            this.Controls.Add(this.label_Prex);
            this.Controls.Add(this.textBox_Prex);
            this.Controls.Add(this.textBox_Folder);
            this.Controls.Add(this.label_Folder);
            this.Controls.Add(this.comboBox_UDiskList);
            this.Controls.Add(this.label_USBDisk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ExportToUDisk";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导出到U盘";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_ExportToUDisk_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
