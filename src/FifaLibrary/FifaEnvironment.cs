/*
 * Loads the data set into six static id lists in one pass over a semicolon-split text file. As
 * each line is read, teams and players are linked to countries, leagues, stadiums and each other.
 * PNG pictures are then served from folders beside that file. Open must run first: it creates the
 * lists and sets the folder that GetPicture builds paths from. References are resolved through
 * SearchId, so an id not yet read resolves to null, except rivals, which are resolved after the
 * loop.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;

namespace FifaLibrary
{
	// Stands in for the game's database and art: the records come from a text file, one a line,
	// fields split by ';' (see README), and the pictures from photos/<player id>.png and
	// balls/<ball id>.png beside it.
	public static class FifaEnvironment
	{
		public static IdArrayList Countries, Leagues, Stadiums, Balls, Teams, Players;
		private static string s_Folder;

		public static void Open(string fileName)
		{
			Countries = new IdArrayList();
			Leagues = new IdArrayList();
			Stadiums = new IdArrayList();
			Balls = new IdArrayList();
			Teams = new IdArrayList();
			Players = new IdArrayList();
			// Pictures are found relative to the data file's own folder, not the working
			// directory.
			s_Folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
			Hashtable rivals = new Hashtable();
			foreach (string line in File.ReadAllLines(fileName))
			{
				// A blank line splits to a single empty field and matches no case, so it is
				// skipped like any unknown kind.
				string[] f = line.Split(';');
				switch (f[0])
				{
					case "country": Add(Countries, new Country(), f); break;
					case "league": Add(Leagues, new League(), f); break;
					case "stadium": Add(Stadiums, new Stadium(), f); break;
					case "ball": Add(Balls, new Ball(), f); break;
					case "team":
						Team team = (Team)Add(Teams, new Team(), f);
						team.Country = (Country)Countries.SearchId(int.Parse(f[3]));
						team.League = (League)Leagues.SearchId(int.Parse(f[4]));
						team.Stadium = (Stadium)Stadiums.SearchId(int.Parse(f[5]));
						rivals[team] = int.Parse(f[6]);
						team.balltype = int.Parse(f[7]);
						team.NationalTeam = f[8] == "1";
						break;
					case "player":
						Player player = (Player)Add(Players, new Player(), f);
						player.Country = (Country)Countries.SearchId(int.Parse(f[3]));
						player.role = Array.IndexOf(Player.Roles, f[4]);
						player.contractvaliduntil = int.Parse(f[5]);
						// The comma list is indexed by position, in the order given by Player's
						// role attribute table.
						player.attributes = Array.ConvertAll(f[6].Split(','), int.Parse);
						break;
					case "teamplayer":
						TeamPlayer teamPlayer = new TeamPlayer();
						teamPlayer.Player = (Player)Players.SearchId(int.Parse(f[2]));
						teamPlayer.m_jerseynumber = int.Parse(f[3]);
						((Team)Teams.SearchId(int.Parse(f[1]))).AddTeamPlayer(teamPlayer);
						break;
				}
			}
			// A rival may stand further down the file than the team.
			foreach (Team team in Teams)
				team.RivalTeam = (Team)Teams.SearchId((int)rivals[team]);
		}

		/// <summary>
		/// Fields 1 and 2 are the id and name shared by every record; the object is returned so the
		/// caller can fill the fields specific to its type.
		/// </summary>
		private static IdObject Add(IdArrayList list, IdObject obj, string[] fields)
		{
			obj.Id = int.Parse(fields[1]);
			obj.Name = fields[2];
			list.Add(obj);
			return obj;
		}

		/// <summary>
		/// A missing file yields null rather than an exception; a found file is loaded into a new
		/// Bitmap on every call.
		/// </summary>
		public static Bitmap GetPicture(string folder, int id)
		{
			string path = Path.Combine(s_Folder, folder, id + ".png");
			return File.Exists(path) ? new Bitmap(path) : null;
		}
	}

	public class FifaUtil
	{
		/// <summary>
		/// Right-aligns the text with spaces, so "9" at width 2 becomes " 9"; longer text comes
		/// back unchanged.
		/// </summary>
		public static string PadBlanks(string str, int length)
		{
			return str.PadLeft(length);
		}
	}
}
