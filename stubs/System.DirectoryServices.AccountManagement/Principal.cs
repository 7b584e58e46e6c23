// Stands in for System.DirectoryServices.AccountManagement (principals and searches), which Mono lacks. The only store
// that opens here is this computer's machine store, which holds no principals: identity look-ups find none, searches
// return none, and a principal that the program builds (a new object or a query filter) is not persisted, so it has
// no underlying store object, groups or members.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;

namespace System.DirectoryServices.AccountManagement
{
    public abstract class Principal : IDisposable
    {
        private readonly Dictionary<string, object[]> extensions = new Dictionary<string, object[]>(StringComparer.OrdinalIgnoreCase);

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
            Context = context;
        }

        internal PrincipalContext Context { get; }

        public string Name { get; set; }

        public string SamAccountName { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public SecurityIdentifier Sid { get; internal set; }

        public string DistinguishedName { get; internal set; }

        public object GetUnderlyingObject()
        {
            throw NotPersisted();
        }

        public PrincipalSearchResult<Principal> GetGroups()
        {
            throw NotPersisted();
        }

        // Every principal the program holds here was built by it: the store has none to read.
        internal static InvalidOperationException NotPersisted()
        {
            return new InvalidOperationException("The principal has not been persisted: it has no underlying store object.");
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
            return Find(context, identityValue);
        }

        protected static Principal FindByIdentityWithType(PrincipalContext context, Type principalType, IdentityType identityType, string identityValue)
        {
            return Find(context, identityValue);
        }

        // The store principal with this identity: the machine store holds none, so there is none.
        internal static Principal Find(PrincipalContext context, string identityValue)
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
            return null;
        }

        public void Dispose()
        {
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public enum MatchType
    {
        Equals = 0,
        NotEquals = 1,
        GreaterThan = 2,
        GreaterThanOrEquals = 3,
        LessThan = 4,
        LessThanOrEquals = 5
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
            return (UserPrincipal)Find(context, identityValue);
        }

        // The users of the context's store whose last logon compares with time as type says: the store has none.
        public static PrincipalSearchResult<UserPrincipal> FindByLogonTime(PrincipalContext context, DateTime time, MatchType type)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }
            context.CheckDisposed();
            return new PrincipalSearchResult<UserPrincipal>(new UserPrincipal[0]);
        }

        public PrincipalSearchResult<Principal> GetAuthorizationGroups()
        {
            throw NotPersisted();
        }
    }

    public class ComputerPrincipal : AuthenticablePrincipal
    {
        public ComputerPrincipal(PrincipalContext context) : base(context)
        {
        }

        public static ComputerPrincipal FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            return (ComputerPrincipal)Find(context, identityValue);
        }
    }

    public class GroupPrincipal : Principal
    {
        public GroupPrincipal(PrincipalContext context) : base(context)
        {
        }

        public static GroupPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            return (GroupPrincipal)Find(context, identityValue);
        }

        public PrincipalSearchResult<Principal> GetMembers(bool recursive)
        {
            throw NotPersisted();
        }
    }

    /// <summary>Finds the principals of a query filter's context that match the filter: the store has none.</summary>
    public class PrincipalSearcher : IDisposable
    {
        private readonly Principal queryFilter;

        public PrincipalSearcher(Principal queryFilter)
        {
            if (queryFilter == null)
            {
                throw new ArgumentException("The query filter cannot be null.");
            }
            this.queryFilter = queryFilter;
        }

        public PrincipalSearchResult<Principal> FindAll()
        {
            queryFilter.Context.CheckDisposed();
            return new PrincipalSearchResult<Principal>(new Principal[0]);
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
