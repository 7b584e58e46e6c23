/*
 * Runs a log query over SourceName and turns each returned record into a row appended to PageData,
 * returning an integer status code. The query object is a COM class created from a CLSID. The
 * recordset is walked with cancellation checks before the loop and before each record. Record
 * fields are read and converted through dynamic call sites that the private helpers create on
 * first use and cache in the static fields. Cancellation before or during reading, denied access
 * and the final return each yield their own status code.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Interop.MSUtil;
using Microsoft.CSharp.RuntimeBinder;

namespace App
{
	public sealed partial class MainForm : Form
	{
		private sealed partial class ExportContext
		{
			/// <summary>
			/// Each field caches one dynamic binding site; the helpers below fill it on first use
			/// through the ref parameter. Being static, the sites are shared by every ExportContext
			/// and reused for every later record and call.
			/// </summary>
			private static CallSite<Func<CallSite, object, string>> firstFieldConvertSite;
			private static CallSite<Func<CallSite, object, object>> firstFieldInvokeSite;
			private static CallSite<Func<CallSite, object, string>> eventTextConvertSite;
			private static CallSite<Func<CallSite, object, object>> eventTextInvokeSite;
			private static CallSite<Func<CallSite, object, int>> adjustedEntryConvertSite;
			private static CallSite<Func<CallSite, object, int, object>> adjustedEntryOperationSite;
			private static CallSite<Func<CallSite, object, object>> adjustedEntryMemberSite;
			private static CallSite<Func<CallSite, object, object>> adjustedEntryInvokeSite;
			private static CallSite<Func<CallSite, object, int>> entryConvertSite;
			private static CallSite<Func<CallSite, object, object>> entryMemberSite;
			private static CallSite<Func<CallSite, object, object>> entryInvokeSite;

			public int ReadLogRecords()
			{
				try
				{
					// The COM type is resolved from a CLSID held in resources and instantiated by
					// Activator.CreateInstance.
					LogQueryClass logQuery = (LogQueryClass)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid(ResourceStrings.GetKey(402693))));
					ILogRecordset recordset = null;
					ILogRecord record = null;
					recordset = logQuery.Execute(SourceName, null);
					// IsCancellationRequested is already true here, so
					// ThrowIfCancellationRequested throws at once and the catch maps it to a
					// status code. That code differs from the one used inside the loop, so callers
					// can tell cancellation before reading from cancellation mid-way.
					if (CancelSignal.IsCancellationRequested)
					{
						try
						{
							CancelSignal.ThrowIfCancellationRequested();
						}
						catch (OperationCanceledException)
						{
							return Constants.GetResourceId(97012);
						}
					}
					// The loop ends only through atEnd, so moveNext at the end of the body is what
					// advances it.
					while (!recordset.atEnd())
					{
						if (CancelSignal.IsCancellationRequested)
						{
							try
							{
								CancelSignal.ThrowIfCancellationRequested();
							}
							catch (OperationCanceledException)
							{
								return Constants.GetResourceId(97016);
							}
						}
						record = recordset.getRecord();
						string firstField = ConvertValue(ref firstFieldConvertSite, 97020,
							InvokeMember(ref firstFieldInvokeSite, 97024, 402766, 97028, 97032, 97036, record.getValue(Constants.GetResourceId(97040))));
						// eventText is read like firstField and then picks both the entry value
						// and the image column below.
						string eventText = ConvertValue(ref eventTextConvertSite, 97044,
							InvokeMember(ref eventTextInvokeSite, 97048, 402766, 97052, 97056, 97060, record.getValue(Constants.GetResourceId(97064))));
						// rawField is read once and then fed to whichever branch computes
						// entryValue.
						object rawField = record.getValue(Constants.GetResourceId(97068));
						int entryValue = Constants.GetResourceId(97072);
						// For one specific event text, the member value read from rawField is
						// combined with a constant by a dynamic binary operation before conversion
						// to int. Every other event text converts the member value directly.
						if (eventText == ResourceStrings.GetKey(71390))
						{
							entryValue = ConvertValue(ref adjustedEntryConvertSite, 97076,
								BinaryOperation(ref adjustedEntryOperationSite, 97080, 97084, 97088, 97092, 97096, 97100, 97104,
									GetMember(ref adjustedEntryMemberSite, 97108, 402783, 97112, 97116, 97120,
										InvokeMember(ref adjustedEntryInvokeSite, 97124, 402766, 97128, 97132, 97136, rawField)),
									Constants.GetResourceId(97140)));
						}
						else
						{
							entryValue = ConvertValue(ref entryConvertSite, 97144,
								GetMember(ref entryMemberSite, 97148, 402783, 97152, 97156, 97160,
									InvokeMember(ref entryInvokeSite, 97164, 402766, 97168, 97172, 97176, rawField)));
						}
						// NewRow gives a row with PageData's schema, but the row joins the table
						// only at Rows.Add below.
						DataRow row = PageData.NewRow();
						// Only the first matching branch sets an image column. Text matching none
						// of them leaves every image column at its column default.
						if (eventText == ResourceStrings.GetKey(71390) || eventText == ResourceStrings.GetKey(71498))
						{
							row[Constants.GetResourceId(97180)] = NormalImage;
						}
						else if (eventText.Contains(ResourceStrings.GetKey(71844)) || eventText.Contains(ResourceStrings.GetKey(71855)))
						{
							row[Constants.GetResourceId(97184)] = HoverImage;
						}
						else if (eventText == ResourceStrings.GetKey(71377))
						{
							row[Constants.GetResourceId(97188)] = PressedImage;
						}
						else if (eventText == ResourceStrings.GetKey(71430))
						{
							row[Constants.GetResourceId(97192)] = DisabledImage;
						}
						else if (eventText == ResourceStrings.GetKey(71473))
						{
							row[Constants.GetResourceId(97196)] = FocusImage;
						}
						// The count is taken before Rows.Add, so the formatted number rises by one
						// with each record added.
						row[ResourceStrings.GetKey(6583)] = string.Format(ResourceStrings.GetKey(2774), (object)(PageData.Rows.Count + Constants.GetResourceId(97200)));
						row[ResourceStrings.GetKey(71195)] = record.getValue(Constants.GetResourceId(97204));
						row[ResourceStrings.GetKey(33763)] = record.getValue(Constants.GetResourceId(97208));
						row[ResourceStrings.GetKey(71220)] = record.getValue(Constants.GetResourceId(97212));
						row[ResourceStrings.GetKey(71229)] = record.getValue(Constants.GetResourceId(97216));
						row[ResourceStrings.GetKey(71238)] = record.getValue(Constants.GetResourceId(97220));
						row[ResourceStrings.GetKey(71273)] = entryValue;
						PageData.Rows.Add(row);
						recordset.moveNext();
					}
				}
				catch (UnauthorizedAccessException)
				{
					// Denied access gets its own status code.
					return Constants.GetResourceId(97224);
				}
				catch (Exception)
				{
				}
				// This return is reached both when the loop finishes and after any exception other
				// than UnauthorizedAccessException.
				return Constants.GetResourceId(97228);
			}

			/// <summary>
			/// The site is created only while the referenced field is null, so flagsId matters only
			/// on the first call for that field. The binder converts to T with MainForm as the
			/// access context.
			/// </summary>
			private static T ConvertValue<T>(ref CallSite<Func<CallSite, object, T>> site, int flagsId, object value)
			{
				if (site == null)
				{
					site = CallSite<Func<CallSite, object, T>>.Create(Binder.Convert((CSharpBinderFlags)Constants.GetResourceId(flagsId), typeof(T), typeof(MainForm)));
				}
				// The site's delegate takes the site itself as its first argument.
				return site.Target(site, value);
			}

			/// <summary>
			/// Binds a dynamic call of the member named by nameKey with no type arguments. The
			/// argument-info array's length comes from countId, and only the slot at indexId is
			/// filled. The target is the single runtime argument.
			/// </summary>
			private static object InvokeMember(ref CallSite<Func<CallSite, object, object>> site, int flagsId, int nameKey, int countId, int indexId, int argumentFlagsId, object target)
			{
				if (site == null)
				{
					int flags = Constants.GetResourceId(flagsId);
					string name = ResourceStrings.GetKey(nameKey);
					CSharpArgumentInfo[] arguments = new CSharpArgumentInfo[Constants.GetResourceId(countId)];
					arguments[Constants.GetResourceId(indexId)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Constants.GetResourceId(argumentFlagsId), null);
					site = CallSite<Func<CallSite, object, object>>.Create(Binder.InvokeMember((CSharpBinderFlags)flags, name, null, typeof(MainForm), arguments));
				}
				return site.Target(site, target);
			}

			/// <summary>
			/// Works like InvokeMember but binds a member read instead of a call.
			/// </summary>
			private static object GetMember(ref CallSite<Func<CallSite, object, object>> site, int flagsId, int nameKey, int countId, int indexId, int argumentFlagsId, object target)
			{
				if (site == null)
				{
					int flags = Constants.GetResourceId(flagsId);
					string name = ResourceStrings.GetKey(nameKey);
					CSharpArgumentInfo[] arguments = new CSharpArgumentInfo[Constants.GetResourceId(countId)];
					arguments[Constants.GetResourceId(indexId)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Constants.GetResourceId(argumentFlagsId), null);
					site = CallSite<Func<CallSite, object, object>>.Create(Binder.GetMember((CSharpBinderFlags)flags, name, typeof(MainForm), arguments));
				}
				return site.Target(site, target);
			}

			/// <summary>
			/// The ExpressionType is cast from an integer id. Two argument infos are filled, one
			/// for the dynamic left operand and one for the int right operand, both passed at each
			/// call.
			/// </summary>
			private static object BinaryOperation(ref CallSite<Func<CallSite, object, int, object>> site, int flagsId, int operationId, int countId, int leftIndexId, int leftFlagsId, int rightIndexId, int rightFlagsId, object left, int right)
			{
				if (site == null)
				{
					int flags = Constants.GetResourceId(flagsId);
					int operation = Constants.GetResourceId(operationId);
					CSharpArgumentInfo[] arguments = new CSharpArgumentInfo[Constants.GetResourceId(countId)];
					arguments[Constants.GetResourceId(leftIndexId)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Constants.GetResourceId(leftFlagsId), null);
					arguments[Constants.GetResourceId(rightIndexId)] = CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)Constants.GetResourceId(rightFlagsId), null);
					site = CallSite<Func<CallSite, object, int, object>>.Create(Binder.BinaryOperation((CSharpBinderFlags)flags, (ExpressionType)operation, typeof(MainForm), arguments));
				}
				return site.Target(site, left, right);
			}
		}
	}
}
