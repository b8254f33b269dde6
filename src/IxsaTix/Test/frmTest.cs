/*
 * Builds the test window in code. On click it creates a frmLabel, calls LoadTest and then
 * PrintLabel(1) on it, and disposes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IxsaTix.Test
{
	/// <summary>
	/// Test window with a single button, which prints a test label on the default printer.
	/// </summary>
	public class frmTest : Form
	{
		private IContainer components;

		private Button btnTest;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public frmTest()
		{
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnTest_Click(object sender, EventArgs e)
		{
			// The using block disposes the label form even when LoadTest or PrintLabel throws.
			using (frmLabel label = new frmLabel())
			{
				label.LoadTest();
				label.PrintLabel(1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null here and only the
			// base dispose runs.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.btnTest = new Button();
			this.SuspendLayout();
			this.btnTest.Location = new Point(60, 40);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new Size(160, 30);
			this.btnTest.TabIndex = 0;
			this.btnTest.Text = "Print test label";
			this.btnTest.Click += new EventHandler(this.btnTest_Click);
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(280, 110);
			this.Controls.Add(this.btnTest);
			this.Name = "frmTest";
			this.Text = "Test";
			this.ResumeLayout(false);
		}
	}
}
