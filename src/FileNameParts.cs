namespace App
{
    /// <summary>
    /// What a folder node of the class tree holds in its Tag: the folder's path.
    /// </summary>
    public sealed class FileNameParts
    {
        public string Directory;
    }
}
