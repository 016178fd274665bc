namespace TelvoNix.Interfaces
{
    /// <summary>
    /// Marks a page that the app opens on start.
    /// </summary>
    public interface IMainView
    {
    }
}
