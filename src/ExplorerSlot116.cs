using System.Security.Principal;
namespace App { internal sealed class ExplorerSlot116 { internal static SecurityIdentifier Call(byte[] binaryForm, int offset) { return new SecurityIdentifier(binaryForm, offset); } } }
