using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Flyout;
using Resources;

namespace App.Settings {
    internal sealed partial class EditorForm : Form {
        private readonly TrayApplicationContext host;
        private readonly CanvasControl editor = new CanvasControl { Dock = DockStyle.Fill };
        private readonly Panel contentPanel = MakeDoubleBuffered<Panel>(new Panel { Dock = DockStyle.Top, BackColor = ThemeManager.SurfaceColor });
        private readonly Panel bodyPanel = MakeDoubleBuffered<Panel>(new Panel { BackColor = ThemeManager.SurfaceColor });
        private readonly Panel propertyPanel = MakeDoubleBuffered<Panel>(new Panel { BackColor = ThemeManager.SurfaceAltColor, AutoScroll = true });
        private readonly Panel rightPanel = MakeDoubleBuffered<Panel>(new Panel { BackColor = ThemeManager.SurfaceAltColor });
        private readonly Panel bottomPanel = MakeDoubleBuffered<Panel>(new Panel { BackColor = ThemeManager.SurfaceAltColor, Dock = DockStyle.Bottom });
        private readonly Panel footerPanel = MakeDoubleBuffered<Panel>(new Panel { Dock = DockStyle.Bottom, BackColor = ThemeManager.SurfaceColor });
        private readonly Dictionary<string, RoundedButton> toolButtons = new Dictionary<string, RoundedButton>();
        private RoundedButton primaryAction;
        private RoundedButton secondaryAction;
        private RoundedButton tertiaryAction;
        private RoundedButton undoButton;
        private RoundedButton redoButton;
        private Label hintLabel;
        private Label descriptionLabel;
        private Label statusLabel;
        private PageCache document;
        private bool isDirty;
        private bool hasSaveError;
        private string lastPath;
        private bool isSyncingSelection;
        private readonly ToolTip tooltip = new ToolTip { InitialDelay = 300 };
        private readonly List<(RoundedButton, string, string, int, bool)> pageEntries = [];
        private RoundedButton cropButton;
        private RoundedButton historyButton;
        private RoundedButton pointerButton;
        private RoundedButton markButton;
        private int lastDpi;
        private bool isQuickCapture;
        private const int CloakAttribute = 13;
        private volatile bool isCloaked;
        private IntPtr windowHandle;
        private System.Threading.Timer uncloakTimer;
        private System.Action layoutAction;
        private bool isVisibleCoreSet;
        private bool hasLoggedWarning;
        private System.Diagnostics.Stopwatch loadStopwatch;
        private System.Action arrangeRowAction;
        private bool isRepainted;
        private int headerHeight;
        private readonly List<(string Title, Control[] Items)> controlGroups = [];
        private RoundedButton expandButton;
        private RoundedButton lastButton;
        private int panelHeight;
        private bool isRebuildingButtonRow;
        private bool isScanning;
        private readonly BackdropCache buttonRowCache = new();
        private readonly BackdropCache sidebarCache = new();
        private readonly BackdropCache propertyPanelCache = new();
        private int scrollOffset;
        private RoundedButton extraButton;
        private RoundedButton scrollDownButton;
        private bool isLayingOutSidebar;
        private readonly List<RoundedButton> flowOrder = [];
        private readonly Dictionary<RoundedButton, System.Action> actionsByCard = [];
        private HashSet<Control> hiddenControls = [];
        private readonly Dictionary<Control, (int, Padding)> originalSizes = [];
        private float dpiScale = 1f;
        private readonly List<Font> fontCache = [];
        private string propertyPanelStateKey;
        private bool isRebuildingPropertyPanel;
        private (string, Color, string, string, string, Rectangle, Rectangle, Rectangle)? cachedSnapshot;
        private int scrollOffset2;
        private readonly List<(Rectangle, string, string)> cardItems = [];
        private readonly List<(string, int)> groupCounts = [];
        private int rowOffset = -1;
        private const TextFormatFlags LabelFlags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter;
        private PageCache cachedDocument;
        private int cachedIconSize;
        private readonly ItemState dragState = new();
        private LinkLabel helpLink;
        private TagBar zoomChips;
        private readonly Dictionary<Shape, System.Drawing.Bitmap> bitmapCache = [];
        private int cachedRevision = -1;
        private PageCache lastFailedDocument;
        private System.Threading.Tasks.Task pendingSave = System.Threading.Tasks.Task.CompletedTask;
        private const string InstallArabicOcrCommand = "Add-WindowsCapability -Online -Name \"Language.OCR~~~ar-SA~0.0.1.0\"";
        private bool isRedacting;
        private PageCache previousDocument;
        private System.Drawing.Rectangle selectionBounds;
        private System.Drawing.Bitmap clipboardImage;
        /// <summary>
        /// Static field initializers, including the double-buffered panels, have already run before
        /// this body.
        /// </summary>
        public EditorForm(TrayApplicationContext owner) {
            this.host = owner;
            this.lastDpi = this.DeviceDpi;
            this.Text = LazyStringTable.GetString134();
            this.Icon = owner.GetAppIcon();
            this.BackColor = ThemeManager.ControlBackground;
            this.ForeColor = ThemeManager.TextColor;
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Font = FontScaling.CreateTrackedFont(10f, FontStyle.Regular);
            this.KeyPreview = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            // Limits are taken from the monitor under the cursor. MinimumSize is 720x480 logical,
            // capped to that working area.
            var workingArea = Screen.FromPoint(Cursor.Position).WorkingArea;
            this.MinimumSize = new Size(Math.Min(this.LogicalToDeviceUnits(720), workingArea.Width), Math.Min(this.LogicalToDeviceUnits(480), workingArea.Height));
            ThemeManager.HookForm(this);
            this.Size = LogicalToDeviceUnits(new Size(1360, 860));
            // The restore size is capped at 90% of the working area. For example, at 150% scaling
            // 1360x860 becomes 2040x1290, and on a 1920x1040 working area it is cut to 1728x936.
            this.Size = new Size(Math.Min(this.Width, workingArea.Width * 9 / 10), Math.Min(this.Height, workingArea.Height * 9 / 10));
            this.RightToLeft = LocalizationHelper.IsRightToLeft() ? RightToLeft.Yes : RightToLeft.No;
            this.WindowState = FormWindowState.Maximized;
            // Under right-to-left the left and right side panels swap edges.
            this.bodyPanel.Dock = LocalizationHelper.IsRightToLeft() ? DockStyle.Right : DockStyle.Left;
            this.rightPanel.Dock = LocalizationHelper.IsRightToLeft() ? DockStyle.Left : DockStyle.Right;
            this.propertyPanel.Dock = DockStyle.Fill;
            // propertyPanel (Fill) is added before bottomPanel (Bottom), so the bottom strip docks
            // first and the scrolling list takes the rest.
            this.rightPanel.Controls.Add(this.propertyPanel);
            this.rightPanel.Controls.Add(this.bottomPanel);
            this.bodyPanel.Width = GetSidebarWidth();
            this.rightPanel.Width = this.LogicalToDeviceUnits(280);
            this.contentPanel.Height = this.LogicalToDeviceUnits(64);
            this.footerPanel.Height = this.LogicalToDeviceUnits(34);
            // Docking runs from the last added control to the first. The top bar and footer span
            // the full width, then the side panels, and the editor fills what remains.
            this.Controls.Add(this.editor);
            this.Controls.Add(this.bodyPanel);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.contentPanel);
            Program.EditorTrace?.Invoke(LazyStringTable.QN());
            this.BuildButtonRow();
            Program.EditorTrace?.Invoke(LazyStringTable.Qn());
            this.BuildToolSidebar();
            Program.EditorTrace?.Invoke(LazyStringTable.QO());
            this.BuildStatusBar();
            this.BuildActionButton();
            Program.EditorTrace?.Invoke(LazyStringTable.Qo());
            this.editor.toolSizes = owner.GetSettings().GetToolSizes();
            this.editor.DefaultColor = owner.GetSettings().GetAnnotationColor();
            this.rightPanel.BackColor = this.bottomPanel.BackColor = this.propertyPanel.BackColor = GetHighlightTint();
            this.propertyPanel.Paint += this.PaintPropertyPanel;
            this.Disposed += this.DisposePropertyPanelCache;
            this.propertyPanel.HandleCreated += this.ApplyPropertyPanelTheme;
            this.propertyPanel.Scroll += this.OnPropertyPanelScroll;
            this.propertyPanel.MouseWheel += this.OnPropertyPanelWheel;
            this.editor.AddShapeCommandRequested(this.OnShapeCommand);
            this.editor.AddSelectionChanged(this.OnSelectionChanged);
            this.editor.AddViewChanged(this.OnViewChanged);
            this.editor.AddCleared(this.OnShapesCleared);
            this.editor.AddTextAreaRequested(this.OnTextAreaRequested);
            this.editor.AddAreaCommandRequested(this.OnAreaCommand);
            this.editor.AddShapeDeleted(this.OnShapeDeleted);
            this.SelectTool(LazyStringTable.ek());
            Program.EditorTrace?.Invoke(LazyStringTable.QP());
            this.RefreshView();
            FontScaling.ApplyScaling(this);
            // Read again after ApplyScaling, so OnHandleCreated compares against the DPI at the
            // end of construction.
            this.lastDpi = this.DeviceDpi;
            Program.EditorTrace?.Invoke(LazyStringTable.Qp());
        }
        /// <summary>
        /// Except works as a set difference, so duplicate keys collapse. The one appended key is
        /// added even if it was removed just before.
        /// </summary>
        private static string[] GetSidebarToolKeys() {
            return CommandKeys.Except(AppDefaults.PrimaryKeys).Except(new[] { LazyStringTable.GetString1643() }).Concat(new[] { LazyStringTable.GetString1652() }).ToArray();
        }
        private void BuildActionButton() {
            ResizeHandler handler = new ResizeHandler();
            handler.Owner = this;
            handler.StretchToWidth = true;
            handler.Preview = new RoundedButton { RightToLeft = this.RightToLeft };
            handler.Padding = LogicalToDeviceUnits(14);
            if (handler.StretchToWidth) {
                handler.Preview.SetGlyph(LazyStringTable.jo());
                handler.Preview.Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString143(), LazyStringTable.GetString144());
                // Width is 260 logical units minus padding on both sides. At 96 DPI that is 260 -
                // 2 * 14 = 232.
                this.ApplyScaledStyle(handler.Preview, Color.FromArgb(217, 119, 6), LogicalToDeviceUnits(260) - 2 * handler.Padding);
                handler.Preview.Click += handler.OpenInfoDialog;
                this.tooltip.SetToolTip(handler.Preview, LocalizationHelper.SelectByDirection(LazyStringTable.Qi(), LazyStringTable.QJ()));
            } else {
                handler.Preview.SetGlyph(LazyStringTable.Qj());
                handler.Preview.Font = FontScaling.CreateTrackedFont(9.5f * ThemeManager.SoftScale(), FontStyle.Bold);
                handler.Preview.Height = LogicalToDeviceUnits(42);
                handler.Preview.Click += handler.RefreshLayout;
                this.tooltip.SetToolTip(handler.Preview, LocalizationHelper.SelectByDirection(LazyStringTable.QK(), LazyStringTable.Qk()));
                this.secondaryAction = handler.Preview;
                this.RefreshActionButton();
            }
            handler.Preview.AccessibleName = handler.Preview.Text;
            // The strip is exactly one button high plus padding above and below.
            this.bottomPanel.Height = handler.Preview.Height + 2 * handler.Padding;
            this.bottomPanel.Controls.Add(handler.Preview);
            handler.Tint = handler.Preview.NormalBackColor();
            handler.LastWidth = -1;
            this.bottomPanel.Resize += handler.ResizeOnEvent;
            // Kept so ApplyDpiChange can rerun this button's layout after a DPI change.
            this.layoutAction = handler.ResetWidth;
            handler.ApplyResize();
            this.bottomPanel.Paint += handler.DrawBorder;
            if (handler.StretchToWidth) {
                this.primaryAction = handler.Preview;
            }
        }
        /// <summary>
        /// No-op until the secondary button exists. Fill and hover tints are stronger when the page
        /// has annotations, and the button stays disabled while no page is loaded.
        /// </summary>
        private void RefreshActionButton() {
            if (this.secondaryAction == null) {
                return;
            }
            bool flag = this.HasAnnotations();
            Color color = (ThemeManager.IsDarkMode() ? Color.FromArgb(45, 212, 191) : Color.FromArgb(13, 148, 136));
            this.secondaryAction.Text = (flag ? LocalizationHelper.SelectByDirection(LazyStringTable.QM(), LazyStringTable.Qm()) : LocalizationHelper.SelectByDirection(LazyStringTable.QL(), LazyStringTable.Ql()));
            this.secondaryAction.AccessibleName = this.secondaryAction.Text;
            this.secondaryAction.SetNormalBackColor(ThemeManager.Blend(ThemeManager.SurfaceAltColor, color, flag ? 0.22f : 0.1f));
            this.secondaryAction.SetHoverBackColor(ThemeManager.Blend(ThemeManager.SurfaceAltColor, color, flag ? 0.3f : 0.18f));
            this.secondaryAction.SetBorderColor(ThemeManager.Blend(ThemeManager.SurfaceAltColor, color, 0.6f));
            this.secondaryAction.SetTextColor(color);
            this.secondaryAction.SetNormalBackColor(color);
            this.secondaryAction.Enabled = this.document != null;
            this.secondaryAction.Invalidate();
        }
        /// <summary>
        /// Order matters. Pending edits are saved and committed into the old page first. The old
        /// page is disposed only after the editor holds the new one, so it never points at a
        /// disposed page.
        /// </summary>
        public void LoadCapture(System.Drawing.Bitmap bitmap, string name, string tool = "Freehand", bool showNotice = false) {
            RefreshIfCurrentHandler handler = new RefreshIfCurrentHandler();
            handler.Owner = this;
            this.editor.CommitTextEdit();
            this.SaveIfNeeded();
            PageCache previous = this.document;
            this.SetDocument(new PageCache(bitmap, name), false);
            // A new image has no save path or save error from the previous one.
            this.lastPath = null;
            this.hasSaveError = false;
            if (previous != null) {
                previous.Dispose();
            }
            this.SelectTool(tool);
            this.isQuickCapture = showNotice && this.host.Capture.IsCopyToClipboardEnabled();
            if (this.isQuickCapture) {
                this.statusLabel.Text = LocalizationHelper.SelectByDirection(LazyStringTable.QQ(), LazyStringTable.Qq());
            }
            if (this.host.GetSettings().GetAutoRedact()) {
                // Records the page loaded now for the idle callback.
                handler.Scheme = this.document;
                this.autoRedactPending = true;
                UiThreadWatchdog.RunWhenIdle(handler.RefreshIfCurrent);
            }
        }

        /// <summary>
        /// Hands the page to the caller: the form drops its reference and detaches handlers, so it
        /// no longer reacts to that page. Pass the tuple back to ImportState to take it back.
        /// </summary>
        public (PageCache?, bool, string?) ExportState() {
            this.editor.CommitTextEdit();
            PageCache current = this.document;
            this.document = null;
            current?.ClearHandlers();
            return (current, this.isDirty, this.editor.Tool());
        }

        /// <summary>
        /// A tuple without a page is ignored. A missing tool falls back to a default.
        /// </summary>
        public void ImportState((PageCache?, bool, string?) state) {
            if (state.Item1 == null) {
                return;
            }
            this.SetDocument(state.Item1, state.Item2);
            this.hasSaveError = state.Item1.GetHasChanges();
            this.SelectTool(state.Item3 ?? LazyStringTable.GetString13());
        }

        /// <summary>
        /// Selection and cached layout belong to the previous page and are reset here.
        /// </summary>
        private void SetDocument(PageCache page, bool visible) {
            this.document = page;
            this.selectionBounds = Rectangle.Empty;
            this.document.AddChanged(this.OnDocumentChanged);
            this.editor.SetDocument(this.document);
            this.isDirty = visible;
            this.statusLabel.Text = visible ? LazyStringTable.GetString0() : LocalizationHelper.SelectByDirection(LazyStringTable.GetString211(), LazyStringTable.GetString212());
            this.propertyPanelStateKey = null;
            this.RefreshPropertyPanel();
            this.RefreshView();
        }

        public bool HasDocument() => this.document != null;

        /// <summary>
        /// If the handle already exists, the attribute is set before Show. Otherwise
        /// OnHandleCreated sets it. A minimized window is brought back maximized.
        /// </summary>
        public void ShowAndActivate() {
            if (!base.Visible) {
                this.WindowState = FormWindowState.Maximized;
                if (base.IsHandleCreated) {
                    this.SetCloaked(true);
                }
                this.Show();
            }
            if (this.WindowState == FormWindowState.Minimized) {
                this.WindowState = FormWindowState.Maximized;
            }
            this.Activate();
            this.BringToFront();
            this.editor.Focus();
        }

        /// <summary>
        /// Only updates isCloaked when DwmSetWindowAttribute returns 0, so the flag always
        /// matches what the window really has. Turning the attribute off also drops the pending
        /// timer. Native failures are swallowed.
        /// </summary>
        private void SetCloaked(bool enabled) {
            if (this.windowHandle == IntPtr.Zero || !this.TopLevel) {
                return;
            }
            try {
                int num = (enabled ? 1 : 0);
                if (DwmSetWindowAttribute(this.windowHandle, CloakAttribute, ref num, 4) != 0) {
                    return;
                }
                this.isCloaked = enabled;
                if (!enabled) {
                    this.uncloakTimer?.Dispose();
                    this.uncloakTimer = null;
                }
            } catch {
            }
        }

        /// <summary>
        /// Single-shot: due after 2000 ms, and a period of -1 means it never repeats. The old timer
        /// is disposed first, so at most one is pending.
        /// </summary>
        private void RestartUncloakTimer() {
            this.uncloakTimer?.Dispose();
            this.uncloakTimer = new System.Threading.Timer(this.OnUncloakTimeout, null, 2000, -1);
        }

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int dwAttribute, ref int pvAttribute, int cbAttribute);

        [DllImport("user32.dll")]
        private static extern bool RedrawWindow(IntPtr hwnd, IntPtr updateRect, IntPtr updateRegion, uint flags);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        private static extern int SetWindowTheme(IntPtr hwnd, string subAppName, string subIdList);

        [DllImport("user32.dll")]
        private static extern IntPtr GetFocus();

        /// <summary>
        /// The DPI can differ from the one read in the constructor when the handle is created on
        /// another monitor. The rescale is posted so it runs after handle creation finishes.
        /// BeginInvoke failures are ignored.
        /// </summary>
        protected override void OnHandleCreated(System.EventArgs e) {
            base.OnHandleCreated(e);
            this.windowHandle = base.Handle;
            Program.EditorTrace?.Invoke(LazyStringTable.QR() + (Program.EditorTrace == null ? LazyStringTable.GetString0() : LazyStringTable.Qr() + string.Join(LazyStringTable.QS(), new System.Diagnostics.StackTrace(1, false).GetFrames().Select((StackFrame frame) => frame.GetMethod()).Where((MethodBase method) => method?.DeclaringType != null).Take(12)
                .Select((MethodBase method) => method.DeclaringType.Name + LazyStringTable.aiP() + method.Name))));
            if (this.TopLevel) {
                this.SetCloaked(true);
            }
            FontScaling.ApplyScaling(this);
            if (this.DeviceDpi != this.lastDpi) {
                Logger.LogInfo(LazyStringTable.Qs() + this.DeviceDpi.ToString() + LazyStringTable.jE() + this.lastDpi.ToString() + LazyStringTable.QT());
                try {
                    base.BeginInvoke(new System.Action(this.ApplyDpiChange));
                } catch {
                }
            }
        }

        /// <summary>
        /// Deferred like in OnHandleCreated, and only once a handle exists, because BeginInvoke
        /// needs one.
        /// </summary>
