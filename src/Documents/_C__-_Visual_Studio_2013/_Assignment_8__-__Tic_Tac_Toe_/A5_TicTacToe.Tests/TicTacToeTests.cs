/*
 * xUnit tests that drive the Tic Tac Toe window the way a user would, by clicking its menu items
 * and board buttons through PerformClick and reading back button and label texts. They also call
 * the static GetWinner and GetComputerMove directly to check each computer gamemode's choices on
 * fixed boards. Parallel runs are turned off because every test changes the process-wide working
 * directory and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static A5_TicTacToe.form_TicTacToe;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace A5_TicTacToe.Tests
{
    public class TicTacToeTests : IDisposable
    {
        private form_TicTacToe _Form;

        /// <summary>
        /// The form's constructor reads WinLossRecord.txt from the current directory, so the
        /// directory must change before the form is built.
        /// </summary>
        public TicTacToeTests()
        {
            // Each test starts in a new working directory, with no saved record.
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName);
            _Form = new form_TicTacToe();
            _Form.Show();
        }

        public void Dispose()
        {
            // Disposing a form takes it out of OpenForms, so index 0 always holds the next form
            // left open.
            while (Application.OpenForms.Count > 0)
                Application.OpenForms[0].Dispose();
        }

        private static string GetText(Form form, string name)
        {
            return form.Controls.Find(name, true)[0].Text;
        }

        private void ClickMenu(string name)
        {
            ToolStripItemCollection items = _Form.MainMenuStrip.Items;
            (items[name] ?? ((ToolStripMenuItem)items["mnu_NewGame"]).DropDownItems[name]).PerformClick();
        }

        private string ClickCells(params int[] cells)
        {
            // Gets the board after the clicks, as X, O and . for empty, and the status.
            foreach (int cell in cells)
                ((Button)_Form.Controls.Find("btn_Cell" + cell, true)[0]).PerformClick();
            // PadLeft(1, '.') turns an empty cell's text into a dot, so X in the centre alone
            // gives "....X.... Player (O)'s turn".
            return string.Concat(Enumerable.Range(0, 9).Select(i => GetText(_Form, "btn_Cell" + i).PadLeft(1, '.'))) + " " + GetText(_Form, "lbl_Status");
        }

        private static IEnumerable<string> GetRecordLines()
        {
            return ((ListBox)Application.OpenForms["form_WinLossRecord"].Controls.Find("lst_WinLoss", true)[0]).Items.Cast<string>();
        }

        [Fact]
        public void RecordTextAndWinLossWindow()
        {
            // Winner 2 means O won, so Player (X) is shown as having lost.
            Assert.Equal("HARD: Player (X) LOST against Computer (O)", new Record(2, "HARD").ToString());
            Assert.Equal(Gamemodes.NONE, new Record(1, "CHESS").GetGamemode());
            List<Record> records = new List<Record> { new Record(1, "EASY"), new Record(2, "HARD"), new Record(0, "MEDIUM"), new Record(1, Gamemodes.VERSUS) };
            form_WinLossRecord window = new form_WinLossRecord(records);
            window.Show();
            Assert.Equal(records.Select(r => r.ToString()), GetRecordLines());
            // The winners 1, 2, 0, 1 count as two wins, one loss and one tie.
            Assert.Equal("Wins: 2 Ties: 1 Losses: 1", string.Join(" ", new[] { "txt_Wins", "txt_Ties", "txt_Losses" }.Select(n => GetText(window, n))));

            // The window keeps its least size.
            window.Size = new System.Drawing.Size(100, 50);
            Assert.Equal(new System.Drawing.Size(400, 92), window.Size);
        }

        [Fact]
        public void VersusAlternatesAndEndsOnALineOrAFullBoard()
        {
            // Clicks before a game and on a taken cell change nothing.
            Assert.StartsWith(".........", ClickCells(4));
            ClickMenu("mnu_VERSUS");
            // The second click on cell 4 lands on a taken cell, so the turn stays with O.
            Assert.Equal("....X.... Player (O)'s turn", ClickCells(4, 4));

            ClickMenu("mnu_VERSUS");
            // X takes the top row 0, 1, 2 while O holds 3 and 5.
            Assert.Equal("XXXO.O... VERSUS: Player (X) WON against Player (O)", ClickCells(0, 3, 1, 5, 2, 8));
            ClickMenu("mnu_VERSUS");
            Assert.Equal("XOXXOOOXX VERSUS: Player (X) TIED against Player (O)", ClickCells(0, 1, 2, 4, 3, 5, 7, 6, 8));
        }

        [Fact]
        public void EasyAnswersEachMoveInAnEmptyCell()
        {
            ClickMenu("mnu_EASY");
            string board = ClickCells();
            while (board.EndsWith("turn"))
            {
                board = ClickCells(board.IndexOf('.'));
                // After each X move the computer answers, so the counts of X and O match unless
                // that move ended the game.
                Assert.True(board.Remove(9).Count(c => c == 'O') == board.Remove(9).Count(c => c == 'X') || !board.EndsWith("turn"));
            }
        }

        [Fact]
        public void MediumCompletesItsLineAndHardElseBlocksX()
        {
            // Repeated, so that a random answer can not pass by chance.
            int[] oCanWin = { 2, 2, 0, 1, 1, 0, 0, 0, 1 };
            for (int i = 0; i < 20; i++)
            {
                Assert.Equal(2, GetComputerMove(oCanWin, Gamemodes.MEDIUM));
                Assert.Equal(2, GetComputerMove(oCanWin, Gamemodes.HARD));
                // With one O on the board there is no line to complete, so HARD blocks X's row 3,
                // 4, 5 at cell 5.
                Assert.Equal(5, GetComputerMove(new[] { 2, 0, 0, 1, 1, 0, 0, 0, 0 }, Gamemodes.HARD));
            }
        }

        [Fact]
        public void ImpossibleNeverLoses()
        {
            // X tries every empty cell; O answers each move that does not end the game.
            void Play(int[] board)
            {
                foreach (int i in Enumerable.Range(0, 9).Where(i => board[i] == 0))
                {
                    // Each branch works on a copy, so sibling moves start from the same board.
                    int[] next = (int[])board.Clone();
                    next[i] = 1;
                    if (GetWinner(next) < 0)
                        next[GetComputerMove(next, Gamemodes.IMPOSSIBLE)] = 2;
                    Assert.NotEqual(1, GetWinner(next));
                    if (GetWinner(next) < 0)
                        Play(next);
                }
            }
            Play(new int[9]);
        }

        [Fact]
        public void FinishedGamesShowInTheOpenRecordWindowAndAreReadBackOnStart()
        {
            string[] versusWon = { "VERSUS: Player (X) WON against Player (O)" };
            ClickMenu("mnu_WinLossRecord");
            ClickMenu("mnu_VERSUS");
            ClickCells(0, 3, 1, 4, 2);
            Assert.Equal(versusWon, GetRecordLines());

            // Closes the window and opens it again, then closes all and starts the program again.
            Application.OpenForms["form_WinLossRecord"].Close();
            ClickMenu("mnu_WinLossRecord");
            Assert.Equal(versusWon, GetRecordLines());
            // Disposing every form and building a new one only leaves the saved file to carry the
            // record over.
            Dispose();
            _Form = new form_TicTacToe();
            ClickMenu("mnu_WinLossRecord");
            Assert.Equal(versusWon, GetRecordLines());
        }
    }
}
