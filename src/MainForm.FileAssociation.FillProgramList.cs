/*
 * Builds a plain-text report of the verbs registered for a file extension and appends it to a
 * RichTextBox. It first reads the extension key's default value as a ProgID, then reads a ProgID
 * subkey whose default value is the default verb and whose subkey names are the verbs. For each
 * verb it appends a framed header and the verb's registry values. It also adds two association
 * query results, the key path and, when an executable path is found, four version fields. Any
 * exception stops the report silently, leaving whatever text was already appended.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;

namespace App
{
	public sealed partial class MainForm : System.Windows.Forms.Form
	{
		public static partial class FileAssociation
		{
			public static void FillProgramList(string extension, System.Windows.Forms.RichTextBox outputBox)
			{
				// progId and defaultVerb start empty so later concatenations and comparisons never
				// meet null.
				string progId = "";
				string[] verbNames = NameListHolder2.Names;
				string verbDisplayName = "";
				// Stays at the default DateTime until a verb key is found and its write time is
				// read.
				System.DateTime lastWriteTime = default(System.DateTime);
				int separatorWidth = Constants.GetResourceId(61992);
				string defaultVerb = "";
				try
				{
					// Opens the base key on the machine named by AppSettings.CurrentLabel with the
					// configured hive and view, then the extension subkey; each later lookup
					// reopens a base key the same way.
					RegistryKey key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(61996), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(62000)).OpenSubKey(extension);
					if (key != null)
					{
						string extensionValue = StringCast.CastToString(key.GetValue(""));
						progId = extensionValue;
					}
					else
					{
						// If the extension has no key, the method returns before writing anything
						// to the box.
						return;
					}
					// The default value read from this ProgID subkey becomes defaultVerb, and its
					// subkey names become the verbs listed below.
					key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(62004), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(62008)).OpenSubKey(string.Concat(progId, ResourceStrings.GetKey(211947)));
					if (key != null)
					{
						string value = StringCast.CastToString(key.GetValue(""));
						defaultVerb = value;
						outputBox.AppendText(string.Concat(Environment.NewLine, string.Format(ResourceStrings.GetKey(211960), value), Environment.NewLine, Environment.NewLine));
						verbNames = key.GetSubKeyNames();
						// Stored once so every header can show "verb n of verbCount".
						int verbCount = System.Linq.Enumerable.Count<string>(verbNames);
						int verbNumber = Constants.GetResourceId(62012);
						outputBox.AppendText(string.Concat(string.Format(ResourceStrings.GetKey(212011), new object[Constants.GetResourceId(62016)]), Environment.NewLine, Environment.NewLine));
						string[] names = verbNames;
						int index = Constants.GetResourceId(62020);
						while (index < names.Length)
						{
							string verb = names[index];
							key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(62024), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(62028)).OpenSubKey(string.Concat(progId, ResourceStrings.GetKey(212201), verb));
							// Cleared for each verb so a verb without its own key prints an empty
							// display name rather than the previous verb's.
							verbDisplayName = "";
							if (key != null)
							{
								value = StringCast.CastToString(key.GetValue(""));
								verbDisplayName = value;
								int viewFlag = AppSettings.IsSilent ? Constants.GetResourceId(62036) : Constants.GetResourceId(62032);
								// The write time is read through NativeRegistry on the same
								// ProgID-and-verb path, with a view flag chosen by
								// AppSettings.IsSilent.
								lastWriteTime = NativeRegistry.GetKeyLastWriteTime((UIntPtr)(uint)Constants.GetResourceId(62040), string.Concat(progId, ResourceStrings.GetKey(212201), verb), viewFlag);
							}
							// Each separator line joins a run of separatorWidth characters, a
							// fixed resource string and a run as long as the verb name. For the
							// verb "edit", the second run is 4 characters.
							outputBox.AppendText(string.Concat(new string((char)Constants.GetResourceId(62044), separatorWidth), ResourceStrings.GetKey(6350), new string((char)Constants.GetResourceId(62048), verb.Length), Environment.NewLine));
							object[] headerArgs = new object[Constants.GetResourceId(62052)];
							headerArgs[Constants.GetResourceId(62056)] = verbNumber;
							// The number is read into the header before it is advanced, so the
							// first verb shows the starting value.
							verbNumber += Constants.GetResourceId(62060);
							headerArgs[Constants.GetResourceId(62064)] = verbCount;
							headerArgs[Constants.GetResourceId(62068)] = verb;
							// The marker is added only when a default verb exists and matches this
							// verb exactly with ordinal, case-sensitive equality. With default
							// "open", the verb "open" is marked and "edit" is not.
							headerArgs[Constants.GetResourceId(62072)] = defaultVerb != "" ? (defaultVerb == verb ? ResourceStrings.GetKey(10576) : "") : "";
							outputBox.AppendText(string.Concat(string.Format(ResourceStrings.GetKey(212216), headerArgs), Environment.NewLine));
							outputBox.AppendText(string.Concat(new string((char)Constants.GetResourceId(62076), separatorWidth), ResourceStrings.GetKey(6350), new string((char)Constants.GetResourceId(62080), verb.Length), Environment.NewLine));
							outputBox.AppendText(string.Concat(string.Format(ResourceStrings.GetKey(212283), verbDisplayName), Environment.NewLine));
							outputBox.AppendText(string.Concat(string.Format(ResourceStrings.GetKey(212334), lastWriteTime.ToString(ResourceStrings.GetKey(106))), Environment.NewLine));
							outputBox.AppendText(string.Concat(string.Format(ResourceStrings.GetKey(212385), QueryAssociationStringViaCom(extension, verb)), Environment.NewLine));
							// Three optional subkeys under the verb are checked in turn. Each line
							// is appended only when its key exists, so missing ones leave no blank
							// line.
							key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(62084), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(62088)).OpenSubKey(string.Concat(progId, ResourceStrings.GetKey(212201), verb, ResourceStrings.GetKey(212436)));
							if (key != null)
							{
								value = StringCast.CastToString(key.GetValue(""));
								outputBox.AppendText(string.Concat(string.Format(ResourceStrings.GetKey(212453), value), Environment.NewLine));
							}
							key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(62092), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(62096)).OpenSubKey(string.Concat(progId, ResourceStrings.GetKey(212201), verb, ResourceStrings.GetKey(212504)));
							if (key != null)
							{
								value = StringCast.CastToString(key.GetValue(""));
								outputBox.AppendText(string.Concat(string.Format(ResourceStrings.GetKey(212545), value), Environment.NewLine));
							}
							key = RegistryKey.OpenRemoteBaseKey((RegistryHive)Constants.GetResourceId(62100), AppSettings.CurrentLabel, (RegistryView)Constants.GetResourceId(62104)).OpenSubKey(string.Concat(progId, ResourceStrings.GetKey(212201), verb, ResourceStrings.GetKey(212596)));
							if (key != null)
							{
								value = StringCast.CastToString(key.GetValue(""));
								outputBox.AppendText(string.Concat(string.Format(ResourceStrings.GetKey(212627), value), Environment.NewLine));
							}
							// CurrentStep is shared static state. It is assigned here, immediately
							// before the executable-path query.
							CurrentStep = (AssocStringKind)Constants.GetResourceId(62108);
							string executablePath = QueryAssociationStringWithExtra(extension, verb);
							outputBox.AppendText(string.Concat(string.Format(ResourceStrings.GetKey(212678), executablePath), Environment.NewLine));
							string[] keyPathParts = new string[Constants.GetResourceId(62112)];
							keyPathParts[Constants.GetResourceId(62116)] = ResourceStrings.GetKey(212780);
							keyPathParts[Constants.GetResourceId(62120)] = progId;
							keyPathParts[Constants.GetResourceId(62124)] = ResourceStrings.GetKey(212201);
							keyPathParts[Constants.GetResourceId(62128)] = verb;
							keyPathParts[Constants.GetResourceId(62132)] = ResourceStrings.GetKey(212817);
							// The registry path shown is assembled from five pieces: a resource
							// prefix, the ProgID, the separator, the verb and a resource suffix.
							outputBox.AppendText(string.Concat(string.Format(ResourceStrings.GetKey(212729), string.Concat(keyPathParts)), Environment.NewLine));
							// FileVersionInfo.GetVersionInfo throws on a null path, so the version
							// block is skipped when no executable was resolved.
							if (executablePath != null)
							{
								// This inner catch keeps a missing or unreadable executable from
								// ending the loop over the remaining verbs.
								try
								{
									FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(executablePath);
									outputBox.AppendText(string.Concat(string.Format(ResourceStrings.GetKey(212834), SharedHolder051.Invoke(versionInfo)), Environment.NewLine));
									outputBox.AppendText(string.Concat(string.Format(ResourceStrings.GetKey(212885), VersionFieldReader2.Invoke(versionInfo)), Environment.NewLine));
									outputBox.AppendText(string.Concat(string.Format(ResourceStrings.GetKey(212936), Holder15.Invoke(versionInfo)), Environment.NewLine));
									outputBox.AppendText(string.Concat(string.Format(ResourceStrings.GetKey(212987), VersionFieldReader4.Invoke(versionInfo)), Environment.NewLine));
								}
								catch (System.Exception)
								{
								}
							}
							outputBox.AppendText(Environment.NewLine);
							index += Constants.GetResourceId(62136);
						}
					}
				}
				catch (System.Exception)
				{
				}
			}
			/// <summary>
			/// Values run 1 through 16. One of them is cast from a resource ID and assigned to
			/// CurrentStep before the executable-path query.
			/// </summary>
			public enum AssocStringKind : int
			{
				Step1 = 1,
				Step2 = 2,
				Step3 = 3,
				Step4 = 4,
				Step5 = 5,
				Step6 = 6,
				Step7 = 7,
				Step8 = 8,
				Step9 = 9,
				Step10 = 10,
				Step11 = 11,
				Step12 = 12,
				Step13 = 13,
				Step14 = 14,
				Step15 = 15,
				Step16 = 16,
			}
			/// <summary>
			/// Six consecutive values starting at 1.
			/// </summary>
			private enum ItemKind : int
			{
				Kind1 = 1,
				Kind2 = 2,
				Kind3 = 3,
				Kind4 = 4,
				Kind5 = 5,
				Kind6 = 6,
			}
			/// <summary>
			/// Four consecutive values starting at 1.
			/// </summary>
			private enum SortOrder2 : int
			{
				Order1 = 1,
				Order2 = 2,
				Order3 = 3,
				Order4 = 4,
			}
			/// <summary>
			/// Members are single bits that combine with bitwise OR. FlagAlias has the same value
			/// as Flag2, so the two are indistinguishable once combined.
			/// </summary>
			[System.FlagsAttribute]
			public enum AssocFlags : int
			{
				Flag1 = 1,
				Flag2 = 2,
				FlagAlias = 2,
				Flag4 = 4,
				Flag8 = 8,
				Flag16 = 16,
				Flag32 = 32,
				Flag64 = 64,
				Flag128 = 128,
				Flag256 = 256,
				Flag512 = 512,
			}
		}
	}
}
