/*
 * One player's data, with a rating that averages the attributes the player's role depends on.
 */
using System;
using System.Collections;
using System.Drawing;

namespace FifaLibrary
{
	public class Player : IdObject
	{
		public static string[] Roles = { "GK", "DF", "MF", "FW" };
		// What each role rests on, of: goalkeeping, defending, passing, dribbling, shooting, pace.
		private static int[][] s_RoleAttributes = { new[] { 0 }, new[] { 1, 5 }, new[] { 2, 3 }, new[] { 3, 4, 5 } };

		/// <summary>
		/// Team.AddTeamPlayer and RemoveTeamPlayer keep this list in step with the rosters.
		/// </summary>
		public ArrayList m_PlayingForTeams = new ArrayList();
		public Country Country;
		public int role;
		public int[] attributes;
		public int contractvaliduntil;
		public DateTime joindate;
		public DateTime loandateend;
		public bool IsLoaned;
		public Team TeamLoanedFrom;
		public Team PreviousTeam;

		public int GetAverageRoleAttribute()
		{
			int sum = 0;
			foreach (int attribute in s_RoleAttributes[role])
				sum += attributes[attribute];
			// This is integer division, so a defender with defending 80 and pace 75 gets (80+75)/2
			// = 77.
			return sum / s_RoleAttributes[role].Length;
		}

		public Bitmap GetPhoto()
		{
			return FifaEnvironment.GetPicture("photos", Id);
		}
	}
}
