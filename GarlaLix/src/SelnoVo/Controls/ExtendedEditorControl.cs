/*
 * Xamarin.Forms Editor subclass with an empty constructor, adding no behavior of its own.
 */
using Xamarin.Forms;

namespace SelnoVo.Controls
{
    public class ExtendedEditorControl : Editor
    {
        public ExtendedEditorControl()
        {
           
        }
    }
}
