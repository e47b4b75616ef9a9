using System;
using System.Windows.Forms;

public sealed class ProgressForm : Form
{
    // Methods
    public ProgressForm()
    {
        this.InitializeComponent();
    }

    private void Timer_Tick(object sender,EventArgs e)
    {
        // The bar wraps to 0 only after Value reaches Maximum, so with the default range of 0 to
        // 100 and a 20 ms tick, one pass takes about two seconds before restarting.
        bool isFull = this.progressBar.Value >= this.progressBar.Maximum;
        if (!isFull)
        {
            this.progressBar.Value += 1;
            return;
        }
        this.progressBar.Value = 0;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        // Base disposal runs on both paths, even when only unmanaged cleanup is requested.
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.progressBar = new ProgressBar();
        this.timer = new Timer(this.components);
        this.SuspendLayout();
        this.progressBar.Location = new System.Drawing.Point(12,12);
        this.progressBar.Name = ResourceText.ia(1609688396);
        this.progressBar.Size = new System.Drawing.Size(0xf8,0x17);
        this.progressBar.TabIndex = 0;
        this.timer.Enabled = true;
        this.timer.Interval = 20;
        this.timer.Tick += new EventHandler(this.Timer_Tick);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6,12);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
        this.ClientSize = new System.Drawing.Size(0x110,0x2e);
        this.Controls.Add(this.progressBar);
        this.FormBorderStyle = FormBorderStyle.None;
        this.Name = ResourceText.ia(1609688433);
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = ResourceText.ia(1609688433);
        this.ResumeLayout(false);
    }

    // Fields
    private Timer timer;
    private ProgressBar progressBar;
    private System.ComponentModel.IContainer components = null;
}
