namespace TelvoNix.Core.Interfaces
{
    /// <summary>
    /// Interface to use to check for Battery Torch Availability on device
    /// </summary>
    public interface ITorchAvailable
    {
        /// <summary>
        /// True when the device offers a torch that can be used.
        /// </summary>
        bool IsTorchAvailable();
    }
}
