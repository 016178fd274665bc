// Stand-in for XF.Material.Forms' Material: the real one loads its styles into the app; the
// stand-in's dialogs and views need none.
using Xamarin.Forms;

namespace XF.Material.Forms
{
    public static class Material
    {
        public static void Init(Application app)
        {
        }
    }
}
