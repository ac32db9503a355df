using System.Drawing;
using System.Windows.Forms;
using FifaControls;

namespace CreationMaster
{
	partial class TeamForm
	{
		private Label labelTeamCountry = new Label(), labelTeamLeague = new Label(), labelTeamStadium = new Label(), labelOpponent = new Label();
		private Label labelBall = new Label { Text = "Ball" }, labelRosterName = new Label(), labelRosterNameFrom = new Label();
		private Label labelTeamPlayerStars = new Label(), labelAvailablePlayerStars = new Label();
		private ComboBox comboTeamCountry = new ComboBox(), comboRosterNumber = new ComboBox(), comboTeamLoanedFrom = new ComboBox();
		private ComboBox comboTeamPrevious = new ComboBox(), comboAvailableFilter = new ComboBox();
		private NumericUpDown numericBall = new NumericUpDown { Maximum = 999 };
		private NumericUpDown numericRosterYear = new NumericUpDown { Maximum = 2100, Minimum = 2000 };
		private DateTimePicker dateJoiningDate = new DateTimePicker { Format = DateTimePickerFormat.Short };
		private DateTimePicker dateLoanEnd = new DateTimePicker { Format = DateTimePickerFormat.Short };
		private DateTimePicker dateTransferPreset = new DateTimePicker { Format = DateTimePickerFormat.Short };
		private CheckBox checkIsLoan = new CheckBox { Text = "Loan" };
		private PictureBox pictureBall = new PictureBox { BackgroundImageLayout = ImageLayout.Zoom };
		private PictureBox pictureAvailablePlayer = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom };
		private Viewer2D viewer2DPhoto = new Viewer2D { SizeMode = PictureBoxSizeMode.Zoom };
		private ListView listViewTeamPlayers = new ListView(), listViewPlayersAvailable = new ListView();
		private Panel panelFormation = new Panel();
		private Button buttonRosterLetFree = new Button { Text = "Let free" }, buttonTransferPlayer = new Button { Text = "Transfer" };
		private Button buttonLoanFrom = new Button { Text = "Loan" }, buttonCall = new Button { Text = "Call up" };
		// The star art is missing: ten blank frames, one for each rating 0..9.
		private ImageList imageListStars = new ImageList { ImageSize = new Size(80, 16) };

