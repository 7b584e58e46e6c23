// Stands in for System.DirectoryServices.AccountManagement (PrincipalContext), which Mono lacks. No directory can be
// reached from here: a domain context fails as a domain controller that cannot be contacted does, and so does a
// machine context that names another computer; the machine store of this computer holds no principals.
namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine = 0,
        Domain = 1
    }

    public enum IdentityType
    {
        SamAccountName = 0
    }

    /// <summary>The store that principals are searched in and read from.</summary>
    public class PrincipalContext : IDisposable
    {
        private bool disposed;

        public PrincipalContext(ContextType contextType) : this(contextType, null)
        {
        }

        public PrincipalContext(ContextType contextType, string name)
        {
            if (contextType < ContextType.Machine || contextType > ContextType.Domain)
            {
                throw new ArgumentOutOfRangeException(nameof(contextType));
            }
            if (contextType != ContextType.Machine || !IsThisComputer(name))
            {
                // There is no domain controller, directory server or other computer to bind to.
                throw new PrincipalServerDownException("The server could not be contacted.");
            }
            ConnectedServer = Environment.MachineName;
        }

        public string ConnectedServer { get; }

        public void Dispose()
        {
            disposed = true;
        }

        internal void CheckDisposed()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().ToString());
            }
        }

        private static bool IsThisComputer(string name)
        {
            return string.IsNullOrEmpty(name) || name == "." || string.Equals(name, "localhost", StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
        }
    }

    public class PrincipalException : SystemException
    {
        public PrincipalException(string message) : base(message)
        {
        }
    }

    public class PrincipalServerDownException : PrincipalException
    {
        public PrincipalServerDownException(string message) : base(message)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class DirectoryPropertyAttribute : Attribute
    {
        public DirectoryPropertyAttribute(string schemaAttributeName)
        {
            SchemaAttributeName = schemaAttributeName;
        }

        public string SchemaAttributeName { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class DirectoryRdnPrefixAttribute : Attribute
    {
        public DirectoryRdnPrefixAttribute(string rdnPrefix)
        {
            RdnPrefix = rdnPrefix;
        }

        public string RdnPrefix { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class DirectoryObjectClassAttribute : Attribute
    {
        public DirectoryObjectClassAttribute(string objectClass)
        {
            ObjectClass = objectClass;
        }

        public string ObjectClass { get; }
    }
}
