/*
 * Builds a window that adds extended style bits 32 and 134217760 when created and that appears
 * without being activated.
 */
using System.Windows.Forms;

namespace App.Flyout;

public sealed class NonActivatingForm : Form
{
    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams createParams = base.CreateParams;
            createParams.ExStyle |= 32 | 134217760;
            return createParams;
        }
    }

    protected override bool ShowWithoutActivation => true;
}
