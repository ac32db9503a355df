/*
 * Manages a team's roster on the editing form: it moves players between the current team and a
 * second list of available players (loan, call-up, release and transfer), fills the detail
 * controls for the selected roster player, and writes edits back to the player and team objects.
 * The fields m_CurrentTeam, m_CurrentAvailableTeam, m_CurrentAvailablePlayer and
 * m_CurrentTeamPlayer carry the selection from one handler to the next. After a roster change,
 * each handler rebuilds the roster list and the formation view and updates the buttons.
 * m_ChangeNumberFlag stops the jersey-number handler from writing while that combo box is being
 * filled by code. The double-click handlers pass the clicked object to MainForm.CM.JumpTo.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using FifaLibrary;
using FifaControls;

namespace CreationMaster
{
	public partial class TeamForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Loans the selected available player to the current team. The lending club is the
        /// selected available team if there is one; otherwise it is the first non-national team the
        /// player plays for, and it stays null if there is none.
        /// </summary>
        private void buttonLoanFrom_Click(object sender, System.EventArgs e)
        {
            Team lenderTeam = null;
            if (m_CurrentAvailableTeam != null)
                lenderTeam = m_CurrentAvailableTeam;
            else
            {
                // National teams are skipped because a player can also be in a national squad, and
                // that squad must not become the lender.
                for (int i = 0; i < m_CurrentAvailablePlayer.m_PlayingForTeams.Count; i++)
                {
                    Team t = (Team)m_CurrentAvailablePlayer.m_PlayingForTeams[i];
                    if (t.NationalTeam == false)
                    {
                        lenderTeam = t;
                        break;
                    }
                }
            }
            //detach player from selected club
            if (lenderTeam != null)
            {
                // The player is taken off the lender's roster before being added here, so he is
                // not left on both club rosters.
                lenderTeam.RemoveTeamPlayer(m_CurrentAvailablePlayer);
            }

            TeamPlayer teamPlayer = m_CurrentTeam.AddTeamPlayer(m_CurrentAvailablePlayer);
            m_CurrentAvailablePlayer.joindate = dateTransferPreset.Value;
            // The loan ends 364 days after the join date, one day short of a full year. For
            // example, a join date on day 1 of a non-leap year gives an end on day 365.
            m_CurrentAvailablePlayer.loandateend = m_CurrentAvailablePlayer.joindate.AddDays(364);
            m_CurrentAvailablePlayer.TeamLoanedFrom = lenderTeam;
            m_CurrentAvailablePlayer.IsLoaned = true;
            InitListViewTeamPlayers(m_CurrentTeam.Roster, teamPlayer);
            InitVisualFormation(m_CurrentTeam.Roster);
            // The available list is rebuilt only when it shows a team, because the loaned player
            // has just left that team.
            if (m_CurrentAvailableTeam != null)
                InitListViewPlayersAvailable(m_CurrentAvailableTeam, false);
            EnableRosterButtons();



        }
        /// <summary>
        /// Unlike the loan, this adds the player without removing him from any other team.
        /// </summary>
        private void buttonCall_Click(object sender, System.EventArgs e)
        {
            TeamPlayer teamPlayer = m_CurrentTeam.AddTeamPlayer(m_CurrentAvailablePlayer);
            InitListViewTeamPlayers(m_CurrentTeam.Roster, teamPlayer);
            InitVisualFormation(m_CurrentTeam.Roster);
            EnableRosterButtons();
        }

        private void buttonRosterLetFree_Click(object sender, System.EventArgs e)
        {
            m_CurrentTeam.RemoveTeamPlayer(m_CurrentTeamPlayer);
            InitListViewTeamPlayers(m_CurrentTeam.Roster);
            InitVisualFormation(m_CurrentTeam.Roster);
            EnableRosterButtons();
        }

        private void listViewTeamPlayers_DoubleClick(object sender, System.EventArgs e)
        {
            if (listViewTeamPlayers.SelectedItems.Count <= 0)
                return;
            TeamPlayer teamPlayer = (TeamPlayer)listViewTeamPlayers.SelectedItems[0].Tag;
            if (teamPlayer == null)
                return;
            Player player = teamPlayer.Player;
            if (player != null)
                MainForm.CM.JumpTo(player);

        }

        private void listViewTeamPlayers_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            TeamPlayer teamPlayer = null;
            if (listViewTeamPlayers.SelectedItems.Count > 0)
                teamPlayer = (TeamPlayer)listViewTeamPlayers.SelectedItems[0].Tag;
            // Returning when the selection is unchanged avoids reloading every control for the
            // same player.
            if (m_CurrentTeamPlayer == teamPlayer)
                return;
            // This is cleared so that filling comboRosterNumber below does not trigger a
            // jersey-number write.
            m_ChangeNumberFlag = false;
            m_CurrentTeamPlayer = teamPlayer;
            if (m_CurrentTeamPlayer != null)
            {
                // load a combobox with list of free numbers
                comboRosterNumber.Items.Clear();
                // The player's own number goes first and is then selected, so index 0 always
                // stands for the current number and the free numbers follow it.
                comboRosterNumber.Items.Add(m_CurrentTeamPlayer.m_jerseynumber.ToString());
                string[] freenumbers = m_CurrentTeam.Roster.GetFreeNumbers();
                comboRosterNumber.Items.AddRange(freenumbers);
                comboRosterNumber.SelectedIndex = 0;
     
                m_Locked = true;

                labelRosterName.Text = m_CurrentTeamPlayer.Player.Name;
                numericRosterYear.Value = m_CurrentTeamPlayer.Player.contractvaliduntil;
                // Year 1 is the default DateTime, meaning no join date was set. A fixed default is
                // written into the player itself, not only into the picker.
                if (m_CurrentTeamPlayer.Player.joindate.Year == 1)
                    m_CurrentTeamPlayer.Player.joindate = new DateTime(2017, 7, 1);
                dateJoiningDate.Value = m_CurrentTeamPlayer.Player.joindate;
                checkIsLoan.Checked = m_CurrentTeamPlayer.Player.IsLoaned;
                if (checkIsLoan.Checked)
                {
                    // Assigning a value outside the picker's MinDate..MaxDate range throws, so an
                    // out-of-range loan end is reset to 364 days after the join date.
                    if ((m_CurrentTeamPlayer.Player.loandateend < dateLoanEnd.MinDate)
                         || m_CurrentTeamPlayer.Player.loandateend > dateLoanEnd.MaxDate)
                    {
                        m_CurrentTeamPlayer.Player.loandateend = m_CurrentTeamPlayer.Player.joindate.AddDays(364);
                    }
                    dateLoanEnd.Value = m_CurrentTeamPlayer.Player.loandateend;
                    comboTeamLoanedFrom.SelectedItem = m_CurrentTeamPlayer.Player.TeamLoanedFrom;

                }
                else
                {
                    // When there is no previous team, the current team is shown instead.
                    if (m_CurrentTeamPlayer.Player.PreviousTeam == null)
                        comboTeamPrevious.SelectedItem = m_CurrentTeamPlayer.Team;
                    else
                        comboTeamPrevious.SelectedItem = m_CurrentTeamPlayer.Player.PreviousTeam;

                }
                viewer2DPhoto.CurrentBitmap = m_CurrentTeamPlayer.Player.GetPhoto();
                int rating = m_CurrentTeamPlayer.Player.GetAverageRoleAttribute();
                // Maps the average role attribute to a star image index from 0 to 9. For example,
                // 72 gives (72-45)/5 = 5, and 40 gives -1, which is clamped to 0. Integer division
                // truncates toward zero, so 41 to 49 all give 0.
                rating = (rating - 45) / 5;
                if (rating < 0) rating = 0;
                if (rating > 9) rating = 9;
                labelTeamPlayerStars.ImageIndex = rating;
                EnableRosterButtons();
                m_Locked = false;
            }
            else
            {
                // With no selection, the detail controls are cleared.
                CleanRosterTeamPlayer();
                EnableRosterButtons();
            }
            // Number edits are turned back on only after every control has been filled.
            m_ChangeNumberFlag = true;
        }

        /// <summary>
        /// Moves the selected roster player to m_CurrentAvailableTeam, so a team must be chosen in
        /// the available-players filter.
        /// </summary>
        private void buttonTransferPlayer_Click(object sender, System.EventArgs e)
        {

            m_CurrentTeam.RemoveTeamPlayer(m_CurrentTeamPlayer);
            m_CurrentAvailableTeam.AddTeamPlayer(m_CurrentTeamPlayer);
            m_CurrentTeamPlayer.Player.joindate = dateTransferPreset.Value;
			m_CurrentTeamPlayer.Player.IsLoaned = false;
            // The team being left is stored as TeamLoanedFrom even though IsLoaned is set false,
            // and it is also stored as PreviousTeam below.
            m_CurrentTeamPlayer.Player.TeamLoanedFrom = m_CurrentTeam;
            // The contract is raised to at least the year after the join year. For example, join
            // year Y with a contract ending before Y+1 becomes Y+1.
            if (m_CurrentTeamPlayer.Player.contractvaliduntil < m_CurrentTeamPlayer.Player.joindate.Year+1)
                m_CurrentTeamPlayer.Player.contractvaliduntil = m_CurrentTeamPlayer.Player.joindate.Year + 1;
            m_CurrentTeamPlayer.Player.PreviousTeam = m_CurrentTeam;
            InitListViewTeamPlayers(m_CurrentTeam.Roster);
            InitListViewPlayersAvailable(m_CurrentAvailableTeam, null, false);
            EnableRosterButtons();
            InitVisualFormation(m_CurrentTeam.Roster);
        }

        /// <summary>
        /// Callback for the available-players filter. It always returns null, and it does nothing
        /// while m_AvailablePlayerLocked is set.
        /// </summary>
        private Team AvailablePlayersFilterChanged(object sender, object obj)
        {
            if (m_AvailablePlayerLocked)
                return null;
            m_CurrentAvailableTeam = null;
            if (obj != null)
            {
                // The runtime type name must be exactly "Team". For any other object,
                // m_CurrentAvailableTeam stays null, which later makes a loan search the player's
                // own teams.
                if (obj.GetType().Name == "Team")
                {
                    m_CurrentAvailableTeam = (Team)obj;

                }
            }
            InitListViewPlayersAvailable((IdObject)obj, false);
            return null;
        }
        /// <summary>
        /// Every header click flips the direction, even when a different column is clicked, and
        /// assigning a new sorter re-sorts the list.
        /// </summary>
        private void listView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            ListView lv = (ListView)sender;
            SortOrder so = System.Windows.Forms.SortOrder.None;
            if (lv.Sorting == SortOrder.Ascending)
                so = System.Windows.Forms.SortOrder.Descending;
            else
                so = System.Windows.Forms.SortOrder.Ascending;
            lv.Sorting = so;
            lv.ListViewItemSorter = new ListViewItemComparer(e.Column, so);

        }
        private void listViewPlayersAvailable_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // When the selection is cleared, the last selected player stays in
            // m_CurrentAvailablePlayer and the labels keep showing him.
            if (listViewPlayersAvailable.SelectedItems.Count >= 1)
            {
                m_CurrentAvailablePlayer = (Player)listViewPlayersAvailable.SelectedItems[0].Tag;
                labelRosterNameFrom.Text = m_CurrentAvailablePlayer.Name;
                pictureAvailablePlayer.Image = m_CurrentAvailablePlayer.GetPhoto();
                int rating = m_CurrentAvailablePlayer.GetAverageRoleAttribute();
                rating = (rating - 45) / 5;
                if (rating < 0) rating = 0;
                if (rating > 9) rating = 9;
                labelAvailablePlayerStars.ImageIndex = rating;
                EnableRosterButtons();
            }
        }

        private void listViewPlayersAvailable_DoubleClick(object sender, System.EventArgs e)
        {
            if (listViewPlayersAvailable.SelectedItems.Count <= 0)
                return;
            Player player = (Player)listViewPlayersAvailable.SelectedItems[0].Tag;
            if (player != null)
                MainForm.CM.JumpTo(player);
        }

        private void numericBall_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_CurrentTeam == null)
                return;
            // The spin-box value is stored as the team's ball id, which labelBall_DoubleClick
            // later looks up.
            m_CurrentTeam.balltype = (int)numericBall.Value;
            pictureBall.BackgroundImage = Ball.GetBallPicture(m_CurrentTeam.balltype);
        }

        private void labelTeamCountry_DoubleClick(object sender, System.EventArgs e)
        {
            if (m_CurrentTeam.Country != null)
                MainForm.CM.JumpTo(m_CurrentTeam.Country);
        }

        private void labelTeamLeague_DoubleClick(object sender, System.EventArgs e)
        {
            if (m_CurrentTeam.League != null)
                MainForm.CM.JumpTo(m_CurrentTeam.League);
        }

        private void labelTeamStadium_DoubleClick(object sender, System.EventArgs e)
        {
            if (m_CurrentTeam.Stadium != null)
                MainForm.CM.JumpTo(m_CurrentTeam.Stadium);
        }

        private void labelOpponent_DoubleClick(object sender, System.EventArgs e)
        {
            if (m_CurrentTeam.RivalTeam != null)
                MainForm.CM.JumpTo(m_CurrentTeam.RivalTeam);
        }

        private void labelBall_DoubleClick(object sender, System.EventArgs e)
        {
            // balltype doubles as the ball id in FifaEnvironment.Balls, so an id with no ball
            // simply does nothing.
            Ball ball = (Ball)FifaEnvironment.Balls.SearchId(m_CurrentTeam.balltype);
            if (ball != null)
                MainForm.CM.JumpTo(ball);
        }

        private void comboRosterNumber_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The flag is false while the selection handler fills the combo box, and it is cleared
            // here during the write.
            if (m_ChangeNumberFlag == false)
                return;
            m_ChangeNumberFlag = false;
            string str = (string)comboRosterNumber.SelectedItem;
            int number = System.Convert.ToInt32(str);
            m_CurrentTeamPlayer.m_jerseynumber = number;
            // Column 5 of the selected row shows the number padded to two characters, so the row
            // updates without rebuilding the list.
            listViewTeamPlayers.SelectedItems[0].SubItems[5].Text = FifaUtil.PadBlanks(str, 2);
            m_ChangeNumberFlag = true;        }

        private void numericRosterYear_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_CurrentTeamPlayer == null)
                return;

            m_CurrentTeamPlayer.Player.contractvaliduntil = (int)numericRosterYear.Value;
            // Column 2 of the selected row mirrors the contract year.
            listViewTeamPlayers.SelectedItems[0].SubItems[2].Text =
                m_CurrentTeamPlayer.Player.contractvaliduntil.ToString();

        }

        private void comboTeamCountry_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void dateJoiningDate_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_CurrentTeamPlayer == null)
                return;
            // The picker value is stored directly, and loandateend is not recomputed here.
            m_CurrentTeamPlayer.Player.joindate = dateJoiningDate.Value;
        }

    }
}
