/*
 * Extends MainForm with directory account helpers. DirectoryUser and DirectoryLookup add typed
 * properties to UserPrincipal; each property reads and writes one extension attribute through
 * ExtensionGet and ExtensionSet. PasswordExpires binds once to a domain entry in its constructor
 * and reuses it to compute how long a user's password has left. AddressConverter declares the
 * Windows DNS query entry point and the call that frees the record list it returns.
 */
using System;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;

namespace App
{
	public sealed partial class MainForm : Form
	{
		public sealed partial class DirectoryUser : UserPrincipal
		{
			[System.DirectoryServices.AccountManagement.DirectoryProperty("c")]
			public string Country
			{
				get
				{
					// ExtensionGet returns an object array. Unless its length equals the constant,
					// the getter returns null instead of indexing into it. The same guard and
					// index pattern repeats in every getter of this class.
					bool flag = this.ExtensionGet(ResourceStrings.GetKey(357378)).Length != Constants.GetResourceId(81392);
					string result;
					if (flag)
					{
						result = null;
					}
					else
					{
						result = (string)this.ExtensionGet(ResourceStrings.GetKey(357378))[Constants.GetResourceId(81396)];
					}
					return result;
				}
				set
				{
					// Passing null here goes straight to ExtensionSet; the getter above does not
					// special-case it.
					this.ExtensionSet(ResourceStrings.GetKey(357378), value);
				}
			}

			[System.DirectoryServices.AccountManagement.DirectoryProperty("company")]
			public string Company
			{
				get
				{
					bool flag = this.ExtensionGet(ResourceStrings.GetKey(357381)).Length != Constants.GetResourceId(81400);
					string result;
					if (flag)
					{
						result = null;
					}
					else
					{
						result = (string)this.ExtensionGet(ResourceStrings.GetKey(357381))[Constants.GetResourceId(81404)];
					}
					return result;
				}
				set
				{
					this.ExtensionSet(ResourceStrings.GetKey(357381), value);
				}
			}

			[System.DirectoryServices.AccountManagement.DirectoryProperty("department")]
			public string Department
			{
				get
				{
					bool flag = this.ExtensionGet(ResourceStrings.GetKey(357396)).Length != Constants.GetResourceId(81408);
					string result;
					if (flag)
					{
						result = null;
					}
					else
					{
						result = (string)this.ExtensionGet(ResourceStrings.GetKey(357396))[Constants.GetResourceId(81412)];
					}
					return result;
				}
				set
				{
					this.ExtensionSet(ResourceStrings.GetKey(357396), value);
				}
			}

			[System.DirectoryServices.AccountManagement.DirectoryProperty("employeeType")]
			public string EmployeeType
			{
				get
				{
					bool flag = this.ExtensionGet(ResourceStrings.GetKey(357417)).Length != Constants.GetResourceId(81416);
					string result;
					if (flag)
					{
						result = null;
					}
					else
					{
						result = (string)this.ExtensionGet(ResourceStrings.GetKey(357417))[Constants.GetResourceId(81420)];
					}
					return result;
				}
				set
				{
					this.ExtensionSet(ResourceStrings.GetKey(357417), value);
				}
			}

			[System.DirectoryServices.AccountManagement.DirectoryProperty("l")]
			public string City
			{
				get
				{
					bool flag = this.ExtensionGet(ResourceStrings.GetKey(357442)).Length != Constants.GetResourceId(81424);
					string result;
					if (flag)
					{
						result = null;
					}
					else
					{
						result = (string)this.ExtensionGet(ResourceStrings.GetKey(357442))[Constants.GetResourceId(81428)];
					}
					return result;
				}
				set
				{
					this.ExtensionSet(ResourceStrings.GetKey(357442), value);
				}
			}

			[System.DirectoryServices.AccountManagement.DirectoryProperty("physicalDeliveryofficeName")]
			public string OfficeName
			{
				get
				{
					bool flag = this.ExtensionGet(ResourceStrings.GetKey(357445)).Length != Constants.GetResourceId(81432);
					string result;
					if (flag)
					{
						result = null;
					}
					else
					{
						result = (string)this.ExtensionGet(ResourceStrings.GetKey(357445))[Constants.GetResourceId(81436)];
					}
					return result;
				}
				set
				{
					this.ExtensionSet(ResourceStrings.GetKey(357445), value);
				}
			}

			[System.DirectoryServices.AccountManagement.DirectoryProperty("userAccountControl")]
			public string UserAccountControl
			{
				get
				{
					bool flag = this.ExtensionGet(ResourceStrings.GetKey(357498)).Length != Constants.GetResourceId(81440);
					string result;
					if (flag)
					{
						result = null;
					}
					else
					{
						// Convert.ToString is used instead of a string cast, so a non-string value
						// such as a boxed int becomes text rather than throwing
						// InvalidCastException.
						result = Convert.ToString(this.ExtensionGet(ResourceStrings.GetKey(357498))[Constants.GetResourceId(81444)]);
					}
					return result;
				}
				set
				{
					this.ExtensionSet(ResourceStrings.GetKey(357498), value);
				}
			}
		}

