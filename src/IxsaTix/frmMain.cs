namespace IxsaTix;

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WebSocketService;

/// <summary>
/// Main tray window; owns the WebSocket service and the tray icon and menu.
/// </summary>
public class frmMain : Form
{
    private PrintWebSocketService service;
    /// <summary>
    /// Tells a real exit from a window close, which can then hide to the tray instead of ending the
    /// process.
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
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FrmMain_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Always returns true in this body.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool CheckAutoStart()
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowMenuItem_Click(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ExitMenuItem_Click(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void NotifyIcon_DoubleClick(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HideButton_Click(object sender, EventArgs e)
    {
        this.WindowState = FormWindowState.Minimized;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FrmMain_Resize(object sender, EventArgs e)
    {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
        // components is null when the designer added no components, so the check avoids a null
        // dereference.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
    }
}
