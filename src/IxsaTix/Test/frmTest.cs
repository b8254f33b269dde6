using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IxsaTix.Test
{
	/// <summary>
	/// Test window with a single button, used to try the service by hand. The constructor and
	/// handlers hold no code here.
	/// </summary>
	public class frmTest : Form
	{
		private IContainer components;

		private Button btnTest;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public frmTest()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnTest_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
		}
	}
}