		/// <summary>
		/// These attributes tell AccountManagement which object class to search for and which RDN
		/// prefix to use, so queries and saves through this type use them instead of the
		/// UserPrincipal defaults.
		/// </summary>
		[System.DirectoryServices.AccountManagement.DirectoryRdnPrefix("CN")]
		[System.DirectoryServices.AccountManagement.DirectoryObjectClass("Person")]
		public sealed class DirectoryLookup : UserPrincipal
		{
			public DirectoryLookup(PrincipalContext context) : base(context)
			{
			}

			public DirectoryLookup(PrincipalContext context, string samAccountName, string password, bool enabled) : base(context, samAccountName, password, enabled)
			{
			}

			[System.DirectoryServices.AccountManagement.DirectoryProperty("department")]
			public string Department
			{
				get
				{
					// Unlike DirectoryUser, a length mismatch yields string.Empty rather than
					// null, so callers can concatenate or compare without a null check.
					bool flag = this.ExtensionGet(ResourceStrings.GetKey(357396)).Length != Constants.GetResourceId(81448);
					string result;
					if (flag)
					{
						result = string.Empty;
					}
					else
					{
						result = (string)this.ExtensionGet(ResourceStrings.GetKey(357396))[Constants.GetResourceId(81452)];
					}
					return result;
				}
				set
				{
					this.ExtensionSet(ResourceStrings.GetKey(357396), value);
				}
			}

			[System.DirectoryServices.AccountManagement.DirectoryProperty("manager")]
			public string Manager
			{
				get
				{
					bool flag = this.ExtensionGet(ResourceStrings.GetKey(357535)).Length != Constants.GetResourceId(81456);
					string result;
					if (flag)
					{
						result = string.Empty;
					}
					else
					{
						result = (string)this.ExtensionGet(ResourceStrings.GetKey(357535))[Constants.GetResourceId(81460)];
					}
					return result;
				}
				set
				{
					this.ExtensionSet(ResourceStrings.GetKey(357535), value);
				}
			}

			[System.DirectoryServices.AccountManagement.DirectoryProperty("objectSID")]
			public string ObjectSid
			{
				get
				{
					bool flag = this.ExtensionGet(ResourceStrings.GetKey(357550)).Length != Constants.GetResourceId(81464);
					string result;
					if (flag)
					{
						result = string.Empty;
					}
					else
					{
						// The stored value is read as a raw byte array and parsed as a binary SID
						// starting at the constant offset. It is then rendered in text form and
						// placed into a resource format string.
						SecurityIdentifier securityIdentifier = new SecurityIdentifier((byte[])this.ExtensionGet(ResourceStrings.GetKey(357550))[Constants.GetResourceId(81468)], Constants.GetResourceId(81472));
						result = string.Format(ResourceStrings.GetKey(2774), securityIdentifier.ToString());
					}
					return result;
				}
				set
				{
					this.ExtensionSet(ResourceStrings.GetKey(357550), value);
				}
			}

			public static DirectoryLookup FindByIdentity(PrincipalContext context, string identityValue)
			{
				// FindByIdentityWithType makes the search return DirectoryLookup instances, so the
				// cast succeeds. When nothing matches, the null result passes through the cast
				// unchanged.
				return (DirectoryLookup)Principal.FindByIdentityWithType(context, typeof(DirectoryLookup), identityValue);
			}

			public static DirectoryLookup FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
			{
				return (DirectoryLookup)Principal.FindByIdentityWithType(context, typeof(DirectoryLookup), identityType, identityValue);
			}
		}

		private sealed class PasswordExpires
		{
			public PasswordExpires()
			{
				// This entry is used only to read one property for building the domain path. The
				// finally block disposes it, while _domain is kept for later searches.
				DirectoryEntry directoryEntry = new DirectoryEntry(ResourceStrings.GetKey(357771), (string)null, (string)null, (AuthenticationTypes)Constants.GetResourceId(81516));
				try
				{
					string domainPath = string.Format(ResourceStrings.GetKey(357800), directoryEntry.Properties[ResourceStrings.GetKey(357821)][Constants.GetResourceId(81520)]);
					this._domain = new DirectoryEntry(domainPath, (string)null, (string)null, (AuthenticationTypes)Constants.GetResourceId(81524));
				}
				finally
				{
					DirectoryEntry directoryEntry2 = directoryEntry;
					bool flag = directoryEntry2 != null;
					if (flag)
					{
						directoryEntry2.Dispose();
					}
				}
			}

			public TimeSpan PasswordAge
			{
				get
				{
					// TimeSpan.MinValue marks the cached age as not yet loaded. The domain
					// property is read and converted only on the first access.
					bool flag = this._passwordAge == TimeSpan.MinValue;
					if (flag)
					{
						long maxPasswordAge = this.LongFromLargeInteger(this._domain.Properties[ResourceStrings.GetKey(357569)][Constants.GetResourceId(81476)]);
						this._passwordAge = TimeSpan.FromTicks(maxPasswordAge);
					}
					return this._passwordAge;
				}
			}

