/*
 * Lists the default scan modes, numbered from one: Barcode 1, ClientID 2, ClientTelephoneNumber 3.
 */
namespace TelvoNix.Core.Helpers.Enums
{
    public enum DefaultScanMode
    {
        Barcode = 1, ClientID, ClientTelephoneNumber
    }
}
