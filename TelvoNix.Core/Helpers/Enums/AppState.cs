namespace TelvoNix.Core.Helpers.Enums
{
    /// <summary>
    /// Declare Application State
    /// </summary>
    public enum AppState
    {
        /// <summary>
        /// Undefinded is 0, the default, so an unset AppState reads as it.
        /// </summary>
        Undefinded, Foreground, Background
    }
}
