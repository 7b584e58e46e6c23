// Stands in for System.DirectoryServices.AccountManagement (principals and searches), which Mono lacks. A principal
// is either a query filter built by the program or one held by its context's store; searches and identity look-ups
// match the store's principals (none in this computer's machine store) against the filter or the identity.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Principal;

namespace System.DirectoryServices.AccountManagement
{
    public abstract class Principal : IDisposable
    {
        private readonly Dictionary<string, object[]> extensions = new Dictionary<string, object[]>(StringComparer.OrdinalIgnoreCase);
        private readonly PrincipalContext context;

        protected Principal()
        {
        }

        internal Principal(PrincipalContext context)
        {
            if (context == null)
            {
                throw new ArgumentException("Context cannot be null.");
            }
            context.CheckDisposed();
            this.context = context;
        }

        public PrincipalContext Context
        {
            get { return context; }
        }

        // True for a principal read from its context's store, false for one built as a new object or query filter.
        internal bool IsPersisted
        {
            get { return context != null && context.Principals.Contains(this); }
        }

        public string Name { get; set; }

        public string SamAccountName { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public string UserPrincipalName { get; set; }

        public SecurityIdentifier Sid { get; internal set; }

        public string DistinguishedName { get; internal set; }

        public object GetUnderlyingObject()
        {
            if (!IsPersisted)
            {
                throw new InvalidOperationException("The principal has not been persisted: it has no underlying store object.");
            }
            return this;
        }

        public PrincipalSearchResult<Principal> GetGroups()
        {
            return new PrincipalSearchResult<Principal>(Groups());
        }

        // The groups of the store that list this principal among their members.
        internal IEnumerable<Principal> Groups()
        {
            if (!IsPersisted)
            {
                throw new InvalidOperationException("The principal has not been persisted.");
            }
            return context.Principals.OfType<GroupPrincipal>().Where(g => g.Members.Contains(this)).ToList();
        }

        protected object[] ExtensionGet(string attribute)
        {
            object[] values;
            return extensions.TryGetValue(attribute, out values) ? values : new object[0];
        }

        protected void ExtensionSet(string attribute, object value)
        {
            extensions[attribute] = value == null ? new object[0] : value as object[] ?? new[] { value };
        }

        protected static Principal FindByIdentityWithType(PrincipalContext context, Type principalType, string identityValue)
        {
            return Find(context, principalType, null, identityValue);
        }

        protected static Principal FindByIdentityWithType(PrincipalContext context, Type principalType, IdentityType identityType, string identityValue)
        {
            return Find(context, principalType, identityType, identityValue);
        }

        internal static Principal Find(PrincipalContext context, Type principalType, IdentityType? identityType, string identityValue)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }
            if (identityValue == null)
            {
                throw new ArgumentException("The identity value cannot be null.");
            }
            context.CheckDisposed();
            List<Principal> found = context.Principals.Where(p => principalType.IsInstanceOfType(p) && p.Matches(identityType, identityValue)).ToList();
            if (found.Count > 1)
            {
                throw new MultipleMatchesException("Multiple principals contain a matching identity.");
            }
            return found.FirstOrDefault();
        }

        private bool Matches(IdentityType? identityType, string value)
        {
            switch (identityType)
            {
                case IdentityType.SamAccountName: return Same(SamAccountName, value);
                case IdentityType.Name: return Same(Name, value);
                case IdentityType.UserPrincipalName: return Same(UserPrincipalName, value);
                case IdentityType.Sid: return Sid != null && Same(Sid.Value, value);
                case IdentityType.DistinguishedName: return Same(DistinguishedName, value);
                case IdentityType.Guid: return false;
                default: return Same(SamAccountName, value) || Same(Name, value) || Same(UserPrincipalName, value) || Same(DistinguishedName, value) || (Sid != null && Same(Sid.Value, value));
            }
        }

        // A store principal matches a query filter when every property set on the filter has the same value.
        internal virtual bool MatchesFilter(Principal filter)
        {
            return GetType() == filter.GetType() || filter.GetType().IsInstanceOfType(this)
                ? (filter.Name == null || Same(Name, filter.Name))
                    && (filter.SamAccountName == null || Same(SamAccountName, filter.SamAccountName))
                    && (filter.DisplayName == null || Same(DisplayName, filter.DisplayName))
                    && (filter.Description == null || Same(Description, filter.Description))
                    && (filter.UserPrincipalName == null || Same(UserPrincipalName, filter.UserPrincipalName))
                    && filter.extensions.All(e => extensions.ContainsKey(e.Key) && extensions[e.Key].SequenceEqual(e.Value))
                : false;
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        public void Dispose()
        {
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>How a time search compares the stored time with the given one.</summary>
    public enum MatchType
    {
        Equals = 0,
        NotEquals = 1,
        GreaterThan = 2,
        GreaterThanOrEquals = 3,
        LessThan = 4,
        LessThanOrEquals = 5
    }

    public class MultipleMatchesException : PrincipalException
    {
        public MultipleMatchesException(string message) : base(message)
        {
        }
    }

    public abstract class AuthenticablePrincipal : Principal
    {
        protected internal AuthenticablePrincipal(PrincipalContext context) : base(context)
        {
        }

        public bool? Enabled { get; set; }

        // When the password was last set; null when it has never been set.
        public DateTime? LastPasswordSet { get; internal set; }

        // When the account last logged on; null when it never has.
        public DateTime? LastLogon { get; internal set; }

        internal override bool MatchesFilter(Principal filter)
        {
            return base.MatchesFilter(filter) && (((AuthenticablePrincipal)filter).Enabled == null || Enabled == ((AuthenticablePrincipal)filter).Enabled);
        }
    }

    public class UserPrincipal : AuthenticablePrincipal
    {
        public UserPrincipal(PrincipalContext context) : base(context)
        {
        }

        public UserPrincipal(PrincipalContext context, string samAccountName, string password, bool enabled) : base(context)
        {
            SamAccountName = samAccountName;
            Enabled = enabled;
        }

        public static UserPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            return (UserPrincipal)Find(context, typeof(UserPrincipal), null, identityValue);
        }

        // The users of the context's store whose last logon compares with time as type says; a user that never
        // logged on has no logon time and matches none.
        public static PrincipalSearchResult<UserPrincipal> FindByLogonTime(PrincipalContext context, DateTime time, MatchType type)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }
            context.CheckDisposed();
            return new PrincipalSearchResult<UserPrincipal>(context.Principals.OfType<UserPrincipal>().Where(u => u.LastLogon.HasValue && Compare(u.LastLogon.Value, time, type)).ToList());
        }

