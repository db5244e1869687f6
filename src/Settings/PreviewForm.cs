using System.Windows.Forms;

namespace App.Settings;

/// <summary>
/// The editor's helper window for the OCR language pack; the editor fills it (ShowOcrLanguageHelper).
/// </summary>
internal sealed class PreviewForm : Form
{
}
