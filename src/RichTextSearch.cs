namespace App
{
    using System.Management;
    using System.Windows.Forms;

    public static class RichTextSearch
    {
        /// <summary>
        /// Safely searches for string in rich text box only (!!!) if the <paramref name="start"/> index and the
        /// <paramref name="end"/> index are greater or equal to zero. Therefore keep in mind that the method should only be
        /// used in a context that suits these conditions. If the preconditions are not met the method returns -33 as a fallback
        /// value.
        /// </summary>
        /// <param name="s">The string to search.</param>
        /// <param name="start">The start index.</param>
        /// <param name="end">The end index.</param>
        /// <param name="box">The box.</param>
        /// <returns>The index or -33 if the preconditions are not met.</returns>
        public static int FindText(string s, int start, int end, RichTextBox box)
        {
            var ret = -33; // to signal an un-updated state

            // Search runs from start to the end of the text; the end argument only has to be
            // non-negative and is then reused for the result.
            var length = box.Text.Length;

            if (start >= 0)
            {
                if (end >= 0)
                {
                    // Text length is never -1, so only start before the end of the text lets the
                    // search run; an empty box always returns -33.
                    if (length > start || length == -1)
                    {
                        end = box.Find(s, start, length, RichTextBoxFinds.None);

                        // A miss (-1) leaves the -33 fallback, so callers cannot tell a miss from
                        // a failed precondition.
                        if (end != -1)
                        {
                            ret = end;
                        }
                    }
                }
            }

            return ret;
        }
    }
}
