/*
 * Abbreviates the local time zone's name for a date by joining one character taken from selected
 * words of that name.
 */
using System;

namespace App
{
	public sealed partial class MainForm : System.Windows.Forms.Form
	{
		void HandleKeyDown(object sender, System.Windows.Forms.KeyEventArgs args)
		{
		}

		string GetTimeZoneName(DateTime date)
		{
			string result = "";
			TimeZone zone = TimeZone.CurrentTimeZone;
			// The date's daylight-saving status decides which of the two names gets abbreviated.
			string name = zone.IsDaylightSavingTime(date) ?
				zone.DaylightName : zone.StandardName;
			string[] words = name.Split(ResourceStrings.GetKey(3070).ToCharArray());
			for (int i = Constants.GetResourceId(42964); i < words.Length; i += Constants.GetResourceId(42972))
				result += words[i][Constants.GetResourceId(42968)];
			return result;
		}
	}
}
