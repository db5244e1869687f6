/*
 * Runs OCR-driven actions for the editor form: covering recognized receipt fields with locked
 * regions, installing an OCR language through an external process, and copying recognized text
 * from a selected area. Both async void handlers capture the current document before awaiting and
 * check IsDisposed afterwards, so late results are dropped. Redaction also checks that the
 * document is still current. Redaction shares the form's autoRedactPending, isRedacting and
 * pendingDocument fields. Its finally block clears isRedacting, runs the deferred refresh, and
 * re-runs redaction silently when pendingDocument is the current document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Flyout;
using Resources;
using Shadows;

namespace App.Settings {
    sealed partial class EditorForm : Form {
        /// <summary>
        /// Captures the document and the automatic flag before the await, because either field can
        /// change while OCR runs.
        /// </summary>
        private async void RedactReceiptFieldsAsync(bool silent) {
            PageCache target = document;
            bool automatic = autoRedactPending;
            try {
                try {
                    List<ScreenLayout> layouts = await OcrService.RecognizeAsync(target.GetSource(), 3f);
                    // A result for a page that is no longer current, or for a closed form, is
                    // discarded without edits, but the finally block still runs.
                    if (IsDisposed || document != target) {
                        return;
                    }
                    List<(ReceiptParser.FieldKind, RectangleF)> fields = ReceiptParser.FindFields(layouts);
                    // With no fields found, an automatic run still clears the pending flag and
                    // commits edits. A manual run only sets the status text, which is blank when
                    // silent.
                    if (fields.Count == 0) {
                        if (automatic) {
                            autoRedactPending = false;
                            CommitEdits();
                        } else {
                            statusLabel.Text = (silent ? LazyStringTable.GetString0() : LocalizationHelper.SelectByDirection(LazyStringTable.GetString2478(), LazyStringTable.GetString2479()));
                        }
                        return;
                    }
                    // The inserted regions are bracketed by Checkpoint here and CommitChange after
                    // the loop on the same target page.
                    target.Checkpoint();
                    // The value is never below 12, whatever editor.GetToolSize returns.
                    int fontSize = Math.Max(12, editor.GetToolSize(LazyStringTable.GetString5()));
                    foreach ((ReceiptParser.FieldKind, RectangleF) field in fields) {
                        RectangleF item = field.Item2;
                        // Pads each field box so the cover reaches past the glyphs: horizontally
                        // by the larger of 4 and 30% of its height, vertically by the larger of 3
                        // and 25%. A field 20 high gets 6 on each side and 5 above and below.
                        RectangleF rectangleF = RectangleF.Inflate(item, Math.Max(4f, item.Height * 0.3f), Math.Max(3f, item.Height * 0.25f));
                        // Regions are added locked, and FontSize is taken from the tool size;
                        // TextRegionShape.Draw passes FontSize to BitmapPixelator.
                        target.GetItems().Add(new TextRegionShape
                        {
                            Start = rectangleF.Location,
                            End = new PointF(rectangleF.Right, rectangleF.Bottom),
                            FontSize = fontSize,
                            IsLocked = true
                        });
                    }
                    target.CommitChange();
                    // The flag is cleared only if the page is still current after the edits.
                    if (document == target) {
                        autoRedactPending = false;
                    }
                    CommitEdits();
                    RefreshPropertyPanel();
                    editor.RequestRedraw();
                    statusLabel.Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString2480() + fields.Count.ToString() + LazyStringTable.GetString2481(), LazyStringTable.GetString2482() + fields.Count.ToString() + LazyStringTable.GetString2483());
                } catch (Exception x) {
                    Logger.LogError(LazyStringTable.GetString2484() + x.Message);
                    // On failure, the pending flag is cleared only for an automatic run on a page
                    // that is still current. The status text differs between automatic and manual
                    // runs.
                    if (automatic && document == target) {
                        autoRedactPending = false;
                    }
                    if (!IsDisposed) {
                        statusLabel.Text = (automatic ? LocalizationHelper.SelectByDirection(LazyStringTable.GetString2487(), LazyStringTable.GetString2488()) : LocalizationHelper.SelectByDirection(LazyStringTable.GetString2485(), LazyStringTable.GetString2486()));
                    }
                }
            } finally {
                isRedacting = false;
                if (!IsDisposed) {
                    RunDeferredRefresh();
                }
                // The pending document is read and cleared before the re-run, so a queued page
                // triggers at most one follow-up, and only if it is still the current document.
                PageCache pending = pendingDocument;
                pendingDocument = null;
                if (!IsDisposed && pending != null && pending == document) {
                    RedactReceiptFieldsAsync(true);
                }
            }
        }
        /// <summary>
        /// Starts an external process through the shell with a built argument string, a verb and a
        /// hidden window, then waits for it to exit. It returns a localized status message in every
        /// path instead of throwing.
        /// </summary>
        private static async Task<string> InstallOcrLanguageAsync() {
            try {
                ProcessStartInfo startInfo = new ProcessStartInfo(LazyStringTable.GetString2489(), LazyStringTable.GetString2490() + LazyStringTable.GetString1900().Replace(LazyStringTable.GetString179(), LazyStringTable.GetString2491()) + LazyStringTable.GetString2492())
                {
                    UseShellExecute = true,
                    Verb = LazyStringTable.GetString2493(),
                    WindowStyle = ProcessWindowStyle.Hidden
                };
                using (Process process = Process.Start(startInfo)) {
                    // Process.Start can return null when no new process is started; that case gets
                    // its own message.
                    if (process == null) {
                        return LocalizationHelper.SelectByDirection(LazyStringTable.GetString2494(), LazyStringTable.GetString2495());
                    }
                    await process.WaitForExitAsync();
                    Logger.LogInfo(LazyStringTable.GetString2496() + process.ExitCode);
                    // Language presence is checked first, so a present language reports success
                    // even with a non-zero exit code. Otherwise exit code 0 and other codes get
                    // different messages.
                    if (OcrService.HasPreferredLanguage()) {
                        return LocalizationHelper.SelectByDirection(LazyStringTable.GetString2497(), LazyStringTable.GetString2498());
                    }
                    return ((process.ExitCode == 0) ? LocalizationHelper.SelectByDirection(LazyStringTable.GetString2501(), LazyStringTable.GetString2502()) : LocalizationHelper.SelectByDirection(LazyStringTable.GetString2499(), LazyStringTable.GetString2500()));
                }
            } catch (Win32Exception ex) when (ex.NativeErrorCode == 1223) {
                return LocalizationHelper.SelectByDirection(LazyStringTable.GetString2503(), LazyStringTable.GetString2504());
            } catch (Exception ex2) {
                Logger.LogError(LazyStringTable.GetString2505() + ex2.Message);
                return LocalizationHelper.SelectByDirection(LazyStringTable.GetString2506(), LazyStringTable.GetString2507());
            }
        }
        private async void CopyTextFromAreaAsync(Rectangle bounds) {
            PageCache page = document;
            try {
                Bitmap bitmap = page.GetSource();
                // Clips to both the viewport and the bitmap size so that Clone gets a rectangle
                // inside the image.
                Rectangle visible = Rectangle.Intersect(page.GetViewport(), new Rectangle(Point.Empty, bitmap.Size));
                Rectangle area = Rectangle.Intersect(bounds, visible);
                // A selection narrower or shorter than 4 pixels after clipping falls back to the
                // whole visible area; for example, a 2×50 drag reads the full viewport.
                if (area.Width < 4 || area.Height < 4) {
                    area = visible;
                }
                // Only the crop is disposed after recognition; the bitmap returned by GetSource
                // isn't disposed here.
                using (Bitmap crop = bitmap.Clone(area, bitmap.PixelFormat)) {
                    string text = OcrService.BuildPageText(await OcrService.RecognizeAsync(crop, 3f));
                    if (IsDisposed) {
                        return;
                    }
                    // Empty text with no preferred language opens the dialog instead of setting a
                    // status message.
                    if (text.Length == 0 && !OcrService.HasPreferredLanguage()) {
                        ShowTextDialog(LazyStringTable.GetString0());
                        return;
                    }
                    if (text.Length == 0) {
                        statusLabel.Text = (OcrService.HasPreferredLanguage() ? LocalizationHelper.SelectByDirection(LazyStringTable.GetString2510(), LazyStringTable.GetString2511()) : LocalizationHelper.SelectByDirection(LazyStringTable.GetString2508(), LazyStringTable.GetString2509()));
                        return;
                    }
                    // A clipboard failure is only logged, so the text is still shown and isDirty
                    // is still cleared.
                    try {
                        Clipboard.SetText(text);
                    } catch (Exception ex) {
                        Logger.LogError(LazyStringTable.GetString2512() + ex.Message);
                    }
                    isDirty = false;
                    statusLabel.Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString2513(), LazyStringTable.GetString2514());
                    ShowTextDialog(text);
                }
            } catch (Exception ex2) {
                Logger.LogError(LazyStringTable.GetString2515() + ex2.Message);
                if (!IsDisposed) {
                    statusLabel.Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString2516(), LazyStringTable.GetString2517());
                }
            }
        }
        private struct NativeWindowInfo {
            public nint Handle;
            public nint Parent;
            public int X2;
            public int Y2;
            public int Width;
            public int Height;
            public uint Flags;
        }
        [StructLayout(LayoutKind.Auto)]
        private struct PairListState {
            public List<(string, string)> Items;
            public int Index;
            public int Depth;
            public int Version;
        }
        [StructLayout(LayoutKind.Auto)]
        private struct ResumeToken {
            public int Value;
        }
    }
}
