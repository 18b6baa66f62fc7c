/*
 * Holds the result of one finished game together with the mode it was played in, and turns it into
 * a line of text for a results list. A record can be built straight from the mode enum or from the
 * mode's name as text, which is mapped back to the enum. The getters expose both values, and
 * ToString combines mode, outcome and opponent into one sentence.
 */
namespace A5_TicTacToe
{
    public class Record
    {
        /// <summary>
        /// Outcome code: 1 reads as a win for Player (X), 2 as a loss, and any other value,
        /// including 0 or negatives, as a tie, both here and in the win/loss tallies.
        /// </summary>
        private int _Winner;
        private form_TicTacToe.Gamemodes _Gamemode;

        public Record(int winner, form_TicTacToe.Gamemodes gamemode)
        {
            _Gamemode = gamemode;
            _Winner = winner;
        }

        public Record(int winner, string gamemode)
        {
            // Matching is exact and case-sensitive against each member's ToString(), so "HARD"
            // yields HARD while "Hard" or an empty string falls through to NONE.
            _Gamemode = ParseStringToGamemode(gamemode);
            _Winner = winner;
        }

        /// <summary>
        /// Checks the five playable modes in turn; anything unmatched, including the text "NONE",
        /// returns NONE.
        /// </summary>
        private form_TicTacToe.Gamemodes ParseStringToGamemode(string gm)
        {
            // Parses the passed-in gamemode string SHORTHAND name to its respective Gamemode enum value.
            if (gm == form_TicTacToe.Gamemodes.EASY.ToString())
                return form_TicTacToe.Gamemodes.EASY;
            else if (gm == form_TicTacToe.Gamemodes.MEDIUM.ToString())
                return form_TicTacToe.Gamemodes.MEDIUM;
            else if (gm == form_TicTacToe.Gamemodes.HARD.ToString())
                return form_TicTacToe.Gamemodes.HARD;
            else if (gm == form_TicTacToe.Gamemodes.IMPOSSIBLE.ToString())
                return form_TicTacToe.Gamemodes.IMPOSSIBLE;
            else if (gm == form_TicTacToe.Gamemodes.VERSUS.ToString())
                return form_TicTacToe.Gamemodes.VERSUS;
            else
                return form_TicTacToe.Gamemodes.NONE;
        }

        public int GetWinner()
        {
            return _Winner;
        }

        public form_TicTacToe.Gamemodes GetGamemode()
        {
            return _Gamemode;
        }

        public override string ToString()
        {
            // Gets the gamemode name, for gamemodes without a full name below.
            string str = _Gamemode.ToString();

            // Gets the full name of EASY, MEDIUM, HARD, IMPOSSIBLE and VERSUS gamemodes.
            switch (_Gamemode)
            {
                // Each full name ends in a space so the outcome word can be appended directly; a
                // mode not listed here, such as NONE, keeps its bare enum name, giving e.g.
                // "NONEWON against Computer (O)".
                case form_TicTacToe.Gamemodes.EASY:
                    str = "EASY: Player (X) ";
                    break;
                case form_TicTacToe.Gamemodes.MEDIUM:
                    str = "MEDIUM: Player (X) ";
                    break;
                case form_TicTacToe.Gamemodes.HARD:
                    str = "HARD: Player (X) ";
                    break;
                case form_TicTacToe.Gamemodes.IMPOSSIBLE:
                    str = "IMPOSSIBLE: Player (X) ";
                    break;
                case form_TicTacToe.Gamemodes.VERSUS:
                    str = "VERSUS: Player (X) ";
                    break;
            }

            // Gets the tie / won / lost.
            switch (_Winner)
            {
                case 1:
                    str += "WON";
                    break;
                case 2:
                    str += "LOST";
                    break;
                default:
                    str += "TIED";
                    break;
            }

            // Gets the remainder of the string.
            if (_Gamemode == form_TicTacToe.Gamemodes.VERSUS)
            {
                str += " against Player (O)";
            }
            else
            {
                str += " against Computer (O)";
            }

            return str;
        }
    }
}
