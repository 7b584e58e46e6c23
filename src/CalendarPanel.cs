using System;
using System.Windows.Forms;

namespace App
{

    public sealed partial class CalendarPanel : System.IDisposable {

		string
		FormatDateWithZone(System.DateTime
		date){
		string result="";
		System.TimeZone zone=TimeZone.CurrentTimeZone;
		string zoneName=zone.IsDaylightSavingTime(date)?zone.DaylightName:zone.StandardName;
		string[]words=zoneName.Split(' ');
		foreach (string word in words){
		// Takes the first letter of each space-separated word, so "Pacific Daylight Time" becomes
		// "PDT".
		result+=word.Substring(0,1);
		}
		return result;
		}
		void
		OnCellPainting(object sender,System.Windows.Forms.DataGridViewCellPaintingEventArgs
		e){
		// Only background, content and focus are drawn, so borders and selection highlighting are
		// left out.
		e.Paint(e.ClipBounds,DataGridViewPaintParts.Background|DataGridViewPaintParts.ContentForeground|DataGridViewPaintParts.Focus);
		// Marking the event handled keeps the grid from painting the cell again by default.
		e.Handled=true;
		}
		void
		OnKeyDown(object sender,System.Windows.Forms.KeyEventArgs
		e){
		if(e.KeyCode==Keys.Shift||e.KeyCode==Keys.Alt||e.KeyCode==Keys.Control||e.KeyCode==Keys.Escape
		||e.KeyCode==Keys.NumLock||e.KeyCode==Keys.Scroll||e.KeyCode==Keys.LButton||e.KeyCode==Keys.RButton
		||e.KeyCode==Keys.F5||e.KeyCode==Keys.F11||e.KeyCode==Keys.F12||e.KeyCode==Keys.Return)
		{
		e.Handled=true;
		// Suppressing also stops the matching KeyPress from reaching the control.
		e.SuppressKeyPress=true;
		}
		}
		void
		OnGridRefresh(object sender,System.EventArgs
		e){
		gridView.Refresh();
		}
    }
}
