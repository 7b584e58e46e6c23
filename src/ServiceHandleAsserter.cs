namespace App { internal sealed class ServiceHandleAsserter { internal static ConnectionSettings AsServiceHandle(object value) { return value as ConnectionSettings; } } }
