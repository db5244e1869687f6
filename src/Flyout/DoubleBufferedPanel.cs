/*
 * A panel that paints double-buffered and can take focus.
 */
namespace App.Flyout;

public sealed class DoubleBufferedPanel : System.Windows.Forms.Panel
{
    public DoubleBufferedPanel()
    {
        DoubleBuffered = true;
        SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);
    }
}
