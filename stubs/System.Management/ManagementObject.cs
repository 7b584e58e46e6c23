// Stands in for the WMI System.Management assembly: a WMI service with an empty repository.
using System.Collections.Specialized;
using System.ComponentModel;

namespace System.Management
{
    public enum TextFormat
    {
        Mof = 0,
        CimDtd20 = 1,
        WmiDtd20 = 2,
    }

    public class ManagementNamedValueCollection
    {
    }

    public class ObjectGetOptions
    {
        public ObjectGetOptions()
        {
        }

        public ObjectGetOptions(ManagementNamedValueCollection context, TimeSpan timeout, bool useAmendedQualifiers)
        {
            UseAmendedQualifiers = useAmendedQualifiers;
        }

        public bool UseAmendedQualifiers { get; set; }
    }

    public class InvokeMethodOptions
    {
    }

    /// <summary>
    /// A WMI class or instance. The repository holds none, so every read of an object's data
    /// fails with NotFound, as WMI does for an object that does not exist.
    /// </summary>
    public class ManagementBaseObject : Component
    {
        internal ManagementBaseObject()
        {
        }

        public object this[string propertyName]
        {
            get { throw Missing(); }
            set { throw Missing(); }
        }

        public PropertyDataCollection Properties => throw Missing();

        public QualifierDataCollection Qualifiers => throw Missing();

        public ManagementPath ClassPath => throw Missing();

        public object GetPropertyValue(string propertyName)
        {
            throw Missing();
        }

        public string GetText(TextFormat format)
        {
            throw Missing();
        }

        internal virtual ManagementException Missing()
        {
            return new ManagementException(ManagementStatus.NotFound);
        }
    }

    /// <summary>A WMI instance named by a path.</summary>
    public class ManagementObject : ManagementBaseObject
    {
        private readonly ManagementScope scope;

        public ManagementObject(ManagementScope scope, ManagementPath path, ObjectGetOptions options)
        {
            this.scope = scope ?? new ManagementScope();
            Path = path ?? new ManagementPath();
            Options = options ?? new ObjectGetOptions();
        }

        public ManagementPath Path { get; }

        public ManagementScope Scope
        {
            get { return scope; }
        }

        public ObjectGetOptions Options { get; }

        public void Get()
        {
            throw Missing();
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            throw Missing();
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            throw Missing();
        }

        // Reading the object connects to its namespace first, then finds nothing there.
        internal override ManagementException Missing()
        {
            Connect();
            return base.Missing();
        }

        internal void Connect()
        {
            scope.Connect();
        }
    }

    /// <summary>A WMI class named by a path.</summary>
    public class ManagementClass : ManagementObject
    {
        public ManagementClass(string path) : this(null, new ManagementPath(path), null)
        {
        }

        public ManagementClass(ManagementPath path) : this(null, path, null)
        {
        }

        public ManagementClass(ManagementPath path, ObjectGetOptions options) : this(null, path, options)
        {
        }

        public ManagementClass(string scope, string path, ObjectGetOptions options) : this(new ManagementScope(scope), new ManagementPath(path), options)
        {
        }

        public ManagementClass(ManagementScope scope, ManagementPath path, ObjectGetOptions options) : base(scope, path, options)
        {
        }

        public StringCollection Derivation => throw Missing();

        public MethodDataCollection Methods => throw Missing();

        /// <summary>The class has no instances: the observer is told the enumeration completed.</summary>
        public void GetInstances(ManagementOperationObserver watcher)
        {
            if (watcher == null) throw new ArgumentNullException(nameof(watcher));
            Connect();
            watcher.Complete(ManagementStatus.NoError);
        }
    }
}
