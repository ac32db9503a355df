/*
 * Drives the real main window against the sample data. Each test reloads the data and builds a
 * fresh MainForm that starts on the first team. It reads private fields of the embedded TeamForm
 * by reflection and invokes protected On methods to simulate user actions. It then checks labels,
 * rows, button states and the records. Because Open replaces the static lists, record edits made
 * by one test do not carry into the next.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CreationMaster;
using FifaLibrary;
using Xunit;

public class TeamPageTests : IDisposable
{
	MainForm main;

	public TeamPageTests()
	{
		// Climbs four folders from the test output directory to the data file.
		FifaEnvironment.Open(AppDomain.CurrentDomain.BaseDirectory + "/../../../../data/sample.txt");
		main = new MainForm();
		// Showing the form creates the window handles that ListView selection and its events
		// depend on.
		main.Show();
	}

	public void Dispose() => main.Dispose();

	/// <summary>
	/// With no owner, the field is looked up in teamForm, which is itself fetched from main.
	/// </summary>
	T F<T>(string name, object owner = null)
	{
		owner = owner ?? F<TeamForm>("teamForm", main);
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	/// <summary>
	/// Invokes a protected On method so the control raises its event, then returns the status line
	/// that JumpTo writes.
	/// </summary>
	string Raise(string name, string method = "OnDoubleClick", EventArgs e = null)
	{
		Control control = F<Control>(name);
		control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e ?? EventArgs.Empty });
		return F<Label>("labelStatus", main).Text;
	}

	string Text(params string[] names) => string.Join(" ", names.Select(n => F<Control>(n).Text));
	ListView Roster => F<ListView>("listViewTeamPlayers");
	ListView Available => F<ListView>("listViewPlayersAvailable");
	object Filter { set => F<ComboBox>("comboAvailableFilter").SelectedItem = value; }
	static string Names(ListView list) => string.Join(", ", list.Items.Cast<ListViewItem>().Select(i => i.Text));
	static Team T(int id) => (Team)FifaEnvironment.Teams.SearchId(id);
	static Player P(int id) => (Player)FifaEnvironment.Players.SearchId(id);
	void Click(string button) => F<Button>(button).PerformClick();
	/// <summary>
	/// These are the star image indexes of the roster label and the available-player label; -1
	/// means none is set.
	/// </summary>
	string Stars => F<Label>("labelTeamPlayerStars").ImageIndex + " " + F<Label>("labelAvailablePlayerStars").ImageIndex;
	/// <summary>
	/// One digit per button, in the order loan, call, let free, transfer; "0011" means only let
	/// free and transfer are enabled.
	/// </summary>
	string Buttons => string.Concat(new[] { "buttonLoanFrom", "buttonCall", "buttonRosterLetFree", "buttonTransferPlayer" }.Select(b => F<Button>(b).Enabled ? 1 : 0));

	[Fact]
	public void OpenTeamShowsItsData()
	{
		Assert.Equal("Italy Italian League Stadio Nord Milano Blu 1", Text("labelTeamCountry", "labelTeamLeague", "labelTeamStadium", "labelOpponent", "numericBall"));
		// Rating 82, an empty Loan cell and the padded " 9" join with three spaces.
		Assert.Equal("Andrea Neri FW 2029 82   9", string.Join(" ", Roster.Items[3].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
		// Ordering by Top lists forwards first and the goalkeeper last.
		Assert.Equal(new[] { "9 Andrea Neri", "8 Paolo Verdi", "4 Luca Bianchi", "1 Marco Rossi" }, F<Panel>("panelFormation").Controls.Cast<Control>().OrderBy(c => c.Top).Select(c => c.Text));
	}

	[Fact]
	public void SelectRosterPlayerLoadsEditors()
	{
		Roster.Items[3].Selected = true;
		Assert.Equal("Andrea Neri 2029 Roma Rossa", Text("labelRosterName", "numericRosterYear", "comboTeamPrevious"));
		Assert.Equal(new DateTime(2017, 7, 1), F<DateTimePicker>("dateJoiningDate").Value);
		string[] numbers = F<ComboBox>("comboRosterNumber").Items.Cast<string>().ToArray();
		// The player's own 9 comes first, then the lowest unused numbers. The 99 numbers minus the
		// three worn by others leave 96.
		Assert.Equal("9 2 3 5", string.Join(" ", numbers.Take(4)));
		Assert.Equal(96, numbers.Length);
		Assert.Equal("7 -1", Stars);
	}

	[Fact]
	public void EditRosterPlayerReachesPlayerAndRow()
	{
		Roster.Items[0].Selected = true;
		F<ComboBox>("comboRosterNumber").SelectedItem = "12";
		F<NumericUpDown>("numericRosterYear").Value = 2031;
		F<DateTimePicker>("dateJoiningDate").Value = new DateTime(2020, 1, 2);
		TeamPlayer rossi = (TeamPlayer)T(1).Roster[0];
		Assert.Equal("12 2031 2020", rossi.m_jerseynumber + " " + rossi.Player.contractvaliduntil + " " + rossi.Player.joindate.Year);
		Assert.Equal("2031 12", Roster.Items[0].SubItems[2].Text + " " + Roster.Items[0].SubItems[5].Text);
		// After the row is deselected, an edit must not reach the old player, and the number
		// choices must be emptied.
		Roster.Items[0].Selected = false;
		F<NumericUpDown>("numericRosterYear").Value = 2032;
		Assert.Equal(2031, rossi.Player.contractvaliduntil);
		Assert.Empty(F<ComboBox>("comboRosterNumber").Items);
	}

	[Fact]
	public void FilterAvailablePlayersAndSelectOne()
	{
		Filter = T(3);
		Assert.Equal("John Smith, Tom Brown", Names(Available));
		// The filter holds one item, so picking a country replaces the team filter.
		Filter = FifaEnvironment.Countries.SearchId(2);
		Available.Items[2].Selected = true;
		Assert.Equal("John Smith, Tom Brown, Harry Green", Names(Available));
		Assert.Equal("Harry Green", Text("labelRosterNameFrom"));
		Assert.Equal("-1 5", Stars);
	}

	[Fact]
	public void LoanInFromFilteredClub()
	{
		main.JumpTo(T(3));
		Filter = T(2);
		Available.Items[0].Selected = true;
		F<DateTimePicker>("dateTransferPreset").Value = new DateTime(2026, 7, 1);
		Click("buttonLoanFrom");
		Assert.Equal(new object[] { T(3) }, P(5).m_PlayingForTeams.ToArray());
		// A 1 July 2026 preset gives a loan end one year later, less a day.
		Assert.Equal(new DateTime(2027, 6, 30), P(5).loandateend);
		Assert.Equal("Milano Blu", Text("comboTeamLoanedFrom"));
		// The loaned player gets the lowest free number, 2, and the Loan mark.
		Assert.Equal("Loan  2", Roster.Items[2].SubItems[4].Text + " " + Roster.Items[2].SubItems[5].Text);
		Assert.Empty(Available.Items);
	}

	[Fact]
	public void CallUpToNationalTeam()
	{
		main.JumpTo(T(4));
		Available.Items[2].Selected = true;
		Click("buttonCall");
		// A call-up keeps the club, adding the national team after it.
		Assert.Equal(new object[] { T(1), T(4) }, P(3).m_PlayingForTeams.ToArray());
		Assert.Equal("Andrea Neri, Paolo Verdi", Names(Roster));
	}

	[Fact]
	public void LetRosterPlayerGo()
	{
		Roster.Items[0].Selected = true;
		Click("buttonRosterLetFree");
		Assert.Empty(P(1).m_PlayingForTeams);
		Assert.Equal("Luca Bianchi, Paolo Verdi, Andrea Neri", Names(Roster));
	}

	[Fact]
	public void TransferOutRaisesContractToJoinYearPlusOneButKeepsLaterOne()
	{
		Filter = T(3);
		F<DateTimePicker>("dateTransferPreset").Value = new DateTime(2027, 7, 1);
		// Row 2 is transferred twice. After the first transfer the rows shift, so the second moves
		// the next player. Verdi keeps number 8 because it is free at the new club. A contract
		// below 2027+1 is raised to 2028, while a contract of 2029 stays.
		Roster.Items[2].Selected = true;
		Click("buttonTransferPlayer");
		Roster.Items[2].Selected = true;
		Click("buttonTransferPlayer");
		Assert.Equal("Marco Rossi, Luca Bianchi", Names(Roster));
		Assert.Equal("Paolo Verdi, Andrea Neri, John Smith, Tom Brown", Names(Available));
		Assert.Equal(8, ((TeamPlayer)T(3).Roster[2]).m_jerseynumber);
		Assert.Same(T(1), P(3).PreviousTeam);
		Assert.Equal(new[] { 2028, 2029 }, new[] { P(3).contractvaliduntil, P(4).contractvaliduntil });
	}

	[Fact]
	public void SortByColumnTwice()
	{
		// The first click sorts the Contract column ascending and the second reverses it, so
		// Andrea Neri moves from last to first.
		Raise("listViewTeamPlayers", "OnColumnClick", new ColumnClickEventArgs(2));
		Assert.Equal("Paolo Verdi, Marco Rossi, Luca Bianchi, Andrea Neri", Names(Roster));
		Raise("listViewTeamPlayers", "OnColumnClick", new ColumnClickEventArgs(2));
		Assert.Equal("Andrea Neri, Luca Bianchi, Marco Rossi, Paolo Verdi", Names(Roster));
	}

	[Fact]
	public void SetBallByNumber()
	{
		F<NumericUpDown>("numericBall").Value = 2;
		Assert.Equal(2, T(1).balltype);
		Assert.Equal("Ball: Strike", Raise("labelBall"));
	}

	[Fact]
	public void JumpToRelatedObjects()
	{
		Roster.Items[0].Selected = true;
		Available.Items[7].Selected = true;
		// Each double-click reports the related record; only the opponent, being a team, also
		// switches the page.
		Assert.Equal("Country: Italy League: Italian League Stadium: Stadio Nord Player: Marco Rossi Player: Harry Green", string.Join(" ",
			new[] { "labelTeamCountry", "labelTeamLeague", "labelTeamStadium", "listViewTeamPlayers", "listViewPlayersAvailable" }.Select(n => Raise(n))));
		Assert.Equal("Team: Milano Blu", Raise("labelOpponent"));
		Assert.Equal("Gianni Gallo", Names(Roster));
	}

	[Fact]
	public void LoanLenderSkipsNationalTeamOrIsNone()
	{
		main.JumpTo(T(3));
		// The lender of row 3 is T(1): the player ends on T(4) and T(3), and the national team is
		// not taken as lender. Row 7's player gets no lender but is still marked loaned.
		Available.Items[3].Selected = true;
		Click("buttonLoanFrom");
		Available.Items[7].Selected = true;
		Click("buttonLoanFrom");
		Assert.Equal(new object[] { T(4), T(3) }, P(4).m_PlayingForTeams.ToArray());
		Assert.Same(T(1), P(4).TeamLoanedFrom);
		Assert.True(P(8).IsLoaned);
		Assert.Null(P(8).TeamLoanedFrom);
	}

	[Fact]
	public void StarIndexStaysWithinZeroAndNine()
	{
		// Extreme attributes of 99 and 0 must still map to the last and first frames, 9 and 0.
		P(1).attributes[0] = 99;
		P(2).attributes[1] = 0;
		Roster.Items[0].Selected = true;
		Available.Items[1].Selected = true;
		Assert.Equal("9 0", Stars);
	}

	[Fact]
	public void ButtonsFollowTheRules()
	{
		// On a club page, row 7 allows only a loan. A roster pick enables let free, and transfer
		// also needs a filter team other than the current one. On national team T(4), call-up
		// replaces the loan.
		Available.Items[7].Selected = true;
		Assert.Equal("1000", Buttons);
		Available.Items[0].Selected = true;
		Roster.Items[0].Selected = true;
		Assert.Equal("0010", Buttons);
		Filter = T(2);
		Assert.Equal("0011", Buttons);
		Filter = T(1);
		Assert.Equal("0010", Buttons);
		main.JumpTo(T(4));
		Available.Items[7].Selected = true;
		Assert.Equal("0100", Buttons);
	}
}