        private static bool Compare(DateTime value, DateTime time, MatchType type)
        {
            int order = value.ToUniversalTime().CompareTo(time.ToUniversalTime());
            switch (type)
            {
                case MatchType.Equals: return order == 0;
                case MatchType.NotEquals: return order != 0;
                case MatchType.GreaterThan: return order > 0;
                case MatchType.GreaterThanOrEquals: return order >= 0;
                case MatchType.LessThan: return order < 0;
                case MatchType.LessThanOrEquals: return order <= 0;
                default: throw new InvalidEnumArgumentException(nameof(type), (int)type, typeof(MatchType));
            }
        }

        // The security groups the user belongs to, directly or through nested groups.
        public PrincipalSearchResult<Principal> GetAuthorizationGroups()
        {
            List<Principal> groups = new List<Principal>();
            Queue<Principal> pending = new Queue<Principal>(new[] { (Principal)this });
            while (pending.Count > 0)
            {
                foreach (Principal group in pending.Dequeue().Groups().Where(g => !groups.Contains(g)))
                {
                    groups.Add(group);
                    pending.Enqueue(group);
                }
            }
            return new PrincipalSearchResult<Principal>(groups);
        }
    }

    public class ComputerPrincipal : AuthenticablePrincipal
    {
        public ComputerPrincipal(PrincipalContext context) : base(context)
        {
        }

        public static ComputerPrincipal FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            return (ComputerPrincipal)Find(context, typeof(ComputerPrincipal), identityType, identityValue);
        }
    }

    public class GroupPrincipal : Principal
    {
        internal readonly List<Principal> Members = new List<Principal>();

        public GroupPrincipal(PrincipalContext context) : base(context)
        {
        }

        public static GroupPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            return (GroupPrincipal)Find(context, typeof(GroupPrincipal), null, identityValue);
        }

        // The group's members; with recursive set, the members of its member groups in place of those groups.
        public PrincipalSearchResult<Principal> GetMembers(bool recursive)
        {
            if (!IsPersisted)
            {
                throw new InvalidOperationException("The principal has not been persisted.");
            }
            List<Principal> result = new List<Principal>();
            Collect(this, recursive, result, new HashSet<GroupPrincipal>());
            return new PrincipalSearchResult<Principal>(result);
        }

        private static void Collect(GroupPrincipal group, bool recursive, List<Principal> result, HashSet<GroupPrincipal> seen)
        {
            if (!seen.Add(group))
            {
                return;
            }
            foreach (Principal member in group.Members)
            {
                GroupPrincipal inner = member as GroupPrincipal;
                if (recursive && inner != null)
                {
                    Collect(inner, true, result, seen);
                }
                else if (!result.Contains(member))
                {
                    result.Add(member);
                }
            }
        }
    }

    /// <summary>Finds the principals of a query filter's context that match the filter.</summary>
    public class PrincipalSearcher : IDisposable
    {
        public PrincipalSearcher(Principal queryFilter)
        {
            if (queryFilter == null)
            {
                throw new ArgumentException("The query filter cannot be null.");
            }
            if (queryFilter.IsPersisted)
            {
                throw new InvalidOperationException("A persisted principal cannot be used as a query filter.");
            }
            QueryFilter = queryFilter;
        }

        public Principal QueryFilter { get; }

        public PrincipalSearchResult<Principal> FindAll()
        {
            QueryFilter.Context.CheckDisposed();
            return new PrincipalSearchResult<Principal>(QueryFilter.Context.Principals.Where(p => p.MatchesFilter(QueryFilter)).ToList());
        }

        public void Dispose()
        {
        }
    }

    public class PrincipalSearchResult<T> : IEnumerable<T>, IDisposable
    {
        private readonly List<T> items;

        internal PrincipalSearchResult(IEnumerable<T> items)
        {
            this.items = items.ToList();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
        }
    }
}
