/*
 * Builds a window that adds extended style bits 134217760 and 128 when created and that appears
 * without being activated.
 */
using System.Windows.Forms;

namespace App.Flyout;

public sealed class ClickThroughForm : Form
{
    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams createParams = base.CreateParams;
            createParams.ExStyle |= 134217760 | 128;
            return createParams;
        }
    }

    protected override bool ShowWithoutActivation => true;
}
