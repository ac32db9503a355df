/*
 * A base record with an id and a display name, plus a list that finds records by id.
 */
using System.Collections;
using System.Drawing;

namespace FifaLibrary
{
	public class IdObject
	{
		public int Id;
		public string Name;

		public override string ToString()
		{
			return Name;
		}
	}

	public class IdArrayList : ArrayList
	{
		/// <summary>
		/// A linear scan that returns the first match in insertion order, or null when no id
		/// matches.
		/// </summary>
		public IdObject SearchId(int id)
		{
			foreach (IdObject obj in this)
				if (obj.Id == id)
					return obj;
			return null;
		}
	}

	public class Country : IdObject { }

	public class League : IdObject { }

	public class Stadium : IdObject { }

	public class Ball : IdObject
	{
		public static Bitmap GetBallPicture(int balltype)
		{
			return FifaEnvironment.GetPicture("balls", balltype);
		}
	}
}
