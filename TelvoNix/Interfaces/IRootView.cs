namespace TelvoNix.Interfaces
{
    /// <summary>
    /// Marks a page that starts a new navigation stack instead of being pushed onto the current
    /// one.
    /// </summary>
    public interface IRootView
    {
    }
}
