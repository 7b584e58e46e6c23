using System;
using System.Windows.Forms;
using App.Properties;

namespace App
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
                if (FileList != null) FileList.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.TopMenu = new System.Windows.Forms.MenuStrip();
            this.systemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectDomainInput = new System.Windows.Forms.ToolStripTextBox();
            this.GetComputersInDomainList = new System.Windows.Forms.ToolStripMenuItem();
            this.frequentlyvisitedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Ping = new System.Windows.Forms.Timer(this.components);
            this.ActivePC = new System.Windows.Forms.Label();
            this.WatcherSwitch = new System.Windows.Forms.CheckBox();
            this.ComputersInDomain = new System.Windows.Forms.ListView();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripTextBox();
            this.TopMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopMenu
            // 
            this.TopMenu.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
            this.TopMenu.BackColor = System.Drawing.SystemColors.MenuBar;
            this.TopMenu.GripMargin = new System.Windows.Forms.Padding(0);
            this.TopMenu.ImageScalingSize = new System.Drawing.Size(0, 0);
            this.TopMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.systemToolStripMenuItem});
            this.TopMenu.Location = new System.Drawing.Point(0, 0);
            this.TopMenu.Name = "TopMenu";
            this.TopMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.TopMenu.Size = new System.Drawing.Size(614, 24);
            this.TopMenu.TabIndex = 5;
            this.TopMenu.Text = "menuStrip1";
            // 
            // systemToolStripMenuItem
            // 
            this.systemToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToToolStripMenuItem,
            this.GetComputersInDomainList,
            this.frequentlyvisitedToolStripMenuItem,
            this.quitToolStripMenuItem});
            this.systemToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("systemToolStripMenuItem.Image")));
            this.systemToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.systemToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.systemToolStripMenuItem.Name = "systemToolStripMenuItem";
            this.systemToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.systemToolStripMenuItem.Text = "System";
            this.systemToolStripMenuItem.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // connectToToolStripMenuItem
            // 
            this.connectToToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SelectDomainInput});
            this.connectToToolStripMenuItem.Name = "connectToToolStripMenuItem";
            this.connectToToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.connectToToolStripMenuItem.Text = "Select Domain";
            // 
            // SelectDomainInput
            // 
            this.SelectDomainInput.Name = "SelectDomainInput";
            this.SelectDomainInput.Size = new System.Drawing.Size(200, 23);
            this.SelectDomainInput.Text = " ";
            this.SelectDomainInput.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.SelectDomainInput.Enter += new System.EventHandler(this.SelectDomainInput_Enter);
            this.SelectDomainInput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SelectDomainInput_KeyUp);
            this.SelectDomainInput.Leave += new System.EventHandler(this.SelectDomainInput_Leave);
            // 
            // GetComputersInDomainList
            // 
            this.GetComputersInDomainList.Image = ((System.Drawing.Image)(resources.GetObject("GetComputersInDomainList.Image")));
            this.GetComputersInDomainList.Name = "GetComputersInDomainList";
            this.GetComputersInDomainList.Size = new System.Drawing.Size(213, 22);
            this.GetComputersInDomainList.Text = "Get All Computers In Domain";
            this.GetComputersInDomainList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.GetComputersInDomainList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.GetComputersInDomainList.Click += new System.EventHandler(this.GetComputersInDomainList_Click);
            // 
            // frequentlyvisitedToolStripMenuItem
            // 
            this.frequentlyvisitedToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("frequentlyvisitedToolStripMenuItem.Image")));
            this.frequentlyvisitedToolStripMenuItem.Name = "frequentlyvisitedToolStripMenuItem";
            this.frequentlyvisitedToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
            this.frequentlyvisitedToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.frequentlyvisitedToolStripMenuItem.Text = "Frequently visited";
            this.frequentlyvisitedToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.frequentlyvisitedToolStripMenuItem.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.frequentlyvisitedToolStripMenuItem.Click += new System.EventHandler(this.frequentlyVisitedToolStripMenuItem_Click);
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("quitToolStripMenuItem.Image")));
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q;
            this.quitToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.quitToolStripMenuItem.Text = "Quit";
            this.quitToolStripMenuItem.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
            // 
            // Ping
            // 
            this.Ping.Enabled = true;
            this.Ping.Interval = 50;
            this.Ping.Tick += new System.EventHandler(this.Ping_Tick);
            // 
            // ActivePC
            // 
            this.ActivePC.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.ActivePC.BackColor = System.Drawing.SystemColors.Control;
            this.ActivePC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ActivePC.Font = new System.Drawing.Font("Trebuchet MS", 21.75F);
            this.ActivePC.Location = new System.Drawing.Point(0, 24);
            this.ActivePC.Name = "ActivePC";
            this.ActivePC.Size = new System.Drawing.Size(614, 52);
            this.ActivePC.TabIndex = 8;
            this.ActivePC.Text = "Connecting...";
            this.ActivePC.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // WatcherSwitch
            // 
            this.WatcherSwitch.Appearance = System.Windows.Forms.Appearance.Button;
            this.WatcherSwitch.AutoSize = true;
            this.WatcherSwitch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.WatcherSwitch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.WatcherSwitch.ForeColor = System.Drawing.Color.White;
            this.WatcherSwitch.Location = new System.Drawing.Point(484, 0);
            this.WatcherSwitch.Name = "WatcherSwitch";
            this.WatcherSwitch.Size = new System.Drawing.Size(80, 23);
            this.WatcherSwitch.TabIndex = 9;
            this.WatcherSwitch.Text = "Watch Idle";
            this.WatcherSwitch.UseVisualStyleBackColor = false;
            this.WatcherSwitch.Visible = false;
            this.WatcherSwitch.CheckedChanged += new System.EventHandler(this.CapsLockSwitch_CheckedChanged);
            // 
            // ComputersInDomain
            // 
            this.ComputersInDomain.Location = new System.Drawing.Point(0, 87);
            this.ComputersInDomain.Name = "ComputersInDomain";
            this.ComputersInDomain.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ComputersInDomain.Size = new System.Drawing.Size(612, 352);
            this.ComputersInDomain.TabIndex = 10;
            this.ComputersInDomain.UseCompatibleStateImageBehavior = false;
            this.ComputersInDomain.View = System.Windows.Forms.View.List;
            this.ComputersInDomain.Visible = false;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripMenuItem1.AutoSize = false;
            this.toolStripMenuItem1.CausesValidation = false;
            this.toolStripMenuItem1.Enabled = false;
            this.toolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem1.Image")));
            this.toolStripMenuItem1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripMenuItem1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.ReadOnly = true;
            this.toolStripMenuItem1.Size = new System.Drawing.Size(31, 20);
            this.toolStripMenuItem1.Text = "‎";
            this.toolStripMenuItem1.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(41)))), ((int)(((byte)(41)))));
            this.ClientSize = new System.Drawing.Size(615, 400);
            this.Controls.Add(this.ActivePC);
            this.Controls.Add(this.WatcherSwitch);
            this.Controls.Add(this.ComputersInDomain);
            this.Controls.Add(this.TopMenu);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = global::App.Properties.Settings.Default.ConnectWindowRestore;
            this.MainMenuStrip = this.TopMenu;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1336, 800);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(665, 31);
            this.Name = "MainForm";
            this.Text = "FENTAZA RemoteExplorer";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.TopMenu.ResumeLayout(false);
            this.TopMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.MenuStrip TopMenu;
        private System.Windows.Forms.ToolStripMenuItem systemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectToToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem frequentlyvisitedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox SelectDomainInput;
        private System.Windows.Forms.Timer Ping;
        private System.Windows.Forms.Label ActivePC;
        private System.Windows.Forms.CheckBox WatcherSwitch;
        private System.Windows.Forms.ToolStripMenuItem GetComputersInDomainList;
        private ListView ComputersInDomain;
        private ToolStripTextBox toolStripMenuItem1;
    }
}