		private void InitializeComponent()
		{
			imageListStars.Images.AddStrip(new Bitmap(800, 16));
			labelTeamPlayerStars.ImageList = labelAvailablePlayerStars.ImageList = imageListStars;
			foreach (ListView listView in new ListView[] { listViewTeamPlayers, listViewPlayersAvailable })
			{
				listView.View = View.Details;
				listView.FullRowSelect = true;
				listView.MultiSelect = false;
				listView.HideSelection = false;
				listView.ColumnClick += listView_ColumnClick;
			}
			foreach (ComboBox combo in new ComboBox[] { comboTeamCountry, comboRosterNumber, comboTeamLoanedFrom, comboTeamPrevious, comboAvailableFilter })
				combo.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (string column in "Name Role Contract Rating Loan No.".Split(' '))
				listViewTeamPlayers.Columns.Add(column, column == "Name" ? 130 : 48);
			foreach (string column in "Name Role Rating".Split(' '))
				listViewPlayersAvailable.Columns.Add(column, column == "Name" ? 160 : 60);

			labelTeamCountry.SetBounds(5, 25, 110, 20);
			comboTeamCountry.SetBounds(120, 22, 130, 21);
			labelTeamLeague.SetBounds(260, 25, 150, 20);
			labelTeamStadium.SetBounds(420, 25, 150, 20);
			labelOpponent.SetBounds(580, 25, 150, 20);
			labelBall.SetBounds(740, 5, 60, 20);
			numericBall.SetBounds(740, 23, 60, 20);
			pictureBall.SetBounds(805, 15, 32, 32);
			listViewTeamPlayers.SetBounds(5, 55, 380, 290);
			panelFormation.SetBounds(5, 350, 380, 220);
			labelRosterName.SetBounds(395, 55, 190, 20);
			comboRosterNumber.SetBounds(475, 78, 110, 21);
			numericRosterYear.SetBounds(475, 103, 110, 20);
			dateJoiningDate.SetBounds(475, 128, 110, 20);
			checkIsLoan.SetBounds(395, 153, 75, 20);
			dateLoanEnd.SetBounds(475, 153, 110, 20);
			comboTeamLoanedFrom.SetBounds(475, 178, 110, 21);
			comboTeamPrevious.SetBounds(475, 203, 110, 21);
			viewer2DPhoto.SetBounds(395, 230, 100, 100);
			labelTeamPlayerStars.SetBounds(395, 335, 90, 20);
			buttonRosterLetFree.SetBounds(395, 360, 90, 25);
			buttonTransferPlayer.SetBounds(495, 360, 90, 25);
			comboAvailableFilter.SetBounds(595, 55, 295, 21);
			listViewPlayersAvailable.SetBounds(595, 80, 295, 265);
			labelRosterNameFrom.SetBounds(595, 350, 190, 20);
			pictureAvailablePlayer.SetBounds(595, 375, 100, 100);
			labelAvailablePlayerStars.SetBounds(700, 375, 90, 20);
			dateTransferPreset.SetBounds(675, 483, 110, 20);
			buttonLoanFrom.SetBounds(595, 510, 90, 25);
			buttonCall.SetBounds(695, 510, 90, 25);

			labelTeamCountry.DoubleClick += labelTeamCountry_DoubleClick;
			labelTeamLeague.DoubleClick += labelTeamLeague_DoubleClick;
			labelTeamStadium.DoubleClick += labelTeamStadium_DoubleClick;
			labelOpponent.DoubleClick += labelOpponent_DoubleClick;
			labelBall.DoubleClick += labelBall_DoubleClick;
			comboTeamCountry.SelectedIndexChanged += comboTeamCountry_SelectedIndexChanged;
			numericBall.ValueChanged += numericBall_ValueChanged;
			listViewTeamPlayers.SelectedIndexChanged += listViewTeamPlayers_SelectedIndexChanged;
			listViewTeamPlayers.DoubleClick += listViewTeamPlayers_DoubleClick;
			comboRosterNumber.SelectedIndexChanged += comboRosterNumber_SelectedIndexChanged;
			numericRosterYear.ValueChanged += numericRosterYear_ValueChanged;
			dateJoiningDate.ValueChanged += dateJoiningDate_ValueChanged;
			buttonRosterLetFree.Click += buttonRosterLetFree_Click;
			buttonTransferPlayer.Click += buttonTransferPlayer_Click;
			comboAvailableFilter.SelectedIndexChanged += (sender, e) => AvailablePlayersFilterChanged(sender, comboAvailableFilter.SelectedItem);
			listViewPlayersAvailable.SelectedIndexChanged += listViewPlayersAvailable_SelectedIndexChanged;
			listViewPlayersAvailable.DoubleClick += listViewPlayersAvailable_DoubleClick;
			buttonLoanFrom.Click += buttonLoanFrom_Click;
			buttonCall.Click += buttonCall_Click;

			Controls.AddRange(new Control[] { labelTeamCountry, comboTeamCountry, labelTeamLeague, labelTeamStadium, labelOpponent,
				labelBall, numericBall, pictureBall, listViewTeamPlayers, panelFormation, labelRosterName, comboRosterNumber,
				numericRosterYear, dateJoiningDate, checkIsLoan, dateLoanEnd, comboTeamLoanedFrom, comboTeamPrevious, viewer2DPhoto,
				labelTeamPlayerStars, buttonRosterLetFree, buttonTransferPlayer, comboAvailableFilter, listViewPlayersAvailable,
				labelRosterNameFrom, pictureAvailablePlayer, labelAvailablePlayerStars, dateTransferPreset, buttonLoanFrom, buttonCall });
		}
	}
}
