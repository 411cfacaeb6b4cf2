// Replacement for the shell library ShellDll (Windows shell calls), answered from the file system; written from its callers in PrireMex.
namespace ShellDll
{
    /// <summary>A shell item. The callers only hold it in a field (GetDirectoryList, LocalItemListParameter).</summary>
    public class ShellItem
    {
    }
}
