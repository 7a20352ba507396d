namespace ForexSpeedUp.UserControls
{
	partial class WhiteAllPairs
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout of the control.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// WhiteAllPairs
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
			this.Name = "WhiteAllPairs";
			this.Size = new System.Drawing.Size(385, 2);
			this.Load += new System.EventHandler(this.AllPairs_Load);
			this.ResumeLayout(false);
		}
	}
}
