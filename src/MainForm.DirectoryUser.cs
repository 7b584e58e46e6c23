using System.DirectoryServices.AccountManagement;

namespace App
{
    public sealed partial class MainForm
    {
        public sealed partial class DirectoryUser
        {
            /// <summary>A user of the context, as the principal search builds its filter.</summary>
            public DirectoryUser(PrincipalContext context) : base(context)
            {
            }
        }
    }
}
