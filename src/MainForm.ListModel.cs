namespace App
{
    public sealed partial class MainForm
    {
        public sealed partial class ListModel
        {
            // Starts from empty lists.
            private void SetList()
            {
                displayedName.Clear();
                displayedVal.Clear();
                computerList.Clear();
            }

            // Makes room for the given number of computers, each a display name and a value.
            private void LoadList(int item)
            {
                localValue = new string[item, 2];
            }

            // Puts each computer's display name and value into the lists.
            private void ProcessList()
            {
                for (int i = 0; i < localValue.GetLength(0); i++)
                {
                    displayedName.Add(localValue[i, 0]);
                    displayedVal.Add(new System.Windows.Forms.ListViewItem(localValue[i, 1]));
                    computerList[i] = localValue[i, 1];
                }
            }
        }
    }
}
