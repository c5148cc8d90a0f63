namespace MetadataStore.Tests
{
    /// <summary>
    /// Kind of a file, stored as its number.
    /// </summary>
    public enum FileKind
    {
        Text = 1,
        Image = 2
    }
}
