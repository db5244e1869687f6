/*
 * Builds a window that adds one extended style bit, appears without being activated, and answers
 * one window message itself.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace App.Flyout;

public sealed class NoActivateForm : Form
{
    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams createParams = base.CreateParams;
            createParams.ExStyle |= 134217728;
            return createParams;
        }
    }

    protected override bool ShowWithoutActivation => true;

    protected override void WndProc(ref Message message)
    {
        // Window message 33 is answered with result 3 and does not reach the base handler. Every
        // other message gets default processing.
        if (message.Msg == 33)
        {
            message.Result = (nint)3;
            return;
        }

        base.WndProc(ref message);
    }
}