			public TimeSpan WhenExpires(string username)
			{
				// The search runs against the _domain entry bound in the constructor, so the
				// constructor must have succeeded first.
				DirectorySearcher directorySearcher = new DirectorySearcher(this._domain);
				directorySearcher.Filter = string.Format(ResourceStrings.GetKey(357588), username);
				SearchResult searchResult = this.FindOne(directorySearcher);
				int accountControl = (int)searchResult.Properties[ResourceStrings.GetKey(357498)][Constants.GetResourceId(81480)];
				// If the masked account-control bit is nonzero, the password is treated as
				// non-expiring and TimeSpan.MaxValue is returned.
				bool flag = Convert.ToBoolean(accountControl & Constants.GetResourceId(81484));
				TimeSpan result;
				if (flag)
				{
					result = TimeSpan.MaxValue;
				}
				else
				{
					// Subtract is used, so a negative PasswordAge moves the date forward. For
					// example, last set at time T with PasswordAge of minus 42 days gives an
					// expiry of T plus 42 days.
					DateTime passwordLastSet = DateTime.FromFileTime((long)searchResult.Properties[ResourceStrings.GetKey(357718)][Constants.GetResourceId(81488)]);
					DateTime expiryDate = passwordLastSet.Subtract(this.PasswordAge);
					// The CompareTo result is checked against a constant. When that passes, the
					// remaining time is expiry minus now, with the expiry recomputed. Otherwise
					// TimeSpan.MinValue is returned, which callers must tell apart from the
					// MaxValue case.
					bool flag2 = expiryDate.CompareTo(DateTime.Now) > Constants.GetResourceId(81492);
					if (flag2)
					{
						DateTime expiryDate2 = passwordLastSet.Subtract(this.PasswordAge);
						result = expiryDate2.Subtract(DateTime.Now);
					}
					else
					{
						result = TimeSpan.MinValue;
					}
				}
				return result;
			}

			/// <summary>
			/// Reads two int parts from a COM large-integer object via late-bound reflection and
			/// joins them into one 64-bit value.
			/// </summary>
			private long LongFromLargeInteger(object largeInteger)
			{
				Type type = largeInteger.GetType();
				int highPart = (int)type.InvokeMember(ResourceStrings.GetKey(357739), (System.Reflection.BindingFlags)Constants.GetResourceId(81496), null, largeInteger, null);
				int lowPart = (int)type.InvokeMember(ResourceStrings.GetKey(357756), (System.Reflection.BindingFlags)Constants.GetResourceId(81500), null, largeInteger, null);
				// The low part is cast to uint before the OR so it is not sign-extended. A low
				// part of -1 would otherwise sign-extend to all ones and overwrite the high bits.
				return (long)highPart << Constants.GetResourceId(81504) | (uint)lowPart;
			}

			/// <summary>
			/// Returns the element at the constant index when the result count exceeds the
			/// constant, and null otherwise.
			/// </summary>
			private SearchResult FindOne(DirectorySearcher searcher)
			{
				SearchResult searchResult = null;
				SearchResultCollection searchResultCollection = searcher.FindAll();
				try
				{
					bool flag = searchResultCollection.Count > Constants.GetResourceId(81508);
					if (flag)
					{
						searchResult = searchResultCollection[Constants.GetResourceId(81512)];
					}
				}
				finally
				{
					// The collection is disposed in finally even if indexing throws. The returned
					// SearchResult is a separate object taken from it beforehand.
					SearchResultCollection searchResultCollection2 = searchResultCollection;
					bool flag2 = searchResultCollection2 != null;
					if (flag2)
					{
						searchResultCollection2.Dispose();
					}
				}
				return searchResult;
			}

			private static int UF_DONT_EXPIRE_PASSWD;

			private DirectoryEntry _domain;

			/// <summary>
			/// Starts at the sentinel value that PasswordAge checks before loading.
			/// </summary>
			private TimeSpan _passwordAge = TimeSpan.MinValue;
		}

		public sealed partial class AddressConverter
		{
			public static int ReturnCodeOk;

			public static int QueryFlagDefault;

			public static int QueryFlagAlternate;

			/// <summary>
			/// The name is passed by reference as a VBByRefStr. The native function fills
			/// queryResults with a pointer to an unmanaged record list, which the caller reads and
			/// then releases.
			/// </summary>
			[DllImport("dnsapi", CharSet = CharSet.Unicode, EntryPoint = "DnsQuery_W", ExactSpelling = true, SetLastError = true)]
			private static extern int DnsQueryW([MarshalAs(UnmanagedType.VBByRefStr)] ref string name, MainForm.AddressConverter.DnsRecordType type, MainForm.AddressConverter.DnsQueryOptions options, int extra, ref IntPtr queryResults, int reserved);

			/// <summary>
			/// Frees the unmanaged list that DnsQueryW wrote to queryResults. It must be called
			/// once per successful query, with a matching free type, or the native memory is never
			/// released.
			/// </summary>
			[DllImport("dnsapi", CharSet = CharSet.Auto, EntryPoint = "DnsRecordListFree", SetLastError = true)]
			public static extern void DnsRecordListFree(IntPtr recordList, MainForm.AddressConverter.DnsFreeType freeType);
		}
	}
}
