using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Telerik.WinControls;
using WCFClient;
using WCFClient.ServiceReference;
using CommonLib;


namespace UILib.Managers
{
    /// <summary>
    /// Enumeration of security levels
    /// </summary>
	public class Level : System.Collections.IComparer, IComparable
	{
		/// <summary>
		/// Levels are ordered by their numeric value, so None &lt; Disabled &lt; ReadOnly &lt;
		/// AddOnly &lt; Full; only these five instances exist because the constructor is private.
		/// </summary>
		public static Level None = new Level(0);
		public static Level Disabled = new Level(50);
		public static Level ReadOnly = new Level(100);
		public static Level AddOnly = new Level(150);
		public static Level Full = new Level(200);

		private int mLevel;

		private Level(int val)
		{
			mLevel = val;
		}

        /// <summary>
        /// Renders the object as a string
        /// </summary>
        /// <returns>String representation of the object</returns>
		public override string ToString()
		{
			// Any value other than the four named ones renders as "None".
			if (mLevel == 200)
				return "Full";
			else if (mLevel == 100)
				return "ReadOnly";
			else if (mLevel == 50)
				return "Disabled";
			else if (mLevel == 150)
				return "AddOnly";
			else
				return "None";
		}

        /// <summary>
        /// Converts a string to a security level object
        /// </summary>
        /// <param name="aname">String representation of a security level</param>
        /// <returns>security level based on the string</returns>
		public static Level Parse(string aname)
		{
			// Only the first character is checked, so "Fred" parses as Full and anything unmatched
			// gives None; an empty string throws IndexOutOfRangeException and null throws
			// NullReferenceException.
			if (aname[0] == 'R' || aname[0] == 'r')
				return Level.ReadOnly;
			else if (aname[0] == 'F' || aname[0] == 'f')
				return Level.Full;
			else if (aname[0] == 'D' || aname[0] == 'd')
				return Level.Disabled;
			else if (aname[0] == 'A' || aname[0] == 'a')
				return Level.AddOnly;
			else
				return Level.None;
		}

        /// <summary>
        /// Compares two objects... really two Level objects
        /// </summary>
        /// <param name="x">left object</param>
        /// <param name="y">right object</param>
		public int Compare(object x, object y)
		{
			// A non-Level left operand always sorts before the other value, even when both are
			// non-Levels.
			if (x is Level)
				return ((Level)x).CompareTo(y);
			else
				return -1;
		}

        /// <summary>
        /// Compares a security level with an object
        /// </summary>
        /// <param name="obj">object against this</param>
		public int CompareTo(object obj)
		{
			// Compares the numeric values, for example ReadOnly(100) against Full(200) gives a
			// negative result. Any non-Level, including null, also gives -1.
			if (obj is Level)
				return mLevel.CompareTo(((Level)obj).mLevel);
			else
				return -1;
		}

	}
}
