/*
 * Main window that runs the print WebSocket service for its lifetime and mostly lives in the tray.
 * Loading attaches the unhandled-exception logger and login autostart, then starts the service.
 * Closing or minimising only hides the window; shutdown goes through the tray Exit item, which
 * sets isExiting before Application.Exit so FrmMain_FormClosing lets the close through.
 */
namespace IxsaTix;

using IxsaTix.Common;
using IxsaTix.Properties;
using IxsaTix.Test;
using Microsoft.Win32;
using Runtime;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WebSocketService;

public class frmMain : Form
{
    private PrintWebSocketService service;
    /// <summary>
    /// Set only by ExitMenuItem_Click; while false, every close request is cancelled and the window
    /// hidden.
    /// </summary>
    private bool isExiting;
    private IContainer components;
    private NotifyIcon notifyIcon;
    private ContextMenuStrip trayMenu;
    private ToolStripMenuItem showMenuItem;
    private ToolStripMenuItem exitMenuItem;
    private ToolStripSeparator trayMenuSeparator;
    private Panel headerPanel;
    private Label label1;
    private LinkLabel linkLabel;
    private Label label2;
    private Label label3;
    private Button hideButton;
    private Label label4;
    private Label label5;
    private Label label6;
    private Label label7;
    private PictureBox logoPictureBox;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public frmMain()
    {
        InitializeComponent();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FrmMain_Load(object sender, EventArgs e)
    {
        // Attached before the service starts, so exceptions reaching the AppDomain from then on
        // are logged.
        AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        CheckAutoStart();
        service = new PrintWebSocketService();
        service.Start();
    }

    /// <summary>
    /// Registers the program to start at login when it is not; returns whether it is registered.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool CheckAutoStart()
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
        {
            // A missing value reads as null and differs from the path, as does a path left from an
            // earlier location, so either case rewrites it.
            if (!Equals(key.GetValue(AppInfo.ProductName), Application.ExecutablePath))
            {
                key.SetValue(AppInfo.ProductName, Application.ExecutablePath);
            }
            // Reads the value back, so the result reflects what the registry holds after the
            // write.
            return Equals(key.GetValue(AppInfo.ProductName), Application.ExecutablePath);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        LogHelper.LogHelperInstance.WriteError(e.ExceptionObject.ToString());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowMenuItem_Click(object sender, EventArgs e)
    {
        Show();
        WindowState = FormWindowState.Normal;
        Activate();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ExitMenuItem_Click(object sender, EventArgs e)
    {
        // Set before Application.Exit, whose close of this form would otherwise be cancelled by
        // FrmMain_FormClosing.
        isExiting = true;
        service.Stop();
        // Hidden before exit so the tray icon is removed at once.
        notifyIcon.Visible = false;
        Application.Exit();
    }

    /// <summary>
    /// Closing hides the window to the tray, unless tray Exit asked to end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (!isExiting)
        {
            e.Cancel = true;
            Hide();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void NotifyIcon_DoubleClick(object sender, EventArgs e)
    {
        ShowMenuItem_Click(sender, e);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HideButton_Click(object sender, EventArgs e)
    {
        // Minimising raises Resize, where FrmMain_Resize hides the window, so this button ends in
        // the tray.
        this.WindowState = FormWindowState.Minimized;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        new frmTest().Show();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FrmMain_Resize(object sender, EventArgs e)
    {
        if (WindowState == FormWindowState.Minimized)
        {
            Hide();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The port in label3 is fixed text; it matches Start's default of 10606 but does not follow a
    /// change to it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
        this.components = new Container();
        this.notifyIcon = new NotifyIcon(this.components);
        this.trayMenu = new ContextMenuStrip(this.components);
        this.showMenuItem = new ToolStripMenuItem();
        this.trayMenuSeparator = new ToolStripSeparator();
        this.exitMenuItem = new ToolStripMenuItem();
        this.headerPanel = new Panel();
        this.logoPictureBox = new PictureBox();
        this.label1 = new Label();
        this.label2 = new Label();
        this.label3 = new Label();
        this.label4 = new Label();
        this.label5 = new Label();
        this.label6 = new Label();
        this.label7 = new Label();
        this.linkLabel = new LinkLabel();
        this.hideButton = new Button();
        this.trayMenu.SuspendLayout();
        this.headerPanel.SuspendLayout();
        ((ISupportInitialize)this.logoPictureBox).BeginInit();
        this.SuspendLayout();
        // notifyIcon
        this.notifyIcon.ContextMenuStrip = this.trayMenu;
        this.notifyIcon.Icon = Icon.FromHandle(Resources.web_print.GetHicon());
        this.notifyIcon.Text = AppInfo.ProductName;
        this.notifyIcon.Visible = true;
        this.notifyIcon.DoubleClick += new EventHandler(this.NotifyIcon_DoubleClick);
        // trayMenu
        this.trayMenu.Items.AddRange(new ToolStripItem[] { this.showMenuItem, this.trayMenuSeparator, this.exitMenuItem });
        this.trayMenu.Name = "trayMenu";
        this.trayMenu.Size = new Size(105, 54);
        this.showMenuItem.Name = "showMenuItem";
        this.showMenuItem.Size = new Size(104, 22);
        this.showMenuItem.Text = "Show";
        this.showMenuItem.Click += new EventHandler(this.ShowMenuItem_Click);
        this.trayMenuSeparator.Name = "trayMenuSeparator";
        this.trayMenuSeparator.Size = new Size(101, 6);
        this.exitMenuItem.Name = "exitMenuItem";
        this.exitMenuItem.Size = new Size(104, 22);
        this.exitMenuItem.Text = "Exit";
        this.exitMenuItem.Click += new EventHandler(this.ExitMenuItem_Click);
        // headerPanel
        this.headerPanel.BackColor = Color.White;
        this.headerPanel.Controls.Add(this.logoPictureBox);
        this.headerPanel.Controls.Add(this.label1);
        this.headerPanel.Dock = DockStyle.Top;
        this.headerPanel.Name = "headerPanel";
        this.headerPanel.Size = new Size(424, 64);
        this.headerPanel.TabIndex = 0;
        this.logoPictureBox.Image = Resources.web_print;
        this.logoPictureBox.Location = new Point(8, 8);
        this.logoPictureBox.Name = "logoPictureBox";
        this.logoPictureBox.Size = new Size(48, 48);
        this.logoPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
        this.logoPictureBox.TabStop = false;
        this.label1.AutoSize = true;
        this.label1.Font = new Font("Arial", 12F, FontStyle.Bold);
        this.label1.Location = new Point(68, 22);
        this.label1.Name = "label1";
        this.label1.Text = "Label printing for web pages";
        // labels
        this.label2.AutoSize = true;
        this.label2.Location = new Point(12, 80);
        this.label2.Name = "label2";
        this.label2.Text = "Service:";
        this.label3.AutoSize = true;
        this.label3.Location = new Point(90, 80);
        this.label3.Name = "label3";
        this.label3.Text = "WebSocket, listening on port 10606";
        this.label4.AutoSize = true;
        this.label4.Location = new Point(12, 104);
        this.label4.Name = "label4";
        this.label4.Text = "Templates:";
        this.label5.AutoSize = true;
        this.label5.Location = new Point(90, 104);
        this.label5.Name = "label5";
        this.label5.Text = "one text file per label, in the label folder";
        this.label6.AutoSize = true;
        this.label6.Location = new Point(12, 128);
        this.label6.Name = "label6";
        this.label6.Text = "Hide:";
        this.label7.AutoSize = true;
        this.label7.Location = new Point(90, 128);
        this.label7.Name = "label7";
        this.label7.Text = "Hide or minimise; the tray icon shows it again";
        // linkLabel
        this.linkLabel.AutoSize = true;
        this.linkLabel.Location = new Point(12, 164);
        this.linkLabel.Name = "linkLabel";
        this.linkLabel.TabIndex = 1;
        this.linkLabel.TabStop = true;
        this.linkLabel.Text = "Print a test label";
        this.linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
        // hideButton
        this.hideButton.Location = new Point(326, 158);
        this.hideButton.Name = "hideButton";
        this.hideButton.Size = new Size(86, 26);
        this.hideButton.TabIndex = 2;
        this.hideButton.Text = "Hide";
        this.hideButton.Click += new EventHandler(this.HideButton_Click);
        // frmMain
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(424, 200);
        this.Controls.Add(this.headerPanel);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.label6);
        this.Controls.Add(this.label7);
        this.Controls.Add(this.linkLabel);
        this.Controls.Add(this.hideButton);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = this.notifyIcon.Icon;
        this.MaximizeBox = false;
        this.Name = "frmMain";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = AppInfo.ProductName;
        this.FormClosing += new FormClosingEventHandler(this.FrmMain_FormClosing);
        this.Load += new EventHandler(this.FrmMain_Load);
        this.Resize += new EventHandler(this.FrmMain_Resize);
        this.trayMenu.ResumeLayout(false);
        this.headerPanel.ResumeLayout(false);
        this.headerPanel.PerformLayout();
        ((ISupportInitialize)this.logoPictureBox).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
