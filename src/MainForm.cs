/*
 * The main window: a drop-down of every loaded team sits above an embedded TeamForm that shows the
 * picked team, with a status line below. CM holds the most recently built instance.
 */
using System.Drawing;
using System.Windows.Forms;
using FifaLibrary;

namespace CreationMaster
{
	public class MainForm : Form
	{
		public static MainForm CM;
		private ComboBox comboTeams = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
		private TeamForm teamForm = new TeamForm { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill };
		private Label labelStatus = new Label { Dock = DockStyle.Bottom, Height = 20 };

		public MainForm()
		{
			CM = this;
			Text = "Teams";
			ClientSize = new Size(900, 620);
			Controls.AddRange(new Control[] { teamForm, comboTeams, labelStatus });
			teamForm.Show();
			comboTeams.SelectedIndexChanged += (sender, e) => teamForm.LoadTeam((Team)comboTeams.SelectedItem);
			comboTeams.Items.AddRange(FifaEnvironment.Teams.ToArray());
			// Setting the index raises SelectedIndexChanged, which loads the first team into the
			// page.
			comboTeams.SelectedIndex = 0;
		}

		/// <summary>
		/// Only a Team changes the selection, and with it the page. Every object is named in the
		/// status line as type and name, e.g. "Player: Marco Rossi".
		/// </summary>
		public void JumpTo(IdObject obj)
		{
			if (obj is Team)
				comboTeams.SelectedItem = obj;
			labelStatus.Text = obj.GetType().Name + ": " + obj.Name;
		}
	}
}
