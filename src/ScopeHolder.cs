/*
 * Keeps one WMI management scope in a static field for reuse.
 */
namespace App {
    internal sealed class ScopeHolder {
        internal static System.Management.ManagementScope WmiScope;
    }
}
