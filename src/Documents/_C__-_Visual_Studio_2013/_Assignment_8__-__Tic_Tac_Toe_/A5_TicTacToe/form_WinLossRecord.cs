/*
 * Shows a list of finished games with running totals of wins, ties and losses. The constructor
 * builds the controls first and then fills them from the given records. UpdateRecord can be called
 * again later to rebuild the list and the counts from scratch. The resize handler enforces a
 * minimum size and keeps the three count boxes spread across the top.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace A5_TicTacToe
{
    public class form_WinLossRecord : Form
    {
        private IContainer components;
        private ListBox lst_WinLoss;
        private TextBox txt_Wins;
        private TextBox txt_Ties;
        private TextBox txt_Losses;

        public form_WinLossRecord(List<Record> winLossList)
        {
            InitializeComponent();
            UpdateRecord(winLossList);
        }

        private void form_WinLossRecord_Resize(object sender, EventArgs e)
        {
            // Keeps the form within the specified boundaries.
            if (Width < 400)
                Width = 400;
            // Floor of 400 by 92 outer pixels, so the list never gets a negative height from the
            // subtraction below.
            if (Height < 92)
                Height = 92;

            // Controls resizing.
            lst_WinLoss.Size = new Size(ClientSize.Width, ClientSize.Height - 32);
            // Losses stays on the right edge and Ties is centred, while Wins stays at the left; at
            // client width 600, Ties sits at x = 300 - 64 = 236.
            txt_Losses.Location = new Point(ClientSize.Width - txt_Losses.Width, txt_Losses.Location.Y);
            txt_Ties.Location = new Point(ClientSize.Width / 2 - txt_Ties.Width / 2, txt_Ties.Location.Y);
        }

        public void UpdateRecord(List<Record> winLossList)
        {
            int wins = 0;
            int ties = 0;
            int losses = 0;

            // Clearing first keeps repeated calls from adding duplicates, and the counters start
            // at zero on every call.
            lst_WinLoss.Items.Clear();

            foreach (Record r in winLossList)
            {
                lst_WinLoss.Items.Add(r.ToString());
                // Uses the same codes as Record.ToString, so the totals agree with the listed
                // lines.
                if (r.GetWinner() == 1)
                    wins++;
                else if (r.GetWinner() == 2)
                    losses++;
                else
                    ties++;
            }

            txt_Wins.Text = "Wins: " + wins;
            txt_Ties.Text = "Ties: " + ties;
            txt_Losses.Text = "Losses: " + losses;
        }

        protected override void Dispose(bool disposing)
        {
            // The container is only disposed when disposal is explicit and it was actually
            // created.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.lst_WinLoss = new System.Windows.Forms.ListBox();
            this.txt_Wins = new System.Windows.Forms.TextBox();
            this.txt_Ties = new System.Windows.Forms.TextBox();
            this.txt_Losses = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lst_WinLoss
            // 
            this.lst_WinLoss.Font = new System.Drawing.Font("Palatino Linotype", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lst_WinLoss.FormattingEnabled = true;
            this.lst_WinLoss.ItemHeight = 18;
            this.lst_WinLoss.Location = new System.Drawing.Point(0, 32);
            this.lst_WinLoss.Name = "lst_WinLoss";
            this.lst_WinLoss.Size = new System.Drawing.Size(384, 310);
            this.lst_WinLoss.TabIndex = 0;
            // 
            // txt_Wins
            // 
            this.txt_Wins.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Wins.Location = new System.Drawing.Point(0, 0);
            this.txt_Wins.Name = "txt_Wins";
            this.txt_Wins.ReadOnly = true;
            this.txt_Wins.Size = new System.Drawing.Size(128, 29);
            this.txt_Wins.TabIndex = 1;
            this.txt_Wins.Text = "Wins: 0";
            this.txt_Wins.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_Ties
            // 
            this.txt_Ties.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Ties.Location = new System.Drawing.Point(128, 0);
            this.txt_Ties.Name = "txt_Ties";
            this.txt_Ties.ReadOnly = true;
            this.txt_Ties.Size = new System.Drawing.Size(128, 29);
            this.txt_Ties.TabIndex = 2;
            this.txt_Ties.Text = "Ties: 0";
            this.txt_Ties.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_Losses
            // 
            this.txt_Losses.Font = new System.Drawing.Font("Palatino Linotype", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Losses.Location = new System.Drawing.Point(256, 0);
            this.txt_Losses.Name = "txt_Losses";
            this.txt_Losses.ReadOnly = true;
            this.txt_Losses.Size = new System.Drawing.Size(128, 29);
            this.txt_Losses.TabIndex = 3;
            this.txt_Losses.Text = "Losses: 0";
            this.txt_Losses.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // form_WinLossRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 343);
            this.Controls.Add(this.txt_Losses);
            this.Controls.Add(this.txt_Ties);
            this.Controls.Add(this.txt_Wins);
            this.Controls.Add(this.lst_WinLoss);
            this.Name = "form_WinLossRecord";
            this.Text = "Tic Tac Toe - Win / Loss Record";
            this.Resize += new System.EventHandler(this.form_WinLossRecord_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
