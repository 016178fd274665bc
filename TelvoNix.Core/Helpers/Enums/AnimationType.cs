namespace TelvoNix.Core.Helpers.Enums
{
    /// <summary>
    /// Animation Types
    /// </summary>
    public enum AnimationType
    {
        /// <summary>
        /// Values are implicitly 0 to 5 in declaration order, so inserting one renumbers later
        /// members.
        /// </summary>
        Fade, FlipHorizontal, FlipVertical, Rotate, Scale, Shake
    }
}
