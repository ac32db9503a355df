/*
 * Loads the data file given as the first argument, or the sample, before the window's lists are
 * filled from it.
 */
using System;
using System.Windows.Forms;
using FifaLibrary;

namespace CreationMaster
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			FifaEnvironment.Open(args.Length > 0 ? args[0] : "data/sample.txt");
			Application.Run(new MainForm());
		}
	}
}