#if !MONO
        protected override void OnDpiChanged(System.Windows.Forms.DpiChangedEventArgs e) {
            base.OnDpiChanged(e);
            Logger.LogInfo(LazyStringTable.Qt() + e.DeviceDpiOld.ToString() + LazyStringTable.QU() + e.DeviceDpiNew.ToString() + LazyStringTable.Qu());
            try {
                if (base.IsHandleCreated) {
                    base.BeginInvoke(new System.Action(this.ApplyDpiChange));
                }
            } catch {
            }
        }
#endif

        /// <summary>
        /// lastDpi is stored before any work, so it is recorded even if rescaling throws. Order:
        /// fonts, sidebar width, stored bottom-panel layout, then controls. Errors are logged, not
        /// thrown.
        /// </summary>
        private void ApplyDpiChange() {
            if (this.IsDisposed) {
                return;
            }
            Program.EditorTrace?.Invoke(LazyStringTable.QV());
            this.lastDpi = this.DeviceDpi;
            try {
                FontScaling.ApplyScaling(this);
                this.bodyPanel.Width = this.GetSidebarWidth();
                this.ResizeRightPanel();
                this.layoutAction?.Invoke();
                this.RebuildButtonRow();
                this.propertyPanelStateKey = null;
                this.RefreshPropertyPanel();
                this.Invalidate(invalidateChildren: true);
            } catch (System.Exception ex) {
                Logger.LogError(LazyStringTable.Qv() + ex.Message);
            }
        }

        protected override void SetVisibleCore(bool value) {
            this.isVisibleCoreSet = value;
            base.SetVisibleCore(value);
        }

        /// <summary>
        /// Until SetVisibleCore(true) has run, this strips SWP_SHOWWINDOW (0x40) from
        /// WM_WINDOWPOSCHANGING (70), so Windows cannot show the top-level window before it is laid
        /// out. WM_SHOWWINDOW (24) with a non-zero wParam is only logged.
        /// </summary>
        protected override void WndProc(ref Message m) {
            if (!this.isVisibleCoreSet && this.TopLevel) {
                if (m.Msg == 70 && m.LParam != IntPtr.Zero) {
                    NativeWindowInfo info = Marshal.PtrToStructure<NativeWindowInfo>(m.LParam);
                    if ((info.Flags & 64u) != 0u) {
                        info.Flags &= ~64u;
                        Marshal.StructureToPtr(info, m.LParam, false);
                        this.LogMessageOnce(LazyStringTable.QW());
                    }
                } else if (m.Msg == 24 && m.WParam != IntPtr.Zero) {
                    this.LogMessageOnce(LazyStringTable.Qw() + m.LParam.ToString());
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Logs only the first message for this form instance, so repeated show attempts while
        /// hidden do not flood the log.
        /// </summary>
        private void LogMessageOnce(string message) {
            if (this.hasLoggedWarning) {
                return;
            }
            this.hasLoggedWarning = true;
            Logger.LogError(LazyStringTable.QX() + message + LazyStringTable.GetString105());
        }

        /// <summary>
        /// Does nothing unless the attribute is still on. The timer is armed before the posted
        /// repaint, as a second path if that repaint does not happen.
        /// </summary>
        private void ScheduleRepaint() {
            if (!this.isCloaked || this.IsDisposed || !this.IsHandleCreated) {
                return;
            }
            this.RestartUncloakTimer();
            base.BeginInvoke(new System.Action(this.RepaintAndUncloak));
        }

        /// <summary>
        /// SetCloaked(false) sits outside the try, so the attribute is cleared even when
        /// scaling, layout or redraw throws.
        /// </summary>
        private void RepaintAndUncloak() {
            if (this.IsDisposed || !this.isCloaked || !this.Visible) {
                return;
            }
            System.Diagnostics.Stopwatch stopwatch = System.Diagnostics.Stopwatch.StartNew();
            Program.EditorTrace?.Invoke(LazyStringTable.Qx());
            try {
                FontScaling.ApplyScaling(this);
                Program.EditorTrace?.Invoke(LazyStringTable.QY());
                base.PerformLayout();
                Program.EditorTrace?.Invoke(LazyStringTable.Qy());
                // 1413 is RDW_INVALIDATE | RDW_ERASE | RDW_ALLCHILDREN | RDW_UPDATENOW |
                // RDW_FRAME: repaint the frame and every child now, not on a later WM_PAINT.
                RedrawWindow(this.Handle, IntPtr.Zero, IntPtr.Zero, 1413u);
                this.isRepainted = true;
                Program.EditorTrace?.Invoke(LazyStringTable.QZ());
            } catch {
            }
            this.SetCloaked(false);
            Logger.LogInfo(LazyStringTable.Qz() + stopwatch.ElapsedMilliseconds.ToString() + LazyStringTable.qA());
        }

        /// <summary>
        /// The stopwatch started here is read and cleared by the next OnPaint, so only the first
        /// paint after each show is timed.
        /// </summary>
        protected override void OnVisibleChanged(System.EventArgs e) {
            base.OnVisibleChanged(e);
            if (this.Visible && this.TopLevel) {
                this.ScheduleRepaint();
            }
            if (!this.Visible || !this.TopLevel) {
                return;
            }
            this.loadStopwatch = System.Diagnostics.Stopwatch.StartNew();
            string text = LazyStringTable.GetString0();
            try {
                text = string.Join(LazyStringTable.QS(), new System.Diagnostics.StackTrace(1, false).GetFrames().Select((System.Diagnostics.StackFrame frame) => frame.GetMethod()).Where((System.Reflection.MethodBase method) => method?.DeclaringType != null).Take(6)
                    .Select((System.Reflection.MethodBase method) => method.DeclaringType.Name + LazyStringTable.aiP() + method.Name));
            } catch {
            }
            Logger.LogInfo(LazyStringTable.qa() + this.WindowState.ToString() + LazyStringTable.GetString117() + base.Bounds.Width.ToString() + LazyStringTable.GetString113() + base.Bounds.Height.ToString() + LazyStringTable.GetString117() + this.DeviceDpi.ToString() + LazyStringTable.qB() + text);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
            base.OnPaint(e);
            if (this.loadStopwatch == null) {
                return;
            }
            Logger.LogInfo(LazyStringTable.qb() + this.loadStopwatch.ElapsedMilliseconds.ToString() + LazyStringTable.qC());
            this.loadStopwatch = null;
        }

        /// <summary>
        /// The Graphics is for the whole screen. The caller must dispose it.
        /// </summary>
        private static Graphics CreateScreenGraphics() {
            return Graphics.FromHwnd(IntPtr.Zero);
        }

        /// <summary>
        /// The handle is zeroed so SetCloaked turns into a no-op. The timer is disposed so
        /// it cannot fire against a destroyed window.
        /// </summary>
        protected override void OnHandleDestroyed(System.EventArgs e) {
            this.uncloakTimer?.Dispose();
            this.uncloakTimer = null;
            this.windowHandle = IntPtr.Zero;
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Sets a non-public Control property by reflection. Any failure is swallowed and the
        /// control is returned unchanged.
        /// </summary>
        internal static T MakeDoubleBuffered<T>(T control) where T : Control {
            try {
                typeof(Control)
                    .GetProperty(LazyStringTable.QI(), BindingFlags.Instance | BindingFlags.NonPublic)
                    ?.SetValue(control, true);
            } catch {
            }
            return control;
        }
    }
}
