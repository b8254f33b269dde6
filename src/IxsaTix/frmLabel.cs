namespace IxsaTix;

using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

/// <summary>
/// Form that loads a label template, fills it with data, then prints or previews it.
/// </summary>
public class frmLabel : Form
{
    private IContainer components;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public frmLabel()
    {
    }

    /// <summary>
    /// Settable key; nothing here reads or checks it.
    /// </summary>
    public string Key
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FrmLabel_Load(object sender, EventArgs e)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadTest()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void InitLabel(string labelName, string printerName, DataTable data)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PrintLabel(int copies)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string PreviewLabel()
    {
        return null;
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
        // The base call always runs so the form's own window handle is released.
        base.Dispose(disposing);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
    }
}
