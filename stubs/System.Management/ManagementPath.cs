// Stands in for the WMI System.Management assembly: a WMI service with an empty repository.
namespace System.Management
{
    /// <summary>
    /// A WMI object path: [\\server\namespace:]Class[.Key=Value,...] or [\\server\]namespace.
    /// </summary>
    public class ManagementPath
    {
        private readonly string relativePath;

        public ManagementPath() : this(null)
        {
        }

        public ManagementPath(string path)
        {
            Path = path ?? "";
            int colon = IndexOutsideQuotes(Path, ':');
            if (colon >= 0)
            {
                relativePath = Path.Substring(colon + 1);
            }
            else
            {
                // Without a colon the text is either a namespace (it has a backslash before any
                // key part) or a path relative to a namespace.
                int keys = KeyStart(Path);
                relativePath = Path.Substring(0, keys < 0 ? Path.Length : keys).IndexOf('\\') >= 0 ? "" : Path;
            }
            int keyStart = KeyStart(relativePath);
            ClassName = keyStart < 0 ? relativePath : relativePath.Substring(0, keyStart);
        }

        public string Path { get; }

        public string RelativePath => relativePath;

        public string ClassName { get; }

        public bool IsClass => ClassName.Length > 0 && KeyStart(relativePath) < 0;

        public bool IsInstance => ClassName.Length > 0 && KeyStart(relativePath) >= 0;

        public override string ToString()
        {
            return Path;
        }

        // Where the key part (".Key=Value" or "=@") of a relative path begins, or -1.
        private static int KeyStart(string relative)
        {
            int dot = IndexOutsideQuotes(relative, '.');
            int equals = IndexOutsideQuotes(relative, '=');
            if (dot < 0) return equals;
            if (equals < 0) return dot;
            return Math.Min(dot, equals);
        }

        private static int IndexOutsideQuotes(string text, char wanted)
        {
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '"') quoted = !quoted;
                else if (c == '\\' && quoted) i++;
                else if (c == wanted && !quoted) return i;
            }
            return -1;
        }
    }
}
