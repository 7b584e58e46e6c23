/*
 * Runs an external process, reads its output line by line and turns groups of marked lines into
 * rows of ResultTable, which BindGrid then hands to the grid. RunQuery rebuilds the table's seven
 * columns, configures and starts the process, and attaches OnOutputReceived as its output handler.
 * Each marked line updates one static field. The line matching the last branch key closes a group
 * by adding a row built from the stored values. All state is static, so field values and the row
 * counter carry over between groups and between runs.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

namespace App{
public static partial class TaskReportBuilder
{
/// <summary>
/// Public so callers can read it. CreateTable reassigns it at the start of every RunQuery.
/// </summary>
public static DataTable ResultTable;
private static DataRow currentRow;
/// <summary>
/// Row number written to the first column. It is raised before each row is written and CreateTable
/// does not reset it, so numbering continues across runs.
/// </summary>
private static int rowCounter;
/// <summary>
/// Output lines that match none of these five keys are dropped by IsMarkedLine before any branch
/// runs.
/// </summary>
private static List<System.String> lineMarkers;
private static System.String hostName;
private static System.String task;
private static System.String taskName;
private static System.String nextRunTime;
private static System.String status;
private static System.String logonMode;


/// <summary>
/// Seeds the table, the counter's starting value and the marker keys once per type load. RunQuery
/// replaces the table again anyway.
/// </summary>
static TaskReportBuilder() 
{
 ResultTable = Holder1012.Get();
 rowCounter = Constants.GetResourceId(12936);
 List<System.String> e = InstanceHolder02.Get();
 ListAdder.Invoke(e, ResourceStrings.GetKey(9745));
 ListAdder.Invoke(e, ResourceStrings.GetKey(9894));
 ListAdder.Invoke(e, ResourceStrings.GetKey(9764));
 ListAdder.Invoke(e, ResourceStrings.GetKey(9856));
 ListAdder.Invoke(e, ResourceStrings.GetKey(9871));
 lineMarkers = e;
}

private static System.String HostName {
	get {
		return hostName;
	}
	set {
		hostName = value;
	}
}

private static System.String Task {
	get {
		return task;
	}
	set {
		task = value;
	}
}

private static System.String TaskName {
	get {
		return taskName;
	}
	set {
		taskName = value;
	}
}

private static System.String NextRunTime {
	get {
		return nextRunTime;
	}
	set {
		nextRunTime = value;
	}
}

private static System.String Status {
	get {
		return status;
	}
	set {
		status = value;
	}
}

private static System.String LogonMode {
	get {
		return logonMode;
	}
	set {
		logonMode = value;
	}
}

/// <summary>
/// True when the line's text matches at least one marker. With an empty marker list it would be
/// false for every line.
/// </summary>
private static bool IsMarkedLine(DataReceivedEventArgs args)
{
 return lineMarkers.Any(new System.Func<System.String, bool>(marker => SingletonHolder25.Invoke(InstanceHolder071.Invoke(args), marker)));
}

/// <summary>
/// Adds seven columns, each built with the same attribute from key 6594. OnOutputReceived later
/// fills them by the same key names.
/// </summary>
private static void CreateTable()
{
 ResultTable = Holder1012.Get();
 Holder48.Invoke(StaticHolder030.Invoke(ResultTable), ResourceStrings.GetKey(6583), ColumnAttributeFactory.Get(ResourceStrings.GetKey(6594)));
 Holder48.Invoke(StaticHolder030.Invoke(ResultTable), ResourceStrings.GetKey(9452), ColumnAttributeFactory.Get(ResourceStrings.GetKey(6594)));
 Holder48.Invoke(StaticHolder030.Invoke(ResultTable), ResourceStrings.GetKey(9469), ColumnAttributeFactory.Get(ResourceStrings.GetKey(6594)));
 Holder48.Invoke(StaticHolder030.Invoke(ResultTable), ResourceStrings.GetKey(9478), ColumnAttributeFactory.Get(ResourceStrings.GetKey(6594)));
 Holder48.Invoke(StaticHolder030.Invoke(ResultTable), ResourceStrings.GetKey(9495), ColumnAttributeFactory.Get(ResourceStrings.GetKey(6594)));
 Holder48.Invoke(StaticHolder030.Invoke(ResultTable), ResourceStrings.GetKey(9518), ColumnAttributeFactory.Get(ResourceStrings.GetKey(6594)));
 Holder48.Invoke(StaticHolder030.Invoke(ResultTable), ResourceStrings.GetKey(9531), ColumnAttributeFactory.Get(ResourceStrings.GetKey(6594)));
}

/// <summary>
/// The table is rebuilt before the process is started, so the output handler writes into the new
/// table.
/// </summary>
public static void RunQuery()
{
 CreateTable();
 Process e = InstanceHolder1112.Get();
 Holder107.Invoke(ProcessAccessor.Invoke(e), Constants.GetResourceId(12856) != 0);
 SharedInstanceHolder120.Invoke(ProcessAccessor.Invoke(e), ResourceStrings.GetKey(9550));
 StaticHolder118.Invoke(ProcessAccessor.Invoke(e), Constants.GetResourceId(12860) != 0);
 VectorPad.Invoke(ProcessAccessor.Invoke(e), Constants.GetResourceId(12864) != 0);
 SharedHolder062.Invoke(ProcessAccessor.Invoke(e), (ProcessWindowStyle)Constants.GetResourceId(12868));
 System.String m = AppSettings.CurrentLabel;
 // Arguments join a resource key with AppSettings.CurrentLabel, so the query depends on the label
 // currently chosen in settings.
 Holder069.Invoke(ProcessAccessor.Invoke(e), ExplorerSlot114.Get(ResourceStrings.GetKey(9575), m));
 bool br = InstanceHolder92.Invoke(e);
 OutputReader.Invoke(e);
 SharedInstanceHolder105.Invoke(e, new DataReceivedEventHandler(OnOutputReceived));
 Holder058.Invoke(e);
 // A nonzero value from Holder047 shows the message from key 9622. The method still goes on to its
 // last two calls either way.
 if (Holder047.Invoke(e) != 0)
 {
 MessageBoxer.Get(ResourceStrings.GetKey(9622));
 }
 InstanceHolder085.Invoke(e);
 InstanceHolder056.Invoke(e);
}

/// <summary>
/// Passes whatever table is current to GridBinder2. Call it after RunQuery so the grid sees the
/// filled rows.
/// </summary>
public static void BindGrid()
{
 GridBinder2.Invoke(ResultTable);
}

private static void OnOutputReceived(System.Object sender, DataReceivedEventArgs args)
{
 System.String e = InstanceHolder071.Invoke(args);
 // Lines rejected by StringChecks.Get are skipped without touching any state.
 if (!StringChecks.Get(e))
 {
 // A line that passes this check but matches none of the five branch keys below changes nothing.
 if (IsMarkedLine(args))
 {
 // The value is the last piece after splitting the line on the separator array y. That piece
 // passes through CabinetVane and is stored via Holder110.
 if (SingletonHolder25.Invoke(e, ResourceStrings.GetKey(9745)))
 {
 System.String bs = e;
 char[] y = Converter2.Create(Constants.GetResourceId(12872));
 y[Constants.GetResourceId(12876)] = (char)Constants.GetResourceId(12880);
 Holder110.Get(CabinetVane.Invoke(System.Linq.Enumerable.Last<System.String>(SingletonHolder60.Invoke(bs, y))));
 return;
 }
 if (SingletonHolder25.Invoke(e, ResourceStrings.GetKey(9478)))
 {
 System.String ca = e;
 char[] @as = Converter2.Create(Constants.GetResourceId(12884));
 @as[Constants.GetResourceId(12888)] = (char)Constants.GetResourceId(12892);
 SingletonHolder32.Get(CabinetVane.Invoke(System.Linq.Enumerable.Last<System.String>(SingletonHolder60.Invoke(ca, @as))));
 // m is the position of key 2732 in the value just stored, plus a fixed offset. The value is then
 // replaced by its part from m to the end, with a length of total length minus m.
 System.Int32 m = SelfHolder1210.Invoke(SelfHolder25.Get(), ResourceStrings.GetKey(2732)) + Constants.GetResourceId(12896);
 SharedInstanceHolder012.Get(StringReplacer.Invoke(SelfHolder25.Get(), m, StaticHolder043.Invoke(SelfHolder25.Get()) - m));
 return;
 }
 if (SingletonHolder25.Invoke(e, ResourceStrings.GetKey(9764)))
 {
 // Removes the key from the line and trims the characters of an array built from constant 12900
 // before the value is formatted.
 System.String x = ZoneMarker.Invoke(Slicer.Invoke(e, ResourceStrings.GetKey(9764), ""), Converter2.Create(Constants.GetResourceId(12900)));
 System.String cv = ResourceStrings.GetKey(2774);
 System.String df;
 // Values matching either special key are kept as text with a character put in front. All others
 // are parsed as a date and reformatted, and a value that is neither is kept as text.
 if ((ExplorerSlot110.Get(x, ResourceStrings.GetKey(9793))) || (ExplorerSlot110.Get(x, ResourceStrings.GetKey(9800)))) 
 {
 df = InstanceHolder068.Get((System.Object)(System.Char)Constants.GetResourceId(12904), x);
 }
 else
 {
 try
 {
 System.DateTime bj = DateParser2.Get(BlockPool.Invoke(x));
 df = InstanceHolder054.Get(ref bj, ResourceStrings.GetKey(9817));
 }
 catch (System.FormatException)
 {
 // A value that cannot be parsed as a date is stored unchanged instead of failing the handler.
 df = x;
 }
 }
 // The chosen text is joined after the text of key 2774 before it is stored.
 x = ExplorerSlot114.Get(cv, df);
 SelfHolder052.Get(x);
 return;
 }
 if (SingletonHolder25.Invoke(e, ResourceStrings.GetKey(9856)))
 {
 System.String dk = e;
 char[] bk = Converter2.Create(Constants.GetResourceId(12908));
 bk[Constants.GetResourceId(12912)] = (char)Constants.GetResourceId(12916);
 SharedInstanceHolder093.Get(CabinetVane.Invoke(System.Linq.Enumerable.Last<System.String>(SingletonHolder60.Invoke(dk, bk))));
 return;
 }
 // This key closes a group: its value is stored, then a new row is built from all fields as they
 // stand. A field missing from a group keeps its value from the previous group.
 if (SingletonHolder25.Invoke(e, ResourceStrings.GetKey(9871)))
 {
 System.String ds = e;
 char[] bl = Converter2.Create(Constants.GetResourceId(12920));
 bl[Constants.GetResourceId(12924)] = (char)Constants.GetResourceId(12928);
 SingletonHolder77.Get(CabinetVane.Invoke(System.Linq.Enumerable.Last<System.String>(SingletonHolder60.Invoke(ds, bl))));
 currentRow = RowCreator.Invoke(ResultTable);
 // The counter is raised by a fixed step first, then written joined after the text of key 2774.
 RowValues.Invoke(currentRow, ResourceStrings.GetKey(6583), ExplorerSlot114.Get(ResourceStrings.GetKey(2774), (System.Object)(rowCounter = rowCounter + Constants.GetResourceId(12932))));
 RowValues.Invoke(currentRow, ResourceStrings.GetKey(9452), HostNameProvider.Get());
 RowValues.Invoke(currentRow, ResourceStrings.GetKey(9469), ExplorerSlot76.Get());
 RowValues.Invoke(currentRow, ResourceStrings.GetKey(9478), SelfHolder25.Get());
 RowValues.Invoke(currentRow, ResourceStrings.GetKey(9495), IconHolder.Get());
 RowValues.Invoke(currentRow, ResourceStrings.GetKey(9518), SingletonHolder101.Get());
 RowValues.Invoke(currentRow, ResourceStrings.GetKey(9531), SelfHolder802.Get());
 // The row joins the table only here, after all seven values are set.
 ConfigLedger.Invoke(InstanceHolder08.Invoke(ResultTable), currentRow);
 }
 }
 }
}
}
}
