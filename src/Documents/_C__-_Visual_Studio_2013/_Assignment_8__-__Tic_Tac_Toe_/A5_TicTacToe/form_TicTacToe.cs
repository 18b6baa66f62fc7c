using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace A5_TicTacToe
{
    public class form_TicTacToe : Form
    {
        /// <summary>
        /// The menu is built from EASY to VERSUS, so new gamemodes must stay inside that range.
        /// </summary>
        public enum Gamemodes { NONE, EASY, MEDIUM, HARD, IMPOSSIBLE, VERSUS }

        /// <summary>
        /// Eight lines of three cells: rows, columns, then diagonals.
        /// </summary>
        private static readonly int[] _Lines = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 0, 3, 6, 1, 4, 7, 2, 5, 8, 0, 4, 8, 2, 4, 6 };
        private static Random _Random = new Random();
        private MenuStrip mnu_Main;
        private ToolStripMenuItem mnu_NewGame;
        private ToolStripMenuItem mnu_WinLossRecord;
        private Button[] btn_Cells;
        private Label lbl_Status;
        private form_WinLossRecord _WinLossForm;
        private List<Record> _WinLossList = new List<Record>();
        private Gamemodes _Gamemode;
        /// <summary>
        /// 0 is empty, 1 is X, 2 is O; _Turn holds 1 or 2.
        /// </summary>
        private int[] _Board = new int[9];
        private int _Turn;

        public form_TicTacToe()
        {
            InitializeComponent();

            // Reads back the games saved by earlier runs.
            foreach (string line in File.Exists("WinLossRecord.txt") ? File.ReadAllLines("WinLossRecord.txt") : new string[0])
            {
                // Each line is a winner and a gamemode name, as PlayMove writes them; a line in
                // another form throws.
                string[] parts = line.Split(' ');
                _WinLossList.Add(new Record(int.Parse(parts[0]), parts[1]));
            }
        }

        private void mnu_Gamemode_Click(object sender, EventArgs e)
        {
            // Clears the board and starts a game in the chosen gamemode, Player (X) first.
            _Gamemode = (Gamemodes)((ToolStripMenuItem)sender).Tag;
            _Board = new int[9];
            foreach (Button b in btn_Cells)
                b.Text = "";
            _Turn = 1;
            lbl_Status.Text = "Player (X)'s turn";
        }

        private void mnu_WinLossRecord_Click(object sender, EventArgs e)
        {
            // Opens the record window, unless it is open already.
            if (_WinLossForm == null || _WinLossForm.IsDisposed)
                _WinLossForm = new form_WinLossRecord(_WinLossList);
            _WinLossForm.Show();
        }

        private void btn_Cell_Click(object sender, EventArgs e)
        {
            // Ignores clicks while no game is going and clicks on taken cells.
            int cell = Array.IndexOf(btn_Cells, sender);
            if (_Gamemode == Gamemodes.NONE || _Board[cell] != 0)
                return;

            // Plays the move, and the computer's answer when the game goes on against it.
            PlayMove(cell);
            // PlayMove sets NONE when a game ends, so a finishing move gets no answer and the
            // computer never moves on a full board.
            if (_Gamemode != Gamemodes.NONE && _Gamemode != Gamemodes.VERSUS)
                PlayMove(GetComputerMove(_Board, _Gamemode));
        }

        private void PlayMove(int cell)
        {
            // Marks the cell for the player whose turn it is.
            _Board[cell] = _Turn;
            btn_Cells[cell].Text = _Turn == 1 ? "X" : "O";

            // Passes the turn while the game goes on.
            int winner = GetWinner(_Board);
            if (winner < 0)
            {
                _Turn = 3 - _Turn;
                lbl_Status.Text = (_Turn == 1 ? "Player (X)" : "Player (O)") + "'s turn";
                return;
            }

            // Records the finished game, saves the record and refreshes an open record window.
            Record record = new Record(winner, _Gamemode);
            _WinLossList.Add(record);
            lbl_Status.Text = record.ToString();
            _Gamemode = Gamemodes.NONE;
            // Rewrites the whole file in the working directory, one line per game, such as "1
            // VERSUS".
            File.WriteAllLines("WinLossRecord.txt", _WinLossList.Select(r => r.GetWinner() + " " + r.GetGamemode()));
            if (_WinLossForm != null && !_WinLossForm.IsDisposed)
                _WinLossForm.UpdateRecord(_WinLossList);
        }

        /// <summary>
        /// Lines are checked before fullness, so a last move that completes a line counts as a win.
        /// </summary>
        internal static int GetWinner(int[] board)
        {
            // Gets 1 or 2 for three in a row, 0 for a full board, -1 while the game goes on.
            for (int i = 0; i < _Lines.Length; i += 3)
            {
                if (board[_Lines[i]] != 0 && board[_Lines[i]] == board[_Lines[i + 1]] && board[_Lines[i]] == board[_Lines[i + 2]])
                    return board[_Lines[i]];
            }
            return Array.IndexOf(board, 0) < 0 ? 0 : -1;
        }

        /// <summary>
        /// The board must have an empty cell; else the random loop never ends.
        /// </summary>
        internal static int GetComputerMove(int[] board, Gamemodes gamemode)
        {
            // IMPOSSIBLE searches the whole game tree.
            int cell;
            if (gamemode == Gamemodes.IMPOSSIBLE)
            {
                GetMinimaxScore(board, 2, 9, out cell);
                return cell;
            }

            // MEDIUM and HARD complete a line of O's, HARD else blocks a line of X's.
            if (gamemode != Gamemodes.EASY && GetMinimaxScore(board, 2, 1, out cell) > 0)
                return cell;
            if (gamemode == Gamemodes.HARD && GetMinimaxScore(board, 1, 1, out cell) > 0)
                return cell;

            // Else a random empty cell.
            do
                cell = _Random.Next(9);
            while (board[cell] != 0);
            return cell;
        }

        /// <summary>
        /// Sets, scores and clears each empty cell, so the board is unchanged on return; with no
        /// empty cell it returns -2.
        /// </summary>
        private static int GetMinimaxScore(int[] board, int player, int depth, out int best)
        {
            // Scores the player's best cell, looking depth moves ahead: 1 won, 0 tied or unknown, -1 lost.
            best = -1;
            int bestScore = -2;
            for (int i = 0; i < 9; i++)
            {
                if (board[i] != 0)
                    continue;
                board[i] = player;
                int winner = GetWinner(board);
                // The opponent's best score, negated, is this move's score; depth 1 stops looking
                // and calls an open board 0.
                int score = winner == player ? 1 : winner == 0 || depth == 1 ? 0 : -GetMinimaxScore(board, 3 - player, depth - 1, out int unused);
                board[i] = 0;
                if (score > bestScore)
                {
                    bestScore = score;
                    best = i;
                }
            }
            return bestScore;
        }

        /// <summary>
        /// Cell i sits in column i % 3, row i / 3 below the 24-pixel menu: cell 5 at (192, 120),
        /// the status at 312.
        /// </summary>
        private void InitializeComponent()
        {
            this.mnu_Main = new System.Windows.Forms.MenuStrip();
            this.mnu_NewGame = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_WinLossRecord = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_Cells = new System.Windows.Forms.Button[9];
            this.lbl_Status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // mnu_Main
            this.mnu_Main.Items.Add(this.mnu_NewGame);
            this.mnu_Main.Items.Add(this.mnu_WinLossRecord);
            // mnu_NewGame: one item a gamemode but NONE
            this.mnu_NewGame.Name = "mnu_NewGame";
            this.mnu_NewGame.Text = "New Game";
            for (Gamemodes gm = Gamemodes.EASY; gm <= Gamemodes.VERSUS; gm++)
            {
                System.Windows.Forms.ToolStripMenuItem item = new System.Windows.Forms.ToolStripMenuItem();
                item.Name = "mnu_" + gm;
                item.Tag = gm;
                item.Text = gm.ToString();
                item.Click += new System.EventHandler(this.mnu_Gamemode_Click);
                this.mnu_NewGame.DropDownItems.Add(item);
            }
            // mnu_WinLossRecord
            this.mnu_WinLossRecord.Name = "mnu_WinLossRecord";
            this.mnu_WinLossRecord.Text = "Win / Loss Record";
            this.mnu_WinLossRecord.Click += new System.EventHandler(this.mnu_WinLossRecord_Click);
            // btn_Cells: the 3 x 3 board
            for (int i = 0; i < 9; i++)
            {
                this.btn_Cells[i] = new System.Windows.Forms.Button();
                this.btn_Cells[i].Font = new System.Drawing.Font("Palatino Linotype", 36F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btn_Cells[i].Location = new System.Drawing.Point(i % 3 * 96, 24 + i / 3 * 96);
                this.btn_Cells[i].Name = "btn_Cell" + i;
                this.btn_Cells[i].Size = new System.Drawing.Size(96, 96);
                this.btn_Cells[i].Click += new System.EventHandler(this.btn_Cell_Click);
                this.Controls.Add(this.btn_Cells[i]);
            }
            // lbl_Status
            this.lbl_Status.Location = new System.Drawing.Point(0, 312);
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.Size = new System.Drawing.Size(288, 24);
            this.lbl_Status.Text = "Choose a gamemode under New Game.";
            // form_TicTacToe
            this.ClientSize = new System.Drawing.Size(288, 336);
            this.Controls.Add(this.lbl_Status);
            this.Controls.Add(this.mnu_Main);
            this.MainMenuStrip = this.mnu_Main;
            this.Name = "form_TicTacToe";
            this.Text = "Tic Tac Toe";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
