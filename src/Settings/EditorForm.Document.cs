using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using App.Access;
using App.Flyout;
using Resources;

namespace App.Settings;

/// <summary>
/// The editor's members that neither half declared: saving, the clipboard, images, the
/// footer, the text and OCR helper dialogs and the receipt redaction trigger.
/// </summary>
internal sealed partial class EditorForm : Form
{
    private RoundedButton scrollUpButton;

    /// <summary>Set by a load that schedules the automatic redaction, cleared when it ran.</summary>
    private bool autoRedactPending;

    /// <summary>A page whose redaction was asked for while another run was busy.</summary>
    private PageCache pendingDocument;

    private bool HasAnnotations() => document != null && document.GetItems().Count > 0;

    private void SaveIfNeeded()
    {
        if (HasUnsavedChanges())
        {
            SaveNow();
        }
    }

    /// <summary>
    /// Saves the rendered page over its file (or the file chosen by Save As) in the
    /// background, after any save still running. A page without a file path asks for one.
    /// </summary>
    private void SaveNow()
    {
        if (document == null)
        {
            return;
        }
        editor.CommitTextEdit();
        string path = lastPath ?? document.GetSourcePath();
        if (!Path.IsPathRooted(path ?? string.Empty))
        {
            SaveAs();
            return;
        }
        // The flags are cleared before the save starts, so a change made while it runs marks
        // the page unsaved again and the late "saved" message is skipped.
        isDirty = false;
        hasSaveError = false;
        lastPath = path;
        ImageSaver saver = new ImageSaver { FilePath = path, Image = document.Render(), SyncContext = SynchronizationContext.Current, Owner = this, Scheme = document };
        pendingSave = pendingSave.ContinueWith(saver.SaveImageAsync);
        ScreenCapture.TrackTask(pendingSave);
    }

