/*
 * Fills the team page. The constructor loads the pick lists from the global data, and LoadTeam
 * shows one team's details, roster and formation, then resets the available-players side to show
 * everyone. Selection state lives in the m_Current fields, which each list rebuild clears;
 * EnableRosterButtons derives the buttons' enabled state from them. Each row is tagged with its
 * TeamPlayer or Player, so a row leads back to its record. ListViewItemComparer sorts rows by the
 * text of one column.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FifaLibrary;

namespace CreationMaster
{
	public partial class TeamForm
	{
		private Team m_CurrentTeam;
		private Team m_CurrentAvailableTeam;
		private Player m_CurrentAvailablePlayer;
		private TeamPlayer m_CurrentTeamPlayer;
		private bool m_ChangeNumberFlag = true;
		private bool m_Locked;
		private bool m_AvailablePlayerLocked;

		public TeamForm()
		{
			InitializeComponent();
			comboTeamCountry.Items.AddRange(FifaEnvironment.Countries.ToArray());
			comboTeamLoanedFrom.Items.AddRange(FifaEnvironment.Teams.ToArray());
			comboTeamPrevious.Items.AddRange(FifaEnvironment.Teams.ToArray());
			comboAvailableFilter.Items.AddRange(FifaEnvironment.Teams.ToArray());
			comboAvailableFilter.Items.AddRange(FifaEnvironment.Countries.ToArray());
		}

		public void LoadTeam(Team team)
		{
			m_CurrentTeam = team;
			labelTeamCountry.Text = Convert.ToString(team.Country);
			labelTeamLeague.Text = Convert.ToString(team.League);
			labelTeamStadium.Text = Convert.ToString(team.Stadium);
			labelOpponent.Text = Convert.ToString(team.RivalTeam);
			comboTeamCountry.SelectedItem = team.Country;
			numericBall.Value = team.balltype;
			InitListViewTeamPlayers(team.Roster);
			InitVisualFormation(team.Roster);
			// The lock is held only while clearing the filter, which raises the filter's change
			// event.
			m_AvailablePlayerLocked = true;
			comboAvailableFilter.SelectedIndex = -1;
			m_AvailablePlayerLocked = false;
			m_CurrentAvailableTeam = null;
			InitListViewPlayersAvailable(null, false);
		}

		private void InitListViewTeamPlayers(Roster roster, TeamPlayer selected = null)
		{
			// Cleared before the rows are rebuilt, because the old entry's row no longer exists.
			m_CurrentTeamPlayer = null;
			listViewTeamPlayers.Items.Clear();
			foreach (TeamPlayer teamPlayer in roster)
			{
				Player player = teamPlayer.Player;
				// The cells follow the column order Name, Role, Contract, Rating, Loan, No.;
				// Rating is the role average.
				ListViewItem item = new ListViewItem(new string[] { player.Name, Player.Roles[player.role],
					player.contractvaliduntil.ToString(), player.GetAverageRoleAttribute().ToString(),
					player.IsLoaned ? "Loan" : "", FifaUtil.PadBlanks(teamPlayer.m_jerseynumber.ToString(), 2) });
				item.Tag = teamPlayer;
				listViewTeamPlayers.Items.Add(item).Selected = teamPlayer == selected;
			}
			// When nothing set it while the rows were added, as on a fresh load with no selected
			// row, the name, number choices and photo are blanked.
			if (m_CurrentTeamPlayer == null)
				CleanRosterTeamPlayer();
		}

		private void InitVisualFormation(Roster roster)
		{
			// The first eleven by jersey number, a row a role from the goalkeeper at the bottom.
			panelFormation.Controls.Clear();
			// Cast, then ordered by jersey number: from a roster of 15, only the 11 lowest numbers
			// are placed.
			TeamPlayer[] eleven = roster.Cast<TeamPlayer>().OrderBy(t => t.m_jerseynumber).Take(11).ToArray();
			for (int role = 0; role < Player.Roles.Length; role++)
			{
				TeamPlayer[] row = eleven.Where(t => t.Player.role == role).ToArray();
				// Rows are spread at equal gaps. Two players on a 380-wide panel sit at 380*1/3-40
				// = 86 and 380*2/3-40 = 213. On a 220-high panel the goalkeeper row (role 0) gets
				// top 3*220/4+20 = 185, and the forward row gets 20.
				for (int i = 0; i < row.Length; i++)
					panelFormation.Controls.Add(new Label { AutoSize = true,
						Text = row[i].m_jerseynumber + " " + row[i].Player.Name,
						Left = (i + 1) * panelFormation.Width / (row.Length + 1) - 40,
						Top = (Player.Roles.Length - 1 - role) * panelFormation.Height / Player.Roles.Length + 20 });
			}
		}

		private void InitListViewPlayersAvailable(IdObject filter, bool refresh)
		{
			// Each as-cast leaves the other kind null, and a null filter shows every player.
			InitListViewPlayersAvailable(filter as Team, filter as Country, refresh);
		}

		private void InitListViewPlayersAvailable(Team team, Country country, bool refresh)
		{
			m_CurrentAvailablePlayer = null;
			listViewPlayersAvailable.Items.Clear();
			// A player passes when on the filter team, if any, and from the filter country, if
			// any.
			foreach (Player player in FifaEnvironment.Players)
				if ((team == null || player.m_PlayingForTeams.Contains(team)) && (country == null || player.Country == country))
					listViewPlayersAvailable.Items.Add(new ListViewItem(new string[] { player.Name,
						Player.Roles[player.role], player.GetAverageRoleAttribute().ToString() }) { Tag = player });
			EnableRosterButtons();
		}

		private void EnableRosterButtons()
		{
			// Joining needs a picked available player who is not already on this team; the
			// national flag then chooses call-up over loan. Transfer needs a picked roster player
			// and a filter team other than the current one.
			bool canJoin = m_CurrentAvailablePlayer != null && !m_CurrentAvailablePlayer.m_PlayingForTeams.Contains(m_CurrentTeam);
			buttonLoanFrom.Enabled = canJoin && !m_CurrentTeam.NationalTeam;
			buttonCall.Enabled = canJoin && m_CurrentTeam.NationalTeam;
			buttonRosterLetFree.Enabled = m_CurrentTeamPlayer != null;
			buttonTransferPlayer.Enabled = m_CurrentTeamPlayer != null && m_CurrentAvailableTeam != null && m_CurrentAvailableTeam != m_CurrentTeam;
		}

		private void CleanRosterTeamPlayer()
		{
			labelRosterName.Text = "";
			comboRosterNumber.Items.Clear();
			viewer2DPhoto.CurrentBitmap = null;
		}
	}

	/// <summary>
	/// Compares rows by the plain text of one column and reverses the result for Descending.
	/// Numbers compare as text, so "9" sorts after "10".
	/// </summary>
	public class ListViewItemComparer : System.Collections.IComparer
	{
		private int m_Column;
		private SortOrder m_Order;

		public ListViewItemComparer(int column, SortOrder order)
		{
			m_Column = column;
			m_Order = order;
		}

		public int Compare(object x, object y)
		{
			int result = string.Compare(((ListViewItem)x).SubItems[m_Column].Text, ((ListViewItem)y).SubItems[m_Column].Text);
			return m_Order == SortOrder.Descending ? -result : result;
		}
	}
}
