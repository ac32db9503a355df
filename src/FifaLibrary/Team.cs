/*
 * Links teams to players through TeamPlayer entries that carry a jersey number. Every add and
 * remove updates both the team's roster and the player's team list.
 */
using System.Collections;

namespace FifaLibrary
{
	public class TeamPlayer
	{
		public Player Player;
		public Team Team;
		public int m_jerseynumber;
	}

	public class Roster : ArrayList
	{
		/// <summary>
		/// Returns the numbers 1 to 99 as strings, in ascending order, minus those already worn. A
		/// roster wearing 1, 4, 8 and 9 gives 2, 3, 5, 6, 7, 10 and onward.
		/// </summary>
		public string[] GetFreeNumbers()
		{
			ArrayList free = new ArrayList();
			for (int number = 1; number <= 99; number++)
				free.Add(number.ToString());
			foreach (TeamPlayer teamPlayer in this)
				free.Remove(teamPlayer.m_jerseynumber.ToString());
			return (string[])free.ToArray(typeof(string));
		}
	}

	public class Team : IdObject
	{
		public bool NationalTeam;
		public int balltype;
		public Country Country;
		public League League;
		public Stadium Stadium;
		public Team RivalTeam;
		public Roster Roster = new Roster();

		public TeamPlayer AddTeamPlayer(Player player)
		{
			TeamPlayer teamPlayer = new TeamPlayer();
			teamPlayer.Player = player;
			// The new entry gets the lowest free number.
			teamPlayer.m_jerseynumber = int.Parse(Roster.GetFreeNumbers()[0]);
			AddTeamPlayer(teamPlayer);
			return teamPlayer;
		}

		public void AddTeamPlayer(TeamPlayer teamPlayer)
		{
			teamPlayer.Team = this;
			Roster.Add(teamPlayer);
			teamPlayer.Player.m_PlayingForTeams.Add(this);
		}

		public void RemoveTeamPlayer(Player player)
		{
			// Only the player's first entry in this roster is removed.
			foreach (TeamPlayer teamPlayer in Roster)
				if (teamPlayer.Player == player)
				{
					RemoveTeamPlayer(teamPlayer);
					return;
				}
		}

		public void RemoveTeamPlayer(TeamPlayer teamPlayer)
		{
			Roster.Remove(teamPlayer);
			teamPlayer.Player.m_PlayingForTeams.Remove(this);
		}
	}
}
