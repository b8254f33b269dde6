/*
 * Keeps one label job's template lines, printer name and data table in fields, so InitLabel or
 * LoadTest must run before PrintLabel or PreviewLabel. Both output paths go through DrawLabel,
 * which puts each row's column values into each template line and draws the lines one font height
 * apart.
 */
namespace IxsaTix;

using Configuration;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

/// <summary>
/// Form that loads a label template, fills it with data, then prints or previews it. A template
/// is a text file in AppConfig.LabelBaseFolder: each line a line of the label, {Column} standing for the
/// row's value of that column.
/// </summary>
public class frmLabel : Form
{
    private IContainer components;
    private string[] templateLines;
    private string printerName;
    private DataTable data;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public frmLabel()
    {
        InitializeComponent();
    }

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
        // No columns and one empty row: DrawLabel substitutes nothing and draws both lines as
        // written, and the single row gives one printed page or a preview.
        this.templateLines = new[] { TEST.T1, TEST.T2 };
        this.printerName = null;
        this.data = new DataTable();
        this.data.Rows.Add();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void InitLabel(string labelName, string printerName, DataTable data)
    {
        // Throws if the file is absent; in the service that exception becomes an error reply for
        // the job.
        this.templateLines = File.ReadAllLines(Path.Combine(AppConfig.LabelBaseFolder, labelName));
        this.printerName = printerName;
        this.data = data;
    }

    /// <summary>
    /// Prints one page per row, on the default printer when no printer is named.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PrintLabel(int copies)
    {
        using (PrintDocument document = new PrintDocument())
        {
            if (!string.IsNullOrEmpty(this.printerName))
            {
                document.PrinterSettings.PrinterName = this.printerName;
            }
            // The cast keeps the low 16 bits, so counts above 32767 wrap; 40000 becomes -25536.
            document.PrinterSettings.Copies = (short)copies;
            // Captured by the handler and advanced once per page: with three rows, pages draw rows
            // 0, 1 and 2, and HasMorePages turns false once row reaches 3.
            int row = 0;
            document.PrintPage += (sender, e) =>
            {
                this.DrawLabel(e.Graphics, this.data.Rows[row++]);
                e.HasMorePages = row < this.data.Rows.Count;
            };
            document.Print();
        }
    }

    /// <summary>
    /// Draws the first row's label and returns it as a PNG in base64.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string PreviewLabel()
    {
        // Fixed 400 by 300 canvas, the form's client size; lines drawn below it are cut off.
        using (Bitmap bitmap = new Bitmap(400, 300))
        using (MemoryStream stream = new MemoryStream())
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                this.DrawLabel(graphics, this.data.Rows[0]);
            }
            bitmap.Save(stream, ImageFormat.Png);
            return Convert.ToBase64String(stream.ToArray());
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void DrawLabel(Graphics graphics, DataRow row)
    {
        for (int i = 0; i < this.templateLines.Length; i++)
        {
            string line = this.templateLines[i];
            // Each column replaces its exact, case-sensitive placeholder, so with column Code
            // holding 42, "Box {Code}" becomes "Box 42"; unknown placeholders stay as text.
            foreach (DataColumn column in this.data.Columns)
            {
                line = line.Replace("{" + column.ColumnName + "}", row[column].ToString());
            }
            graphics.DrawString(line, this.Font, Brushes.Black, 10, 10 + i * this.Font.GetHeight(graphics));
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
    /// The Arial 12 font set here is what DrawLabel draws with and spaces lines by.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(400, 300);
        this.Font = new Font("Arial", 12F);
        this.Name = "frmLabel";
        this.Load += new EventHandler(this.FrmLabel_Load);
        this.ResumeLayout(false);
    }
}