    private void SaveAs()
    {
        if (document == null)
        {
            return;
        }
        string current = lastPath ?? document.GetSourcePath();
        using SaveFileDialog dialog = new SaveFileDialog { DefaultExt = LazyStringTable.GetString206(), AddExtension = true, OverwritePrompt = true };
        if (Path.IsPathRooted(current ?? string.Empty))
        {
            dialog.InitialDirectory = Path.GetDirectoryName(current);
            dialog.FileName = Path.GetFileName(current);
        }
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
            lastPath = dialog.FileName;
            SaveNow();
        }
    }

    /// <summary>
    /// The page stays marked unsaved, so the next hide or save tries again.
    /// </summary>
    private void OnSaveFailed(PageCache page, Exception error)
    {
        lastFailedDocument = page;
        if (IsDisposed || page != document)
        {
            return;
        }
        hasSaveError = true;
        isDirty = true;
        statusLabel.Text = LazyStringTable.Sk() + error.Message;
    }

    /// <summary>Copies the whole rendered page to the clipboard.</summary>
    private void CommitEdits()
    {
        if (document == null)
        {
            return;
        }
        editor.CommitTextEdit();
        using Bitmap image = document.Render();
        ScreenCapture.CopyToClipboard(image, false);
    }

    /// <summary>
    /// Copies the marked area of the rendered page to the clipboard; cutting also erases it.
    /// </summary>
    private void CutImage(bool cut)
    {
        Rectangle area = editor.MarkedArea();
        if (document == null || area.IsEmpty)
        {
            return;
        }
        using (Bitmap image = document.Render())
        {
            Rectangle part = Rectangle.Intersect(new Rectangle(area.X - document.GetViewport().X, area.Y - document.GetViewport().Y, area.Width, area.Height), new Rectangle(Point.Empty, image.Size));
            if (part.Width < 1 || part.Height < 1)
            {
                return;
            }
            using Bitmap copy = image.Clone(part, image.PixelFormat);
            ScreenCapture.CopyToClipboard(copy, false);
        }
        if (cut)
        {
            editor.EraseMarkedArea();
        }
        editor.ClearMarkedArea();
    }

    /// <summary>
    /// With a marked area: crop the page to it, or copy it. Without one, copying copies the
    /// whole page.
    /// </summary>
    private void CopyImage(bool crop)
    {
        Rectangle area = editor.MarkedArea();
        if (document == null)
        {
            return;
        }
        if (!crop)
        {
            if (area.IsEmpty)
            {
                CommitEdits();
            }
            else
            {
                CutImage(false);
            }
        }
        else if (!area.IsEmpty)
        {
            document.Checkpoint();
            document.SetViewport(area);
            document.CommitChange();
            editor.ClearMarkedArea();
            editor.SetZoom(0f, null);
        }
    }

    /// <summary>Places the clipboard's image on the page as a layer.</summary>
    private void PasteImage()
    {
        Image image = null;
        try
        {
            image = Clipboard.GetImage();
        }
        catch (Exception ex)
        {
            Logger.LogError(LazyStringTable.GetString594() + ex.Message);
        }
        if (image != null && document != null)
        {
            editor.AddImage(new Bitmap(image));
            image.Dispose();
            SelectTool(LazyStringTable.GetString1652());
        }
    }

    /// <summary>Places an image file on the page as a layer.</summary>
    private void OpenImage()
    {
        using OpenFileDialog dialog = new OpenFileDialog { CheckFileExists = true };
        if (dialog.ShowDialog(this) != DialogResult.OK)
        {
            return;
        }
        try
        {
            using (Image image = Image.FromFile(dialog.FileName))
            {
                editor.AddImage(new Bitmap(image));
            }
            SelectTool(LazyStringTable.GetString1652());
        }
        catch (Exception ex)
        {
            Logger.LogError(LazyStringTable.Sk() + ex.Message);
            statusLabel.Text = ex.Message;
        }
    }

    /// <summary>
    /// The footer shows the file (a link that opens it), the page size and the zoom.
    /// </summary>
    private void RefreshView()
    {
        string path = document?.GetSourcePath();
        helpLink.Text = Path.IsPathRooted(path ?? string.Empty) ? Path.GetFileName(path) : LazyStringTable.GetString0();
        Size size = document?.GetViewport().Size ?? Size.Empty;
        descriptionLabel.Text = document == null ? LazyStringTable.GetString0() : NumberFormatting.ToLocalizedDigits(size.Width) + LazyStringTable.GetString113() + NumberFormatting.ToLocalizedDigits(size.Height);
        OnEditorResize(this, EventArgs.Empty);
        RefreshActionButton();
    }

    /// <summary>
    /// The zoom chips: out, the percentage, in, fit and 100%.
    /// </summary>
    private void InitializeFooter()
    {
        zoomChips = new TagBar { Anchor = AnchorStyles.Top };
        foreach (string key in new[] { LazyStringTable.rp(), LazyStringTable.rr(), LazyStringTable.rs(), LazyStringTable.rU(), LazyStringTable.rw() })
        {
            zoomChips.AddItem(key, null, key, null, key == LazyStringTable.rU());
        }
        zoomChips.AddActivated(OnZoomChipActivated);
        footerPanel.Controls.Add(zoomChips);
        zoomChips.BringToFront();
        footerPanel.Resize += OnFooterResize;
        editor.Resize += OnEditorResize;
        LayoutFooter();
    }

    private void LayoutFooter()
    {
        if (zoomChips == null)
        {
            return;
        }
        zoomChips.Relayout();
        zoomChips.Location = new Point((footerPanel.Width - zoomChips.Width) / 2, (footerPanel.Height - zoomChips.Height) / 2);
    }

    /// <summary>
    /// Shows recognised text to read and copy. No text while the preferred OCR language is
    /// missing opens the language helper instead.
    /// </summary>
    private void ShowTextDialog(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            ShowOcrLanguageHelper();
            return;
        }
        TextCopyDialogHandler handler = new TextCopyDialogHandler();
        handler.Dialog = new Form
        {
            Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString2513(), LazyStringTable.GetString2514()),
            StartPosition = FormStartPosition.CenterParent,
            ClientSize = LogicalToDeviceUnits(new Size(520, 360)),
            ShowInTaskbar = false,
            RightToLeft = RightToLeft
        };
        handler.SourceText = new TextBox
        {
            Multiline = true,
            ScrollBars = ScrollBars.Vertical,
            Dock = DockStyle.Fill,
            Lines = text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None),
            Font = FontScaling.CreateTrackedFont(10.5f, FontStyle.Regular),
            RightToLeft = text.Any(ColorCache.Instance.IsArabicChar) ? RightToLeft.Yes : RightToLeft.No
        };
        Button copy = new Button { Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString199(), LazyStringTable.GetString200()), Dock = DockStyle.Bottom, Height = LogicalToDeviceUnits(36) };
        copy.Click += handler.CopyAndClose;
        handler.Dialog.Controls.Add(handler.SourceText);
        handler.Dialog.Controls.Add(copy);
        handler.Dialog.FormClosed += handler.DisposeDialog;
        handler.Dialog.Show(this);
    }

    /// <summary>
    /// The OCR language helper: copies the install command, or runs it and reports whether
    /// the preferred language is now available.
    /// </summary>
    private void ShowOcrLanguageHelper()
    {
        HelperState state = new HelperState();
        state.Window = new PreviewForm
        {
            Text = NumberFormatting.ResolveLocalizedText(LazyStringTable.GetString198()),
            StartPosition = FormStartPosition.CenterParent,
            FormBorderStyle = FormBorderStyle.FixedDialog,
            MaximizeBox = false,
            MinimizeBox = false,
            ShowInTaskbar = false,
            ClientSize = LogicalToDeviceUnits(new Size(460, 170)),
            RightToLeft = RightToLeft
        };
        ClipboardCopyHandler handler = new ClipboardCopyHandler { Dialog = state.Window };
        handler.StatusLabel = new Label
        {
            Dock = DockStyle.Fill,
            TextAlign = ContentAlignment.MiddleCenter,
            Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString2508(), LazyStringTable.GetString2509())
        };
        FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = LogicalToDeviceUnits(44), FlowDirection = RightToLeft == RightToLeft.Yes ? FlowDirection.RightToLeft : FlowDirection.LeftToRight };
        handler.CopyButton = new Button { Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString199(), LazyStringTable.GetString200()), AutoSize = true };
        handler.InstallButton = new Button { Text = LocalizationHelper.SelectByDirection(LazyStringTable.YO(), LazyStringTable.Yo()), AutoSize = true, Enabled = !OcrService.HasPreferredLanguage() };
        handler.CopyButton.Click += handler.CopyInstallCommand;
        handler.InstallButton.Click += handler.InstallLanguageAsync;
        buttons.Controls.Add(handler.CopyButton);
        buttons.Controls.Add(handler.InstallButton);
        state.Window.Controls.Add(handler.StatusLabel);
        state.Window.Controls.Add(buttons);
        state.Window.FormClosed += state.DisposeWindow;
        state.Window.Show(this);
    }

    /// <summary>
    /// Brings the action button up to date; while a redaction runs it stays disabled.
    /// </summary>
    private void RunDeferredRefresh()
    {
        RefreshActionButton();
        if (secondaryAction != null && isRedacting)
        {
            secondaryAction.Enabled = false;
        }
    }

    /// <summary>
    /// Runs the receipt redaction on the page now. A request made while a run is busy is kept
    /// in pendingDocument, and that run repeats once for it when it ends.
    /// </summary>
    public void ClearHandlers()
    {
        if (document == null)
        {
            return;
        }
        if (isRedacting)
        {
            pendingDocument = document;
            return;
        }
        isRedacting = true;
        RunDeferredRefresh();
        RedactReceiptFieldsAsync(false);
    }
}
