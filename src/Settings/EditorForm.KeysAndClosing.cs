/*
 * Routes editor keyboard shortcuts, turns user closes into hides with a save, and paints the
 * property panel and sidebar through caches keyed on their visual inputs. ProcessCmdKey decides in
 * layers: text editing first, then a drag guard, then fixed Ctrl and Escape shortcuts, and last
 * the single-letter KeyBindings that pick a tool. Every hide, close, session save or deactivation
 * ends in SaveIfNeeded, which uses the isDirty and hasSaveError flags that OnDocumentChanged sets.
 * ScheduleCompletion chains a file-opening step after pendingSave. The small nested classes carry
 * fields and methods that serve as event handlers and predicates for the form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Access;
using App.Flyout;
using Resources;
using Shadows;

namespace App.Settings
{
    internal sealed partial class EditorForm : Form
    {
        /// <summary>
        /// Returning true marks the key as handled, so it never reaches the focused control. The
        /// checks run in a fixed order, and moving one changes which feature gets the key first.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // While text is being edited or any text box has focus, every key goes to the base
            // handler. Ctrl+Z or Delete then act on the text and not on the document.
            if (editor.HasEditingText() || Control.FromHandle(GetFocus()) is TextBoxBase) return base.ProcessCmdKey(ref msg, keyData);
            // During a drag, Delete, Ctrl+X, undo and redo are reported as handled but nothing
            // runs. Ctrl+C and Ctrl+V are not in this list and still fall through to the switch
            // below.
            if (editor.IsDragging() && (keyData == Keys.Delete || keyData == (Keys.Control | Keys.X) || keyData == (Keys.Control | Keys.Y) || keyData == (Keys.Control | Keys.Z) || keyData == (Keys.Control | Keys.Shift | Keys.Z))) return true;

            switch (keyData)
            {
                // The panel is refreshed after undo or redo so it shows the restored state. With
                // no document, undo and redo do nothing, but the key is still consumed.
                case Keys.Control | Keys.Z:
                    document?.Undo();
                    RefreshPropertyPanel();
                    return true;
                case Keys.Control | Keys.Y:
                case Keys.Control | Keys.Shift | Keys.Z:
                    document?.Redo();
                    RefreshPropertyPanel();
                    return true;
                case Keys.Control | Keys.C:
                    // Under tool GetString1643 with a non-empty marked area, Ctrl+C calls
                    // CutImage(false), while Ctrl+X below calls CutImage(true).
                    if (editor.Tool() == LazyStringTable.GetString1643() && !editor.MarkedArea().IsEmpty)
                    {
                        CutImage(false);
                        return true;
                    }
                    // In every other case Ctrl+C is consumed after CommitEdits and never reaches
                    // the base handler.
                    CommitEdits();
                    return true;
                case Keys.Control | Keys.X:
                    if (editor.Tool() == LazyStringTable.GetString1643() && !editor.MarkedArea().IsEmpty)
                    {
                        CutImage(true);
                        return true;
                    }
                    // Without a marked area under tool GetString1643, Ctrl+X is not consumed here.
                    break;
                case Keys.Delete:
                    if (editor.Tool() == LazyStringTable.GetString1643() && !editor.MarkedArea().IsEmpty)
                    {
                        // This is the same pair of calls that OnAreaCommand makes for command ps.
                        editor.EraseMarkedArea();
                        editor.ClearMarkedArea();
                        return true;
                    }
                    break;
                case Keys.Control | Keys.S:
                    SaveNow();
                    return true;
                case Keys.Control | Keys.Shift | Keys.S:
                    SaveAs();
                    return true;
                // Ctrl+0 sets the same zoom value of 0 as the zoom chip keyed rU in
                // OnZoomChipActivated.
                case Keys.Control | Keys.D0:
                    editor.SetZoom(0f, null);
                    return true;
                // The numeric keypad and the main-row plus and minus keys both step the zoom by
                // one, in the same way as the chips keyed rs and rp.
                case Keys.Control | Keys.Add:
                case Keys.Control | Keys.Oemplus:
                    editor.StepZoom(1, null);
                    return true;
                case Keys.Control | Keys.Subtract:
                case Keys.Control | Keys.OemMinus:
                    editor.StepZoom(-1, null);
                    return true;
                case Keys.Control | Keys.V:
                    bool flag = false;
                    // An exception from the clipboard check is swallowed and treated as no image.
                    // Ctrl+V then breaks out, misses KeyBindings because its keyData includes
                    // Control, and reaches the base handler.
                    try { flag = document != null && Clipboard.ContainsImage(); } catch { }
                    if (flag)
                    {
                        PasteImage();
                        return true;
                    }
                    break;
                // Escape works in layers. The first press clears a marked area. With no marked
                // area and no selected shape, it hides the editor and schedules completion.
                case Keys.Escape:
                    if (!editor.MarkedArea().IsEmpty)
                    {
                        editor.ClearMarkedArea();
                        return true;
                    }
                    // With a shape selected, Escape breaks out and is not bound in KeyBindings, so
                    // it goes on to the base handler.
                    if (editor.SelectedShape == null)
                    {
                        HideEditor();
                        ScheduleCompletion();
                        return true;
                    }
                    break;
            }

            // KeyBindings holds only plain letters, so a modified key never matches. For example,
            // Ctrl+V is Keys.V|Keys.Control and not Keys.V. A letter picks a tool only while the
            // editor control itself has focus.
            if (KeyBindings.TryGetValue(keyData, out string command) && editor.Focused)
            {
                SelectTool(command);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The text edit is committed before SaveIfNeeded so that text still being typed is part of
        /// what gets saved. Hide keeps the form and its document alive.
        /// </summary>
        public void HideEditor()
        {
            editor.CommitTextEdit();
            SaveIfNeeded();
            Hide();
        }

        /// <summary>
        /// Losing activation saves only while the form is visible and no text edit is open. Unlike
        /// HideEditor, this does not commit pending text.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (Visible && !editor.HasEditingText()) SaveIfNeeded();
        }

        /// <summary>
        /// This is true only with a document loaded. OnDocumentChanged sets both isDirty and
        /// hasSaveError, so after it runs this reduces to document != null.
        /// </summary>
        public bool HasUnsavedChanges() => document != null && (isDirty || (document.GetHasChanges() && hasSaveError));

        /// <summary>
        /// Runs the same commit-then-save sequence as HideEditor but leaves the form visible.
        /// </summary>
        public void SaveSession()
        {
            editor.CommitTextEdit();
            SaveIfNeeded();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // This condition and the one below are exact complements, so exactly one branch runs.
            // A close that is not cancelled saves here. A cancelled user close saves through
            // HideEditor instead.
            if (host.IsExiting || e.CloseReason != CloseReason.UserClosing)
            {
                editor.CommitTextEdit();
                SaveIfNeeded();
            }

            if (e.CloseReason == CloseReason.UserClosing && !host.IsExiting)
            {
                // A user close while the host is not exiting is cancelled and turned into a hide,
                // so the form and its document stay alive for reuse.
                e.Cancel = true;
                HideEditor();
                ScheduleCompletion();
                return;
            }

            // The base handler is reached only when the close was not turned into a hide above.
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Queues a continuation on pendingSave that passes lastPath as the primary path and the
        /// document source path as the fallback to opener.OpenFirstExisting.
        /// </summary>
        private void ScheduleCompletion()
        {
            var opener = new FileOpener();
            // Nothing is scheduled when GetRevealSaved() is false or there is no document. The opener
            // built above is then discarded.
            if (!host.GetSettings().GetRevealSaved() || document == null) return;

            opener.PrimaryPath = lastPath;
            opener.FallbackPath = document.GetSourcePath();
            // When a synchronization context is present, such as on the UI thread, the
            // continuation runs there. Otherwise it runs on the default thread-pool scheduler.
            TaskScheduler ts = SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Default;

            // ContinueWith with no options runs after pendingSave finishes in any state, including
            // faulted or cancelled.
            pendingSave.ContinueWith(opener.OpenFirstExisting, ts);
        }

        /// <summary>
        /// The form owns the document and the icon cache, so both are released only on an explicit
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                document?.Dispose();
                ClearIconCache();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nine command keys, all tool commands that also appear in KeyBindings.
        /// </summary>
        private static readonly string[] CommandKeys = { LazyStringTable.GetString894(), LazyStringTable.GetString13(), LazyStringTable.GetString491(), LazyStringTable.GetString493(), LazyStringTable.GetString8(), LazyStringTable.GetString895(), LazyStringTable.GetString495(), LazyStringTable.GetString5(), LazyStringTable.GetString1643() };
        /// <summary>
        /// The only toggle is RB. CommandInvoker calls ClearHandlers for RB instead of selecting a
        /// tool.
        /// </summary>
        private static readonly HashSet<string> ToggleCommands = new HashSet<string> { LazyStringTable.RB() };
        /// <summary>
        /// Maps 13 command keys to their label strings. It includes RB and ek, which have no key
        /// binding.
        /// </summary>
        private static readonly Dictionary<string, string> KeyLabels = new Dictionary<string, string> { [LazyStringTable.GetString1652()] = LazyStringTable.sb(), [LazyStringTable.GetString1()] = LazyStringTable.pP(), [LazyStringTable.GetString491()] = LazyStringTable.eM(), [LazyStringTable.GetString493()] = LazyStringTable.eN(), [LazyStringTable.GetString13()] = LazyStringTable.eL(), [LazyStringTable.ek()] = LazyStringTable.Ee(), [LazyStringTable.GetString894()] = LazyStringTable.Rb(), [LazyStringTable.GetString8()] = LazyStringTable.eo(), [LazyStringTable.GetString895()] = LazyStringTable.sC(), [LazyStringTable.GetString495()] = LazyStringTable.eO(), [LazyStringTable.GetString5()] = LazyStringTable.GetString271(), [LazyStringTable.RB()] = LazyStringTable.GetString258(), [LazyStringTable.GetString1643()] = LazyStringTable.py() };
        /// <summary>
        /// Maps 16 command keys to a string and a flag. Its keys go beyond KeyLabels with qH, pY
        /// and GetString198.
        /// </summary>
        private static readonly Dictionary<string, (string, bool)> KeyStyles = new Dictionary<string, (string, bool)> { [LazyStringTable.GetString1652()] = (LazyStringTable.qI(), false), [LazyStringTable.GetString1()] = (LazyStringTable.qD(), true), [LazyStringTable.GetString491()] = (LazyStringTable.sc(), false), [LazyStringTable.GetString493()] = (LazyStringTable.sD(), false), [LazyStringTable.GetString13()] = (LazyStringTable.sd(), false), [LazyStringTable.ek()] = (LazyStringTable.MB(), true), [LazyStringTable.GetString894()] = (LazyStringTable.sE(), true), [LazyStringTable.GetString8()] = (LazyStringTable.se(), true), [LazyStringTable.GetString895()] = (LazyStringTable.sF(), false), [LazyStringTable.GetString495()] = (LazyStringTable.sf(), true), [LazyStringTable.GetString5()] = (LazyStringTable.sG(), false), [LazyStringTable.qH()] = (LazyStringTable.qg(), true), [LazyStringTable.pY()] = (LazyStringTable.jt(), true), [LazyStringTable.RB()] = (LazyStringTable.Qj(), true), [LazyStringTable.GetString198()] = (LazyStringTable.MO(), true), [LazyStringTable.GetString1643()] = (LazyStringTable.qi(), true) };
        /// <summary>
        /// Eleven single-letter tool shortcuts. ProcessCmdKey checks them only after its fixed
        /// shortcuts. Keys.M selects GetString1643, the tool whose marked area Ctrl+C, Ctrl+X and
        /// Delete act on. Keys.V selects GetString1652, which OnShapesCleared also restores.
        /// </summary>
        private static readonly Dictionary<Keys, string> KeyBindings = new Dictionary<Keys, string>
        {
            [Keys.V] = LazyStringTable.GetString1652(), [Keys.C] = LazyStringTable.GetString1(), [Keys.R] = LazyStringTable.GetString491(), [Keys.O] = LazyStringTable.GetString493(),
            [Keys.A] = LazyStringTable.GetString13(), [Keys.P] = LazyStringTable.GetString894(), [Keys.T] = LazyStringTable.GetString8(), [Keys.N] = LazyStringTable.GetString895(),
            [Keys.H] = LazyStringTable.GetString495(), [Keys.B] = LazyStringTable.GetString5(), [Keys.M] = LazyStringTable.GetString1643()
        };

        /// <summary>
        /// Fourteen fixed colors. The last three are white, a gray and black.
        /// </summary>
        private static readonly Color[] Palette = new[]
        {
            Color.FromArgb(239, 68, 68), Color.FromArgb(249, 115, 22), Color.FromArgb(250, 204, 21),
            Color.FromArgb(132, 204, 22), Color.FromArgb(34, 197, 94), Color.FromArgb(20, 184, 166),
            Color.FromArgb(56, 189, 248), Color.FromArgb(37, 99, 235), Color.FromArgb(139, 92, 246),
            Color.FromArgb(236, 72, 153), Color.FromArgb(146, 64, 14), Color.White, Color.FromArgb(148, 163, 184), Color.Black
        };

        /// <summary>
        /// Three sections, each a pair of strings with a list of command keys. The lists hold 4, 2
        /// and 4 keys, and ColorCache.GetSectionKeys filters them against the sidebar tool keys.
        /// </summary>
        private static readonly (string, string, string[])[] Sections = new[]
        {
            (LazyStringTable.sg(), LazyStringTable.Ef(), new[] { LazyStringTable.GetString894(), LazyStringTable.GetString13(), LazyStringTable.GetString491(), LazyStringTable.GetString493() }),
            (LazyStringTable.sH(), LazyStringTable.sh(), new[] { LazyStringTable.GetString8(), LazyStringTable.GetString895() }),
            (LazyStringTable.sI(), LazyStringTable.si(), new[] { LazyStringTable.GetString495(), LazyStringTable.GetString5(), LazyStringTable.GetString1643(), LazyStringTable.GetString1652() })
        };

        /// <summary>
        /// Builds a key from text direction, theme mode, primary color, scale, scroll position
        /// relative to scrollOffset2, the snapshot and every card. A change in any of these inputs
        /// yields a different key for propertyPanelCache.Draw, which paints with PaintCards.
        /// </summary>
        private void PaintPropertyPanel(object sender, PaintEventArgs e)
        {
            var cacheKey = new StringBuilder(512)
                .Append(LocalizationHelper.IsRightToLeft()).Append(ThemeManager.IsDarkMode()).Append(ThemeManager.PrimaryColor.ToArgb()).Append(ThemeManager.SoftScale()).Append('|')
                .Append(propertyPanel.AutoScrollPosition.Y - scrollOffset2).Append('|')
                .Append(cachedSnapshot?.ToString());

            // Each card adds one segment, so adding, removing or changing a card changes the key.
            foreach (var item in cardItems)
                cacheKey.Append('|').Append(item.ToString());

            propertyPanelCache.Draw(propertyPanel, e.Graphics, cacheKey.ToString(), PaintCards);
        }

        private void DisposePropertyPanelCache(object sender, EventArgs e) => propertyPanelCache.Dispose();
        /// <summary>
        /// The theme is set only in dark mode, and a failure is ignored. Light mode leaves the
        /// window theme as it is.
        /// </summary>
        private void ApplyPropertyPanelTheme(object sender, EventArgs e)
        {
            if (ThemeManager.IsDarkMode())
            {
                try { SetWindowTheme(propertyPanel.Handle, LazyStringTable.sJ(), null); } catch { }
            }
        }

        /// <summary>
        /// Scroll and wheel only invalidate, because the scroll position is already part of the
        /// paint cache key.
        /// </summary>
        private void OnPropertyPanelScroll(object sender, ScrollEventArgs e) => propertyPanel.Invalidate();
        private void OnPropertyPanelWheel(object sender, MouseEventArgs e) => propertyPanel.Invalidate();

        private void OnShapeCommand(object sender, string key)
        {
            try { RunShapeCommand(key); }
            catch (Exception ex) { TrayApplicationContext.ReportError(ex); }
        }

        /// <summary>
        /// While isSyncingSelection is set, selection events do not rebuild the panel.
        /// </summary>
        private void OnSelectionChanged(object sender, EventArgs e) { if (!isSyncingSelection) RefreshPropertyPanel(); }
        private void OnViewChanged(object sender, EventArgs e) => RefreshView();
        /// <summary>
        /// Clearing all shapes falls back to tool GetString1652, the one bound to V.
        /// </summary>
        private void OnShapesCleared(object sender, EventArgs e) => SelectTool(LazyStringTable.GetString1652());

        private void OnTextAreaRequested(object sender, Rectangle bounds) => CopyTextFromAreaAsync(bounds);

        private void OnAreaCommand(object sender, string command)
        {
            try
            {
                // Command ps erases and clears the marked area, then reports status. Command pq
                // calls CopyImage(true), and any other command calls CopyImage(false). All
                // exceptions go to ReportError.
                if (command == LazyStringTable.ps())
                {
                    editor.EraseMarkedArea();
                    editor.ClearMarkedArea();
                    statusLabel.Text = LocalizationHelper.SelectByDirection(LazyStringTable.sj(), LazyStringTable.sK());
                }
                else CopyImage(command == LazyStringTable.pq());
            }
            catch (Exception ex) { TrayApplicationContext.ReportError(ex); }
        }

        private void OnShapeDeleted(object sender, EventArgs e)
        {
            CommitEdits();
            RefreshPropertyPanel();
            statusLabel.Text = LocalizationHelper.SelectByDirection(LazyStringTable.sk(), LazyStringTable.sL());
        }

        /// <summary>
        /// Both flags are set on every change. HasUnsavedChanges therefore becomes true from here
        /// on while a document is loaded.
        /// </summary>
        private void OnDocumentChanged(object sender, EventArgs e)
        {
            isDirty = true;
            hasSaveError = true;
            // A selected shape that is no longer in the document's items, for example after an
            // undo removed it, is deselected before the view is rebuilt.
            if (editor.SelectedShape != null && !document.GetItems().Contains(editor.SelectedShape)) editor.SelectShape(null);
            RefreshView();
            editor.RequestRedraw();
        }

        /// <summary>
        /// Acts only while isCloaked is still set, logs that the timeout fired, and then repaints
        /// and uncloaks.
        /// </summary>
        private void OnUncloakTimeout(object state)
        {
            if (!isCloaked) return;
            Logger.LogError(LazyStringTable.sl());
            try
            {
                // BeginInvoke queues RepaintAndUncloak onto the form's thread, so this callback
                // may come from any thread. An exception, such as the handle going away between
                // the check and the call, is swallowed.
                if (!this.IsDisposed && this.IsHandleCreated) this.BeginInvoke(new Action(RepaintAndUncloak));
            }
            catch { }
        }

        private void RedrawFrame()
        {
            try
            {
                if (this.IsDisposed || !this.IsHandleCreated || isRepainted) return;
                Program.EditorTrace?.Invoke(LazyStringTable.sM());
                // The flags are RDW_INVALIDATE, RDW_ERASE, RDW_ALLCHILDREN, RDW_UPDATENOW and
                // RDW_FRAME. Together they invalidate and erase the whole window, its non-client
                // frame and its children, and repaint at once. Nothing is redrawn once isRepainted
                // is set.
                RedrawWindow(this.Handle, IntPtr.Zero, IntPtr.Zero, 0x1 | 0x4 | 0x80 | 0x100 | 0x400);
                editor?.Invalidate(invalidateChildren: true);
                Program.EditorTrace?.Invoke(LazyStringTable.sm());
            }
            catch { }
        }

        /// <summary>
        /// Walks the control tree depth first and removes the tooltip from every descendant, not
        /// just the direct children.
        /// </summary>
        private void ClearTooltips(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                tooltip.SetToolTip(control, null);
                ClearTooltips(control);
            }
        }

        private void OnSettingsClicked(object sender, EventArgs e)
        {
            try { host.ShowSettings(null, null); }
            catch (Exception ex) { TrayApplicationContext.ReportError(ex); }
        }

        private void OnBodyPanelResize(object sender, EventArgs e) => LayoutItems();

        /// <summary>
        /// Only the sign of Delta matters. For example, 120 gives -1 and -120 gives 1, and a zero
        /// delta also gives 1.
        /// </summary>
        private void OnBodyPanelWheel(object sender, MouseEventArgs e) => ScrollBy(e.Delta > 0 ? -1 : 1);
        private void OnItemWheel(object sender, MouseEventArgs e) => ScrollBy(e.Delta > 0 ? -1 : 1);

        private void DisposeSidebarCache(object sender, EventArgs e) => sidebarCache.Dispose();

        /// <summary>
        /// The first visible highlighted tool button adds its position, height, icon and color to
        /// the key. Moving the highlight therefore forces a repaint.
        /// </summary>
        private void PaintBodyPanel(object sender, PaintEventArgs e)
        {
            var primary = toolButtons.Values.FirstOrDefault(button => button.IsHighlighted() && button.Visible);
            var cacheKey = new StringBuilder(128).Append(LocalizationHelper.IsRightToLeft()).Append(ThemeManager.IsDarkMode()).Append(ThemeManager.BorderColor.ToArgb()).Append(ThemeManager.PrimaryColor.ToArgb()).Append(ThemeManager.CustomTheme()?.Key)
                .Append('|').Append(rowOffset);
            // Every group count is part of the key, so a change in any group's size repaints the
            // sidebar.
            foreach (var (_, count) in groupCounts)
            {
                cacheKey.Append(',').Append(count);
            }
            if (primary != null) cacheKey.Append('|').Append(primary.Top).Append(',').Append(primary.Height).Append(primary.IconKey()).Append(primary.IconColor().ToArgb());

            sidebarCache.Draw(bodyPanel, e.Graphics, cacheKey.ToString(), PaintSidebar);
        }

        private void RelayoutBodyPanel()
        {
            if (!base.IsDisposed)
            {
                Program.EditorTrace?.Invoke(LazyStringTable.sN());
                bodyPanel.Parent?.PerformLayout();
                Program.EditorTrace?.Invoke(LazyStringTable.sn());
            }
        }

        /// <summary>
        /// Returns Depth + Version when the item's second value is non-null, and Index otherwise.
        /// For example, Depth 20 and Version 4 give 24.
        /// </summary>
        private static int GetRowHeight(int index, ref PairListState state) => state.Items[index].Item2 != null ? state.Depth + state.Version : state.Index;

        /// <summary>
        /// Centers a square of side token.Value in bounds. For example, bounds (10, 20, 40, 30)
        /// with Value 16 give (22, 27, 16, 16).
        /// </summary>
        private static RectangleF GetIconBounds(Rectangle bounds, ref ResumeToken token) => new RectangleF(
            bounds.X + (bounds.Width - token.Value) / 2f,
            bounds.Y + (bounds.Height - token.Value) / 2f,
            token.Value,
            token.Value);

        /// <summary>
        /// Centers the label vertically in footerPanel using its height at call time, and scales
        /// the side margins for DPI.
        /// </summary>
        private T StyleLabel<T>(T label, int margin = 6) where T : Label
        {
            label.AutoSize = true;
            label.Font = FontScaling.CreateTrackedFont(9f, FontStyle.Regular);
            label.RightToLeft = this.RightToLeft;
            label.Padding = Padding.Empty;
            // For example, a footer of height 32 and a label height of 16 give a top margin of 8.
            // A label taller than the footer gets 0 instead of a negative margin.
            int top = Math.Max(0, (footerPanel.Height - label.PreferredHeight) / 2);
            label.Margin = new Padding(this.LogicalToDeviceUnits(margin), top, this.LogicalToDeviceUnits(margin), 0);
            return label;
        }

        private void OnOpenPathClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string path = document?.GetSourcePath();
            try
            {
                // An existing source file is opened with true. If the path is set but the file is
                // gone, its folder is opened with false. A null path opens nothing.
                if (path != null && File.Exists(path)) TrayApplicationContext.OpenPath(path, true);
                else if (path != null) TrayApplicationContext.OpenPath(Path.GetDirectoryName(path), false);
            }
            catch (Exception ex) { TrayApplicationContext.ReportError(ex); }
        }

        /// <summary>
        /// Draws a one-pixel line across the top of the footer and disposes the pen afterwards.
        /// </summary>
        private void DrawSeparator(object sender, PaintEventArgs e)
        {
            using var pen = new Pen(ThemeManager.BorderColor);
            e.Graphics.DrawLine(pen, 0, 0, footerPanel.Width, 0);
        }

        /// <summary>
        /// Guarded cases are used because the chip keys come from method calls and are not
        /// constants. An unknown key changes nothing.
        /// </summary>
        private void OnZoomChipActivated(string key)
        {
            switch (key)
            {
                case var _ when key == LazyStringTable.rp():
                    editor.StepZoom(-1, null);
                    break;
                case var _ when key == LazyStringTable.rs():
                    editor.StepZoom(1, null);
                    break;
                case var _ when key == LazyStringTable.rU():
                    editor.SetZoom(0f, null);
                    break;
                case var _ when key == LazyStringTable.rw():
                    editor.SetZoom(1f, null);
                    break;
            }
            // Focus returns to the editor even for an unknown key, since the letter tool shortcuts
            // in ProcessCmdKey require the editor to be focused.
            editor.Focus();
        }

        private void OnEditorResize(object sender, EventArgs e)
        {
            // The zoom chip text is updated only with a document loaded, and the footer is laid
            // out again every time.
            if (document != null) zoomChips.SetItemText(LazyStringTable.rr(), editor.ZoomPercent().ToString() + LazyStringTable.Kw());
            LayoutFooter();
        }

        private void OnFooterResize(object sender, EventArgs e) => LayoutFooter();

        /// <summary>
        /// A start or drop index of -1 means no index has been set.
        /// </summary>
        private sealed class ItemState
        {
            public int startIndex = -1, dropIndex = -1;
            public bool IsDragging, refreshOnDrop;
            public Point anchor;
            public Shape item;
        }

        /// <summary>
        /// Intercepts mouse messages: 513 is left button down, 515 is left double click, 512 is
        /// mouse move, 514 is left button up and 533 is capture changed.
        /// </summary>
        private sealed class ClickableListBox : ListBox
        {
            public bool ignoreNextUp;
            public Func<Point, int> rowAtPoint;
            public Action<int, int> onItemClicked;

            [DllImport("uxtheme.dll", EntryPoint = "SetWindowTheme", CharSet = CharSet.Unicode)] private static extern int SetWindowTheme(nint hwnd, string subAppName, string subIdList);

            protected override void OnHandleCreated(EventArgs e)
            {
                base.OnHandleCreated(e);
                if (ThemeManager.IsDarkMode())
                {
                    try { SetWindowTheme(base.Handle, LazyStringTable.sJ(), null); } catch { }
                }
            }

            protected override void WndProc(ref Message m)
            {
                // A press that rowAtPoint maps to a nonzero value on a real list index goes to
                // onItemClicked and is swallowed, so the list's own selection does not change. Any
                // other press goes to the base handler and suppresses cursor updates.
                if (m.Msg == 513 || m.Msg == 515)
                {
                    // The low word is x and the high word is y, each cast through short so
                    // negative screen coordinates stay negative. For example, 0x00140032 gives
                    // (50, 20).
                    var point = new Point((int)(short)m.LParam.ToInt64(), (int)(short)(m.LParam.ToInt64() >> 16));
                    int parsedIdx = rowAtPoint?.Invoke(point) ?? 0;
                    // When rowAtPoint is missing or returns 0, the index is -1, because
                    // IndexFromPoint is never called.
                    int pos = parsedIdx != 0 ? base.IndexFromPoint(point) : -1;

                    if (pos >= 0)
                    {
                        onItemClicked?.Invoke(pos, parsedIdx);
                        return;
                    }
                    // From this press until button up or capture loss, mouse moves no longer
                    // change the cursor.
                    ignoreNextUp = true;
                }
                // On mouse move, the cursor shows a hand over a spot where rowAtPoint is nonzero.
                // It is set only on change to avoid needless cursor updates.
                if (m.Msg == 512 && !ignoreNextUp)
                {
                    var point = new Point((int)(short)m.LParam.ToInt64(), (int)(short)(m.LParam.ToInt64() >> 16));
                    int hit = rowAtPoint?.Invoke(point) ?? 0;
                    var newCursor = hit != 0 ? Cursors.Hand : Cursors.Default;
                    if (this.Cursor != newCursor) this.Cursor = newCursor;
                }

                try { base.WndProc(ref m); }
                finally
                {
                    // The flag is cleared in finally, so it resets on button up or capture loss
                    // even if the base handler throws.
                    if (m.Msg == 514 || m.Msg == 533)
                        ignoreNextUp = false;
                }
            }
        }

        /// <summary>
        /// A single shared Instance whose methods fit the static delegate fields' signatures: stack
        /// frame filters, control geometry readers, button and section filters, and shape checks.
        /// </summary>
        private sealed class ColorCache
        {
            public static Func<StackFrame, MethodBase> frameToMethod;
            public static Func<MethodBase, bool> isNamespaceMatch;
            public static Func<MethodBase, string> methodToName;
            public static Func<StackFrame, MethodBase> frameToMethodAlt;
            public static Func<MethodBase, bool> isFrameworkMatch;
            public static Func<MethodBase, string> methodToNameAlt;
            public static Func<RoundedButton, bool> resultFilter;
            public static Func<RoundedButton, int> resultWidth;
            public static Func<Control, int> controlHeight;
            public static Func<Control, int> controlLeft;
            public static Func<Control, int> controlTop;
            public static Func<Control, int> controlRight;
            public static Func<Control, int> controlBottom;
            public static Func<RoundedButton, bool> visibleResultFilter;
            public static Func<RoundedButton, bool> selectableResultFilter;
            public static Func<string, bool> nonEmptyFilter;
            public static Func<(string, string, string[]), string[]> sectionKeys;
            public static Func<string[], bool> hasItems;
            public static Func<(string, string), bool> hasValue;
            public static Func<int, Color> colorFromArgb;
            public static Func<int, Color> colorFromArgbAlt;
            public static Func<ListBox, bool> isListBox;
            public static LinkLabelLinkClickedEventHandler onLinkClicked;
            public static Func<char, bool> isRtlChar;
            public static Func<Shape, bool> isEmbeddedItem;
            public static Predicate<Shape> embeddedItemPredicate;
            public static readonly ColorCache Instance = new ColorCache();

            internal MethodBase GetFrameMethod(StackFrame frame) => frame.GetMethod();
            /// <summary>
            /// A null method or declaring type gives false, and a null namespace is replaced with
            /// GetString0 before the prefix test.
            /// </summary>
            internal bool MatchesNamespaceOrName(MethodBase method) => method != null && method.DeclaringType != null && ((method.DeclaringType.Namespace ?? LazyStringTable.GetString0()).StartsWith(LazyStringTable.xF()) || method.Name.Contains(LazyStringTable.xf()) || method.Name.Contains(LazyStringTable.xG()));
            internal string FormatMethodName(MethodBase method) => method.DeclaringType.Name + LazyStringTable.GetString207() + method.Name;
            internal MethodBase GetFrameMethodAlt(StackFrame frame) => frame.GetMethod();
            internal bool MatchesNamespace(MethodBase method) => method != null && method.DeclaringType != null && (method.DeclaringType.Namespace ?? LazyStringTable.GetString0()).StartsWith(LazyStringTable.xF());
            internal string FormatMethodNameAlt(MethodBase method) => method.DeclaringType.Name + LazyStringTable.GetString207() + method.Name;

            internal bool IsPrimaryWithText(RoundedButton button) => button.Variant() == AccessLevel.Primary && !string.IsNullOrEmpty(button.Text);

            internal int GetWidth(RoundedButton button) => button.Width;
            internal int GetHeight(Control control) => control.Height;
            internal int GetLeft(Control control) => control.Left;
            internal int GetTop(Control control) => control.Top;
            internal int GetRight(Control control) => control.Right;
            internal int GetBottom(Control control) => control.Bottom;

            internal bool IsVisibleResult(RoundedButton button) => button.Mutable() && button.Visible;
            internal bool IsSelectableResult(RoundedButton button) => button.Mutable() && button.Visible;

            internal string[] GetSectionKeys((string, string, string[]) section) => section.Item3.Where(IsSidebarTool).ToArray();
            internal bool IsSidebarTool(string key) => EditorForm.GetSidebarToolKeys().Contains(key);
            internal bool HasItems(string[] items) => items.Length != 0;

            internal bool HasValue((string, string) item) => item.Item2 != null;
            internal Color ToColor(int argb) => Color.FromArgb(argb);
            internal Color ToColorAlt(int argb) => Color.FromArgb(argb);
            internal bool IsTaggedList(ListBox list) => (string)list.Tag == LazyStringTable.GetString1824();
            internal void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) => TrayApplicationContext.OpenPath(LazyStringTable.WO(), false);
            /// <summary>
            /// Tests for the Unicode Arabic block, U+0600 to U+06FF inclusive.
            /// </summary>
            internal bool IsArabicChar(char c) => c >= '\u0600' && c <= '\u06FF';
            internal bool IsLockedShape(Shape shape) => shape is TextRegionShape s && s.IsLocked;
            internal bool IsLockedShapeAlt(Shape shape) => shape is TextRegionShape s && s.IsLocked;
        }

        /// <summary>
        /// ContainsControl checks owner.hiddenControls. OnClosed posts Dispose through BeginInvoke,
        /// so the menu is disposed only after its Closed event has returned.
        /// </summary>
        private sealed class MenuCloser
        {
            public EditorForm owner;
            public ContextMenuStrip contextMenu;
            public Func<RoundedButton, bool> containsFilter;

            internal bool ContainsControl(RoundedButton button) => owner.hiddenControls.Contains(button);

            internal void OnClosed(object sender, ToolStripDropDownClosedEventArgs e) => owner.BeginInvoke(new Action(contextMenu.Dispose));
        }

        /// <summary>
        /// Matches compares the tuple's first item by reference with targetItem. OnClick reads
        /// owner state through parent, and any exception from the chosen action goes to
        /// ReportError.
        /// </summary>
        private sealed class ItemClickHandler
        {
            public RoundedButton targetItem;
            public EditorForm.MenuCloser parent;

            internal bool Matches((RoundedButton, string, string, int, bool) entry) => entry.Item1 == targetItem;

            internal void OnClick(object sender, EventArgs e)
            {
                try
                {
                    // lastButton is routed to host.ShowMenuAt with expandButton. Any other card runs its
                    // registered action, and a card without one does nothing.
                    if (targetItem == parent.owner.lastButton)
                        parent.owner.host.ShowMenuAt(parent.owner.expandButton);
                    else if (parent.owner.actionsByCard.TryGetValue(targetItem, out Action action))
                        action();
                }
                catch (Exception ex) { TrayApplicationContext.ReportError(ex); }
            }
        }

        private sealed class ItemMatcher
        {
            public RoundedButton item;
            internal bool Matches((RoundedButton, string, string, int, bool) entry) => entry.Item1 == item;
        }

        /// <summary>
        /// Wraps an action as an event handler that reports exceptions instead of letting them
        /// escape.
        /// </summary>
        private sealed class SafeInvoker
        {
            public Action action;
            internal void OnInvoke(object sender, EventArgs e)
            {
                try { action(); }
                catch (Exception ex) { TrayApplicationContext.ReportError(ex); }
            }
        }

        /// <summary>
        /// Both methods match a key binding by its command string. For example, commandName
        /// GetString1643 matches the Keys.M entry.
        /// </summary>
        private sealed class KeyBindingMatcher
        {
            public string commandName;
            public EditorForm owner;
            internal bool Matches(KeyValuePair<Keys, string> binding) => binding.Value == commandName;
            internal bool MatchesAlt(KeyValuePair<Keys, string> binding) => binding.Value == commandName;
        }

        /// <summary>
        /// Command RB clears handlers through the owner. Every other command is passed to
        /// SelectTool.
        /// </summary>
        private sealed class CommandInvoker
        {
            public string command;
            public EditorForm.KeyBindingMatcher parent;
            internal void OnClick(object sender, EventArgs e)
            {
                if (command == LazyStringTable.RB())
                    parent.owner.ClearHandlers();
                else
                    parent.owner.SelectTool(command);
            }
        }

        /// <summary>
        /// OnStep scrolls by the fixed delta set when the handler is created.
        /// </summary>
        private sealed class WheelHandler
        {
            public EditorForm owner;
            public int delta;

            internal void OnStep(object sender, EventArgs e) => owner.ScrollBy(delta);

            /// <summary>
            /// OnWheel ignores the delta field and uses only the sign of the wheel delta, in the
            /// same way as OnBodyPanelWheel.
            /// </summary>
            internal void OnWheel(object sender, MouseEventArgs e) => owner.ScrollBy(e.Delta > 0 ? -1 : 1);
        }

        /// <summary>
        /// Matches on the second string of a pair, using ordinal string equality against text.
        /// </summary>
        private sealed class LabelMatcher
        {
            public string text;

            internal bool Matches((string, string) item) => item.Item2 == text;
        }
    }
}
