/*
 * Defines three ordered options, First, Second and Third, as an enumeration.
 */
using System.Windows.Forms;

namespace App
{
	public enum SelectionMode
	{
		/// <summary>
		/// Implicitly zero, so it is the default for unassigned fields.
		/// </summary>
		First,
		Second,
		Third
	}
}
