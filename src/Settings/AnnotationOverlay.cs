/*
 * Runs a full-screen annotation overlay. A nearly transparent input window takes mouse and key
 * events and turns drags into Annotation records, while a separate canvas form paints them from a
 * cached bitmap in PaintOverlay. The chosen tool and its sizes live in AppSettings, and size
 * changes are written back after a short debounce timer. The GetString5 tool grabs the screen on
 * mouse-down and later shows a softened copy in its own window, and highlights get their own
 * tinted window. Timers expire old annotations, blink the text caret and flush settings, and
 * UpdateHotkeyState keeps the key hook in step with the drawing state.
 */
using App.Flyout;
using Resources;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using WindowsCursor = System.Windows.Forms.Cursor;
using WindowsCursors = System.Windows.Forms.Cursors;
using WindowsKeys = System.Windows.Forms.Keys;
using WindowsAutoScaleMode = System.Windows.Forms.AutoScaleMode;
using WindowsMouseEventArgs = System.Windows.Forms.MouseEventArgs;
using WindowsTimer = System.Windows.Forms.Timer;
using WmPixelFormat = System.Drawing.Imaging.PixelFormat;
using WindowsButtons = System.Windows.Forms.MouseButtons;
using WindowsBorderStyle = System.Windows.Forms.BorderStyle;
using WindowsDashStyle = System.Drawing.Drawing2D.DashStyle;
using WindowsDockStyle = System.Windows.Forms.DockStyle;
using WindowsFontStyle = System.Drawing.FontStyle;
using WindowsForm = System.Windows.Forms.Form;
using WindowsFormBorderStyle = System.Windows.Forms.FormBorderStyle;
using WindowsFormStartPosition = System.Windows.Forms.FormStartPosition;
using WindowsImageLayout = System.Windows.Forms.ImageLayout;
using WindowsKeyEventArgs = System.Windows.Forms.KeyEventArgs;
using WindowsSmoothingMode = System.Drawing.Drawing2D.SmoothingMode;
using WindowsTextBox = System.Windows.Forms.TextBox;
using WindowsTextFormatFlags = System.Drawing.StringFormatFlags;
using WindowsFont = System.Drawing.Font;
using WindowsGraphics = System.Drawing.Graphics;
using WindowsPoint = System.Drawing.Point;
using WindowsRectangle = System.Drawing.Rectangle;
using WindowsSolidBrush = System.Drawing.SolidBrush;
using WindowsStringFormat = System.Drawing.StringFormat;

namespace App.Settings
{
    internal sealed class AnnotationOverlay : IDisposable
    {
		/// <summary>
		/// Eight tool identifiers, taken from the same LazyStringTable calls that the tool switches
		/// below compare CurrentTool() against.
		/// </summary>
		public readonly static string[] Tools = new string[] { LazyStringTable.ToolFreehand(), LazyStringTable.GetString13(), LazyStringTable.ToolRectangle(), LazyStringTable.ToolEllipse(), LazyStringTable.ToolHighlight(), LazyStringTable.GetString5(), LazyStringTable.GetString8(), LazyStringTable.ToolEraser() };
        /// <summary>
        /// GetBrushCursor gets an unmanaged icon handle from Bitmap.GetHicon, and that handle has
        /// to be freed with this call once the cursor built on it is replaced or disposed.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr handle);

        private readonly AppSettings settings;
        private readonly WindowsRectangle screenBounds;
        private readonly KeyHookWindow keyHook;
        private readonly Func<WindowsForm> toolbarProvider;
        /// <summary>
        /// Committed annotations in drawing order. The last entry is the topmost one, so Undo
        /// removes from the end and EraseAt searches backwards.
        /// </summary>
        private readonly List<Annotation> annotations = new();
        /// <summary>
        /// Polls every 250 ms so that ExpireOld can drop annotations older than the auto-clear
        /// setting.
        /// </summary>
        private readonly WindowsTimer expireTimer = new()
        {
            Interval = 250
        };
        /// <summary>
        /// Repaints the area around the text every 200 ms while text is being typed, so the caret
        /// drawn in PaintOverlay can blink.
        /// </summary>
        private readonly WindowsTimer caretTimer = new()
        {
            Interval = 200
        };
        /// <summary>
        /// The canvas is created once in EnsureWindows and stays shown after Deactivate, so
        /// committed annotations remain on screen. canvasView refers to the same form.
        /// </summary>
        private OverlayForm canvas;
        private OverlayForm canvasView;
        /// <summary>
        /// Near-invisible, full-screen window that receives mouse and keyboard input while drawing
        /// is active. It is hidden on Deactivate.
        /// </summary>
        private NoActivateForm inputWindow;
        /// <summary>
        /// Non-null only while a shape or freehand drag is in progress. Undo, CommitPending,
        /// UpdateHotkeyState and PaintOverlay all check it.
        /// </summary>
        private WindowsPoint? dragStart;
        private WindowsPoint dragCurrent;
        private List<PointF> strokePoints;
        private PointSmoother smoother;
        /// <summary>
        /// Screen snapshot taken on mouse-down for the GetString5 tool and consumed by
        /// CreateBlurAnnotation. It is disposed on every commit or cancel.
        /// </summary>
        private Bitmap backgroundCapture;
        /// <summary>
        /// Bitmap holding every committed annotation. AddAnnotation draws into it incrementally,
        /// and any removal sets cacheDirty so the next paint redraws it from scratch.
        /// </summary>
        private Bitmap cache;
        private bool cacheDirty = true;
        /// <summary>
        /// lastShapeBounds is the previous preview rectangle and dirtyBounds is the union of every
        /// area invalidated during the current drag. OnMouseUp uses the union to repaint only what
        /// changed.
        /// </summary>
        private WindowsRectangle lastShapeBounds;
        private WindowsRectangle dirtyBounds;
        private MouseWheelHook wheelHook;
        /// <summary>
        /// Eraser radius, kept only in this field. Unlike the other tool sizes it is never written
        /// to settings.
        /// </summary>
        private int eraserSize = 24;
        private WindowsCursor brushCursor;
        /// <summary>
        /// Raw icon handle behind brushCursor. It is tracked separately so it can be destroyed once
        /// the cursor is swapped out or disposed.
        /// </summary>
        private IntPtr brushCursorHandle = IntPtr.Zero;
        private int brushCursorSize;
        private WindowsForm textWindow;
        private WindowsTextBox textBox;
        private WindowsPoint textOrigin;
        private DateTime caretResetTime;
        /// <summary>
        /// Debounce timer: every size change restarts it, so settings.Save runs once, 700 ms after
        /// the last change, rather than on every wheel step.
        /// </summary>
        private readonly WindowsTimer saveTimer = new()
        {
            Interval = 700
        };
        private bool active;
        private string currentTool;
        private Color currentColor;
        private EventHandler changed;
        private bool erasing;
        public bool IsActive() => active;
        private void SetActive(bool value) => active = value;
        public bool HasTextWindow() => textWindow != null;
		public string CurrentTool() => currentTool;
		private void SetCurrentTool(string value) => currentTool = value;
		public Color CurrentColor() => currentColor;
		public void SetCurrentColor(Color value) => currentColor = value;
        private Action<bool> drawingStateChanged;
        public void AddChanged(EventHandler handler) => changed += handler;
		public void RemoveChanged(EventHandler handler) => changed -= handler;
		public void AddDrawingStateChanged(Action<bool> handler) => drawingStateChanged += handler;
		public void RemoveDrawingStateChanged(Action<bool> handler) => drawingStateChanged -= handler;
        internal OverlayForm GetCanvas() => canvas;
        internal WindowsForm GetInputWindow() => inputWindow;
        internal int AnnotationCount() => annotations.Count;

        /// <summary>
        /// The expire timer starts right away, so auto-clear runs even before the overlay is first
        /// activated. Windows are not created here; EnsureWindows creates them on first use.
        /// </summary>
        public AnnotationOverlay(AppSettings appSettings, WindowsRectangle bounds, KeyHookWindow hook, Func<WindowsForm> toolbar)
        {
            settings = appSettings;
            screenBounds = bounds;
            keyHook = hook;
            toolbarProvider = toolbar;
            SetCurrentTool(LazyStringTable.ToolFreehand());
            SetCurrentColor(appSettings.GetAnnotationColor());
            caretTimer.Tick += OnCaretTimer;
            saveTimer.Tick += OnSaveTimer;
            expireTimer.Tick += OnExpireTimer;
            expireTimer.Start();
            UpdateHotkeyState();
        }

        /// <summary>
        /// When active, an unfinished drag is committed rather than dropped before the overlay is
        /// deactivated. When inactive, SelectTool reopens the overlay with the last tool.
        /// </summary>
        public void ToggleDrawing()
        {
            if (IsActive())
            {
                CommitPending();
                Deactivate();
            }
            else
            {
                SelectTool(CurrentTool());
            }
        }

        /// <summary>
        /// Any open text box is committed first. A change of tool drops an in-progress drag. The
        /// eraser is never saved as the persisted tool, and other tools are saved only when they
        /// differ from the stored one, which avoids a needless Save.
        /// </summary>
        public void SelectTool(string tool)
        {
            StopSound();
            if (HasTextWindow())
            {
                EndText(true);
            }
            if (tool != CurrentTool())
            {
                CancelPending();
            }
            SetCurrentTool(tool);
            if (tool != LazyStringTable.ToolEraser() && settings.GetAnnotationTool() != tool)
            {
                settings.SetAnnotationTool(tool);
                settings.Save();
            }
            SetActive(true);
            // EnsureWindows must run before the show calls below, because canvas, inputWindow and
            // wheelHook are null until it first runs.
            EnsureWindows();
            UpdateCursor();
            canvas.Show();
            inputWindow.Show();
            // The input window is given a hole where the toolbar sits, so clicks on the toolbar
            // reach it instead of starting a drag.
            UpdateRegion();
            wheelHook.SetEnabled(true);
            TopmostHelper.RaiseTopmost(inputWindow);
            RaiseToolbar();
            canvasView.InvalidateAll();
            UpdateHotkeyState();
            changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Text is committed, but an in-progress shape is cancelled. Mouse capture is released
        /// before the input window is hidden so no later mouse-up is routed to it. The canvas is
        /// left visible.
        /// </summary>
        public void Deactivate()
        {
            StopSound();
            if (HasTextWindow())
            {
                EndText(true);
            }
            CancelPending();
            SetActive(false);
            if (wheelHook != null)
            {
                wheelHook.SetEnabled(false);
            }
            if (inputWindow != null)
            {
                inputWindow.Capture = false;
                inputWindow.Hide();
            }
            canvasView?.InvalidateAll();
            UpdateHotkeyState();
            changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Does nothing while inactive or while typing text, where undo keys belong to the text
        /// box. A live drag is cancelled first; otherwise the newest annotation is removed and the
        /// cache is marked for a full rebuild.
        /// </summary>
        public void Undo()
        {
            StopSound();
            if (!IsActive() || HasTextWindow())
            {
                return;
            }
            if (dragStart.HasValue)
            {
                CancelPending();
            }
            else if (annotations.Count > 0)
            {
                // Closes any highlight or blur window and frees the bitmap before the entry leaves
                // the list. Otherwise those windows would stay on screen with no owner.
                ReleaseAnnotation(annotations[annotations.Count - 1]);
                annotations.RemoveAt(annotations.Count - 1);
                cacheDirty = true;
            }
            UpdateHotkeyState();
            canvasView?.InvalidateAll();
        }

        /// <summary>
        /// Open text is discarded rather than committed, then every annotation's window and image
        /// is released before the list is emptied.
        /// </summary>
        public void ClearAll()
        {
            StopSound();
            if (HasTextWindow())
            {
                EndText(false);
            }
            CancelPending();
            foreach (Annotation annotation in annotations)
            {
                ReleaseAnnotation(annotation);
            }
            annotations.Clear();
            cacheDirty = true;
            UpdateHotkeyState();
            canvasView?.InvalidateAll();
        }

        /// <summary>
        /// Intended for a single key: the first press leaves drawing mode while keeping the
        /// annotations, and the next press erases them.
        /// </summary>
        public void ExitOrClear()
        {
            if (IsActive())
            {
                Deactivate();
            }
            else
            {
                ClearAll();
            }
        }

        /// <summary>
        /// Alt-swap is armed only while drawing with no text box open. The chord stays armed as
        /// long as there is anything to act on: active mode, committed annotations or a live drag.
        /// It is disarmed while a text box is open so keystrokes go to the text.
        /// </summary>
        private void UpdateHotkeyState()
        {
            keyHook.SetAltSwapActive(IsActive() && !HasTextWindow());
            keyHook.SetChordArmed(!HasTextWindow() && (IsActive() || annotations.Count > 0 || dragStart.HasValue));
        }

        /// <summary>
        /// Creates the canvas, wheel hook and input window only on the first call. Later calls
        /// reuse them until Dispose.
        /// </summary>
        private void EnsureWindows()
        {
            if (canvas != null)
            {
                return;
            }
            canvas = new OverlayForm
            {
                Bounds = screenBounds
            };
            canvas.AddPaintHandler(PaintOverlay);
            canvasView = canvas;
            // The wheel hook is given the toolbar getter, presumably so wheel events over the
            // toolbar can be handled. It stays disabled until SelectTool turns it on.
            wheelHook = new MouseWheelHook(canvas, OnWheel, screenBounds, GetToolbar);
            inputWindow = new NoActivateForm
            {
                FormBorderStyle = WindowsFormBorderStyle.None,
                StartPosition = WindowsFormStartPosition.Manual,
                AutoScaleMode = WindowsAutoScaleMode.None,
                Bounds = screenBounds,
                ShowInTaskbar = false,
                TopMost = true,
                Opacity = 0.01,
                BackColor = Color.Black,
                Cursor = WindowsCursors.Cross,
                KeyPreview = true
            };
            // Keeps the input window out of screen captures, which matters because
            // CaptureBackground copies the screen while this window is showing.
            NativeWindowMethods.ExcludeFromCapture(inputWindow.Handle);
            inputWindow.KeyDown += OnOverlayKeyDown;
            inputWindow.MouseDown += OnMouseDown;
            inputWindow.MouseMove += OnMouseMove;
            inputWindow.MouseUp += OnMouseUp;
        }

        private void RaiseToolbar()
        {
            var toolbar = toolbarProvider();
            if (toolbar != null && !toolbar.IsDisposed)
            {
                TopmostHelper.RaiseTopmost(toolbar);
            }
        }

		/// <summary>
		/// With no visible toolbar the region is removed, so the input window covers the whole
		/// screen. Otherwise the toolbar's screen bounds are converted to client coordinates and
		/// cut out.
		/// </summary>
		public void UpdateRegion()
		{
			if (inputWindow == null || inputWindow.IsDisposed)
			{
				return;
			}
			var toolbar = toolbarProvider();
			if (toolbar == null || toolbar.IsDisposed || !toolbar.Visible)
			{
				inputWindow.Region = null;
				return;
			}
			var region = new Region(inputWindow.ClientRectangle);
			region.Exclude(inputWindow.RectangleToClient(toolbar.Bounds));
			inputWindow.Region = region;
		}

        /// <summary>
        /// A right click always ends drawing, committing any text. Only the left button draws. The
        /// text and eraser tools act immediately and return before any drag state is set up.
        /// </summary>
        private void OnMouseDown(object sender, WindowsMouseEventArgs args)
        {
            if (args.Button == WindowsButtons.Right)
            {
                if (HasTextWindow())
                {
                    EndText(true);
                }
                Deactivate();
                return;
            }
            if (args.Button != WindowsButtons.Left)
            {
                return;
            }
            if (CurrentTool() == LazyStringTable.GetString8())
            {
                if (HasTextWindow())
                {
                    FocusTextBox();
                }
                else
                {
                    // Starts a new text box at the click point. A second click while a box is open
                    // only gives focus back to the box.
                    BeginText(args.Location);
                }
                return;
            }
            if (CurrentTool() == LazyStringTable.ToolEraser())
            {
                erasing = true;
                inputWindow.Capture = true;
                EraseAt(args.Location);
                return;
            }
            // Every drag tool starts from a clean preview state. Both bounds are reset so no
            // leftover rectangle from an earlier drag is repainted.
            dragStart = args.Location;
            dragCurrent = args.Location;
            lastShapeBounds = WindowsRectangle.Empty;
            dirtyBounds = WindowsRectangle.Empty;
            if (CurrentTool() == LazyStringTable.GetString5())
            {
                // The screen is captured before any preview is painted, so the snapshot does not
                // contain this drag's dashed outline.
                CaptureBackground();
            }
            else if (CurrentTool() == LazyStringTable.ToolFreehand())
            {
                strokePoints = new List<PointF>();
                smoother = new PointSmoother();
                // The smoother is reset per stroke, and its first output is the stroke's first
                // point.
                strokePoints.Add(smoother.Start(args.Location));
            }
            inputWindow.Capture = true;
            UpdateHotkeyState();
            drawingStateChanged?.Invoke(true);
        }

        /// <summary>
        /// Eraser drags erase continuously. Otherwise only the region touched by this move is
        /// invalidated: the new tail of a freehand stroke, or the union of the old and new shape
        /// previews so the old preview is wiped.
        /// </summary>
        private void OnMouseMove(object sender, WindowsMouseEventArgs args)
        {
            if (erasing)
            {
                EraseAt(args.Location);
                return;
            }
            if (!dragStart.HasValue)
            {
                return;
            }
            dragCurrent = args.Location;
            WindowsRectangle dirty;
            if (CurrentTool() == LazyStringTable.ToolFreehand() && strokePoints != null)
            {
                AddStrokePoint(args.Location);
                dirty = GetStrokeTailBounds();
            }
            else
            {
                var shapeBounds = GetShapeBounds(dragStart.Value, dragCurrent, CurrentTool());
                // Example: a preview that grows from (10,10,50,50) to (10,10,80,60) invalidates
                // (10,10,80,60), which covers both the stale and the new outline.
                dirty = lastShapeBounds.IsEmpty ? shapeBounds : WindowsRectangle.Union(lastShapeBounds, shapeBounds);
                lastShapeBounds = shapeBounds;
            }
            dirtyBounds = dirtyBounds.IsEmpty ? dirty : WindowsRectangle.Union(dirtyBounds, dirty);
            if (CurrentTool() != LazyStringTable.GetString8())
            {
                StartSound();
            }
            canvasView.Invalidate(dirty);
        }

        /// <summary>
        /// Finishes the drag. For freehand the release point is appended unsmoothed as the stroke's
        /// final point before the stroke is committed; other tools commit a shape from start to
        /// release. All drag state is then cleared and capture released.
        /// </summary>
        private void OnMouseUp(object sender, WindowsMouseEventArgs args)
        {
            if (erasing)
            {
                erasing = false;
                inputWindow.Capture = false;
                return;
            }
            if (args.Button != WindowsButtons.Left || !dragStart.HasValue)
            {
                return;
            }
            StopSound();
            var dirty = dirtyBounds;
            if (CurrentTool() == LazyStringTable.ToolFreehand())
            {
                if (strokePoints != null)
                {
                    strokePoints.Add(args.Location);
                    dirty = UnionNonEmpty(dirty, GetStrokeTailBounds());
                }
                CommitStroke();
            }
            else
            {
                dirty = UnionNonEmpty(dirty, GetShapeBounds(dragStart.Value, args.Location, CurrentTool()));
                CommitShape(dragStart.Value, args.Location);
            }
            dragStart = null;
            strokePoints = null;
            lastShapeBounds = dirtyBounds = WindowsRectangle.Empty;
            inputWindow.Capture = false;
            UpdateHotkeyState();
            // Highlight and GetString5 commits open separate windows and must also wipe their
            // dashed preview, so these tools, and drags with no tracked dirty area, repaint the
            // whole canvas. Other tools repaint only the accumulated area.
            if (CurrentTool() == LazyStringTable.ToolHighlight() || CurrentTool() == LazyStringTable.GetString5() || dirty.IsEmpty)
            {
                canvasView.InvalidateAll();
            }
            else
            {
                canvasView.Invalidate(dirty);
            }
            drawingStateChanged?.Invoke(false);
        }

        /// <summary>
        /// Rectangle.Union takes the minimum X and Y of both inputs, so joining with an Empty
        /// rectangle at (0,0) would stretch the result to the origin. An empty side is skipped
        /// instead.
        /// </summary>
        private static WindowsRectangle UnionNonEmpty(WindowsRectangle first, WindowsRectangle second)
        {
            return !first.IsEmpty ? !second.IsEmpty ? WindowsRectangle.Union(first, second) : first : second;
        }

        /// <summary>
        /// Bounds of the last five stroke points, padded for pen width and jitter. From 8000 points
        /// upward the whole stroke is measured instead of the tail. Example: pen 10 and a largest
        /// step of 6 give padding 10/2 + 6/3 + 4 = 11.
        /// </summary>
        private WindowsRectangle GetStrokeTailBounds()
        {
            var count = strokePoints?.Count ?? 0;
            if (count == 0)
            {
                return WindowsRectangle.Empty;
            }
            var startIndex = count >= 8000 ? 0 : Math.Max(0, count - 5);
            var minX = float.MaxValue;
            var minY = float.MaxValue;
            var maxX = float.MinValue;
            var maxY = float.MinValue;
            var maxStep = 0f;
            for (var index = startIndex; index < count; index++)
            {
                var point = strokePoints[index];
                minX = Math.Min(minX, point.X);
                minY = Math.Min(minY, point.Y);
                maxX = Math.Max(maxX, point.X);
                maxY = Math.Max(maxY, point.Y);
                if (index > startIndex)
                {
                    var dx = point.X - strokePoints[index - 1].X;
                    var dy = point.Y - strokePoints[index - 1].Y;
                    maxStep = Math.Max(maxStep, (float)Math.Sqrt(dx * dx + dy * dy));
                }
            }
            // Pen width is clamped to 1..200 before halving. A third of the largest step is added
            // to cover smoothing curves that bulge between points.
            var padding = Math.Min(200f, Math.Max(1f, settings.GetPenWidth())) / 2f + maxStep / 3f + 4f;
            return WindowsRectangle.FromLTRB(
                (int)Math.Floor(minX - padding),
                (int)Math.Floor(minY - padding),
                (int)Math.Ceiling(maxX + padding),
                (int)Math.Ceiling(maxY + padding));
        }

        /// <summary>
        /// Pads the drag rectangle enough to include stroke width and decorations. Example: for
        /// GetString13 with width 4 and head size 3, padding is 2 + ceil(4*3) + 6 = 20. Highlight
        /// and GetString5 get 4, and other tools get width/2 + 4.
        /// </summary>
        private WindowsRectangle GetShapeBounds(WindowsPoint start, WindowsPoint end, string tool)
        {
            var bounds = NormalizeRect(start, end);
            var width = GetToolWidth(tool);
            int padding = tool == LazyStringTable.GetString13() ? (width / 2) + (int)Math.Ceiling(width * (double)Math.Max(1, settings.GetArrowHeadSize())) + 6 : (tool == LazyStringTable.ToolHighlight() || tool == LazyStringTable.GetString5() ? 4 : (width / 2) + 4);
            var inflate = padding;
            bounds.Inflate(inflate, inflate);
            return bounds;
        }

        /// <summary>
        /// Full-width band starting 8 px above the text origin, tall enough for one extra line.
        /// Example: two lines at size 24 give ceil(3 * 24 * 2.2) + 16 = 175 px.
        /// </summary>
        private WindowsRectangle GetTextInvalidateRect()
        {
            int height = (int)Math.Ceiling((Math.Max(1, (textBox?.Text ?? LazyStringTable.GetString0()).Split('\n').Length) + 1) * Math.Max(8, settings.GetTextSize()) * 2.2f) + 16;
            return new WindowsRectangle(0, textOrigin.Y - 8, screenBounds.Width, height);
        }

        /// <summary>
        /// Removes only the topmost annotation under the point per call, scanning from the end of
        /// the list. Continuous erasing therefore relies on repeated mouse moves.
        /// </summary>
        private void EraseAt(WindowsPoint point)
        {
            for (var index = annotations.Count - 1; index >= 0; index--)
            {
                if (HitTest(annotations[index], point))
                {
                    ReleaseAnnotation(annotations[index]);
                    annotations.RemoveAt(index);
                    cacheDirty = true;
                    UpdateHotkeyState();
                    canvasView?.InvalidateAll();
                    break;
                }
            }
        }

		/// <summary>
		/// Tolerance grows with stroke width and eraser size. Example: width 4 and eraser 24 give
		/// max(8, 2 + 6) + (24 - 8)/2 = 16 px. Rectangles are hit only near their border, and
		/// ellipses only near their outline.
		/// </summary>
		private bool HitTest(Annotation annotation, WindowsPoint point)
		{
			var tolerance = Math.Max(8f, annotation.Width / 2f + 6f) + Math.Max(0, eraserSize - 8) / 2f;
			var bounds = NormalizeRect(annotation.Start, annotation.End);
			switch (annotation.Tool)
			{
				case var _ when annotation.Tool == LazyStringTable.ToolFreehand():
					if (annotation.Points == null)
					{
						return false;
					}
					if (annotation.Points.Length == 1)
					{
						// A one-point stroke is tested as a zero-length segment, which gives the
						// distance to that single point.
						return DistanceToSegment(point, annotation.Points[0], annotation.Points[0]) <= tolerance;
					}
					for (var index = 1; index < annotation.Points.Length; index++)
					{
						if (DistanceToSegment(point, annotation.Points[index - 1], annotation.Points[index]) <= tolerance)
						{
							return true;
						}
					}
					return false;
				case var _ when annotation.Tool == LazyStringTable.GetString13():
					// The head size is added to the tolerance so clicks on the drawn head also
					// count.
					return DistanceToSegment(point, annotation.Start, annotation.End) <= tolerance + annotation.ArrowSize;
				case var _ when annotation.Tool == LazyStringTable.ToolRectangle():
				{
					var outer = WindowsRectangle.Inflate(bounds, (int)tolerance, (int)tolerance);
					var inner = WindowsRectangle.Inflate(bounds, -(int)tolerance, -(int)tolerance);
					// The point must lie inside the outer band. When the shape is thinner than
					// twice the tolerance the inner rectangle collapses, and the whole outer
					// rectangle counts as a hit.
					return outer.Contains(point) && !(inner.Width > 0 && inner.Height > 0 && inner.Contains(point));
				}
				case var _ when annotation.Tool == LazyStringTable.ToolEllipse():
				{
					// Skipping ellipses under 2 px also avoids dividing by a zero radius below.
					if (bounds.Width < 2 || bounds.Height < 2)
					{
						return false;
					}
					double radiusX = bounds.Width / 2d;
					double radiusY = bounds.Height / 2d;
					double normalizedX = (point.X - (bounds.X + radiusX)) / radiusX;
					double normalizedY = (point.Y - (bounds.Y + radiusY)) / radiusY;
					// The normalised radial distance is 1 on the outline. Scaling its offset by
					// the smaller radius turns it back into roughly pixels. Example: radii 100 and
					// 50 with the point at normalised radius 1.1 give 0.1 * 50 = 5 px.
					return Math.Abs(Math.Sqrt(normalizedX * normalizedX + normalizedY * normalizedY) - 1d) * Math.Min(radiusX, radiusY) <= tolerance;
				}
				case var _ when annotation.Tool == LazyStringTable.ToolHighlight():
				case var _ when annotation.Tool == LazyStringTable.GetString5():
					return bounds.Contains(point);
				case var _ when annotation.Tool == LazyStringTable.GetString8():
				{
					if (canvasView == null)
					{
						return false;
					}
					// A throwaway 1x1 bitmap supplies a Graphics object for measuring, so the hit
					// box matches the layout that DrawText uses.
					using var bitmap = new Bitmap(1, 1);
					using var graphics = WindowsGraphics.FromImage(bitmap);
					var textBounds = WindowsRectangle.Inflate(WindowsRectangle.Round(MeasureText(graphics, annotation)), 6, 6);
					return textBounds.Contains(point);
				}
			}
			return false;
		}

		/// <summary>
		/// Projects the point onto the segment with the parameter t clamped to 0..1, then measures
		/// to that closest point. A zero-length segment uses t = 0, the start point.
		/// </summary>
		private static double DistanceToSegment(PointF point, PointF start, PointF end)
		{
			double dx = end.X - start.X;
			double dy = end.Y - start.Y;
			double lengthSquared = dx * dx + dy * dy;
			double t = lengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, ((point.X - start.X) * dx + (point.Y - start.Y) * dy) / lengthSquared));
			double offsetX = start.X + t * dx - point.X;
			double offsetY = start.Y + t * dy - point.Y;
			return Math.Sqrt(offsetX * offsetX + offsetY * offsetY);
		}

        private void AddStrokePoint(WindowsPoint point)
        {
            // The smoother is created on demand if a move arrives without one. Smoothed points
            // that moved less than 1 px (squared distance below 1) are dropped to keep strokes
            // compact.
            var smoothed = (smoother ?? (smoother = new PointSmoother())).Smooth(point);
            if (strokePoints.Count == 0)
            {
                strokePoints.Add(smoothed);
                return;
            }
            PointF last = strokePoints[strokePoints.Count - 1];
            var dx = smoothed.X - last.X;
            var dy = smoothed.Y - last.Y;
            if (dx * dx + dy * dy >= 1f)
            {
                strokePoints.Add(smoothed);
            }
        }

        /// <summary>
        /// Used when leaving drawing mode mid-drag. A freehand stroke is kept if it has points. A
        /// shape is kept only if the pointer moved from the start, so a bare click does not leave a
        /// zero-size shape.
        /// </summary>
        private void CommitPending()
        {
            if (CurrentTool() == LazyStringTable.ToolFreehand())
            {
                CommitStroke();
            }
            else if (dragStart.HasValue && dragStart.Value != dragCurrent)
            {
                CommitShape(dragStart.Value, dragCurrent);
            }
            dragStart = null;
            strokePoints = null;
        }

        /// <summary>
        /// Drops the live drag without creating an annotation, and frees any screen snapshot taken
        /// for it.
        /// </summary>
        private void CancelPending()
        {
            dragStart = null;
            strokePoints = null;
            DisposeBackground();
            if (inputWindow != null)
            {
                inputWindow.Capture = false;
            }
        }

        /// <summary>
        /// Size shown for the current tool: the width for line tools, the font size for GetString8,
        /// the softening size for GetString5 and the eraser radius. Unknown tools give null.
        /// </summary>
        public int? CurrentToolSize()
        {
            switch (CurrentTool())
            {
                case var _ when CurrentTool() == LazyStringTable.ToolFreehand(): return settings.GetPenWidth();
                case var _ when CurrentTool() == LazyStringTable.GetString13(): return settings.GetArrowWidth();
                case var _ when CurrentTool() == LazyStringTable.ToolRectangle(): return settings.GetRectangleWidth();
                case var _ when CurrentTool() == LazyStringTable.ToolEllipse(): return settings.GetEllipseWidth();
                case var _ when CurrentTool() == LazyStringTable.GetString8(): return settings.GetTextSize();
                case var _ when CurrentTool() == LazyStringTable.GetString5(): return settings.GetHighlighterSize();
                case var _ when CurrentTool() == LazyStringTable.ToolEraser(): return eraserSize;
            }
            return null;
        }

        /// <summary>
        /// Steps the current tool's size by one notch in the given direction. The step grows with
        /// the value: line widths move by 1 below 6, by 2 below 40 and by 10 above. Example: width
        /// 38 plus one step gives 40, and the next step gives 50.
        /// </summary>
        public void AdjustSetting(int direction)
        {
            switch (CurrentTool())
            {
                case var _ when CurrentTool() == LazyStringTable.ToolFreehand(): settings.SetPenWidth(ClampSetting(settings.GetPenWidth(), settings.GetPenWidth() < 6 ? 1 : settings.GetPenWidth() < 40 ? 2 : 10, 1, 200, direction)); break;
                case var _ when CurrentTool() == LazyStringTable.GetString13(): settings.SetArrowWidth(ClampSetting(settings.GetArrowWidth(), settings.GetArrowWidth() < 6 ? 1 : settings.GetArrowWidth() < 40 ? 2 : 10, 1, 200, direction)); break;
                case var _ when CurrentTool() == LazyStringTable.ToolRectangle(): settings.SetRectangleWidth(ClampSetting(settings.GetRectangleWidth(), settings.GetRectangleWidth() < 6 ? 1 : settings.GetRectangleWidth() < 40 ? 2 : 10, 1, 200, direction)); break;
                case var _ when CurrentTool() == LazyStringTable.ToolEllipse(): settings.SetEllipseWidth(ClampSetting(settings.GetEllipseWidth(), settings.GetEllipseWidth() < 6 ? 1 : settings.GetEllipseWidth() < 40 ? 2 : 10, 1, 200, direction)); break;
                // Text moves in steps of 4 below 120 and 20 from there, within 8..400. Example:
                // 118 becomes 122, then 142.
                case var _ when CurrentTool() == LazyStringTable.GetString8(): settings.SetTextSize(ClampSetting(settings.GetTextSize(), settings.GetTextSize() < 120 ? 4 : 20, 8, 400, direction)); break;
                case var _ when CurrentTool() == LazyStringTable.GetString5(): settings.SetHighlighterSize(ClampSetting(settings.GetHighlighterSize(), settings.GetHighlighterSize() < 24 ? 2 : 8, 2, 80, direction)); break;
                case var _ when CurrentTool() == LazyStringTable.ToolEraser(): eraserSize = ClampSetting(eraserSize, eraserSize < 40 ? 4 : 10, 8, 120, direction); break;
                default:
                    return;
            }
            // Restarting the timer postpones the save, so a burst of adjustments ends in a single
            // Save.
            saveTimer.Stop();
            saveTimer.Start();
            // Only the text band is repainted while typing. A live drag is repainted in full
            // because its preview width may have changed.
            if (HasTextWindow())
            {
                canvasView?.Invalidate(GetTextInvalidateRect());
            }
            else if (dragStart.HasValue)
            {
                canvasView?.InvalidateAll();
            }
            UpdateCursor();
            changed?.Invoke(this, EventArgs.Empty);
        }

		/// <summary>
		/// Allowed range per tool, matching the clamps in AdjustSetting. Null means the current
		/// tool has no adjustable size.
		/// </summary>
		public (int Min, int Max)? SettingRange
		{
			get
			{
				switch (CurrentTool())
				{
					case var _ when CurrentTool() == LazyStringTable.ToolFreehand():
					case var _ when CurrentTool() == LazyStringTable.GetString13():
					case var _ when CurrentTool() == LazyStringTable.ToolRectangle():
					case var _ when CurrentTool() == LazyStringTable.ToolEllipse():
						return (1, 200);
					case var _ when CurrentTool() == LazyStringTable.GetString8(): return (8, 400);
					case var _ when CurrentTool() == LazyStringTable.GetString5(): return (2, 80);
					case var _ when CurrentTool() == LazyStringTable.ToolEraser(): return (8, 120);
				}
				return null;
			}
		}

		/// <summary>
		/// Clamps the value to SettingRange before storing it, then saves and repaints the same way
		/// AdjustSetting does. Unlike AdjustSetting, it does not repaint a live drag.
		/// </summary>
		public void SetSetting(int value)
		{
			if (!SettingRange.HasValue)
			{
				return;
			}
			(int min, int max) = SettingRange.GetValueOrDefault();
			value = Math.Clamp(value, min, max);
			switch (CurrentTool())
			{
				case var _ when CurrentTool() == LazyStringTable.ToolFreehand(): settings.SetPenWidth(value); break;
				case var _ when CurrentTool() == LazyStringTable.GetString13(): settings.SetArrowWidth(value); break;
				case var _ when CurrentTool() == LazyStringTable.ToolRectangle(): settings.SetRectangleWidth(value); break;
				case var _ when CurrentTool() == LazyStringTable.ToolEllipse(): settings.SetEllipseWidth(value); break;
				case var _ when CurrentTool() == LazyStringTable.GetString8(): settings.SetTextSize(value); break;
				case var _ when CurrentTool() == LazyStringTable.GetString5(): settings.SetHighlighterSize(value); break;
				case var _ when CurrentTool() == LazyStringTable.ToolEraser(): eraserSize = value; break;
				default:
					return;
			}
			saveTimer.Stop();
			saveTimer.Start();
			if (HasTextWindow())
			{
				canvasView?.Invalidate(GetTextInvalidateRect());
			}
			UpdateCursor();
			changed?.Invoke(this, EventArgs.Empty);
		}

        /// <summary>
        /// Makes one adjustment per unit of delta, capped at 10. Example: a delta of 120 makes 10
        /// steps and a delta of 3 makes 3; the sign sets the direction.
        /// </summary>
        private void OnWheel(int delta)
        {
            if (!IsActive() || delta == 0)
            {
                return;
            }
            var direction = Math.Sign(delta);
            for (int step = 0; step < Math.Min(10, Math.Abs(delta)); step++)
            {
                AdjustSetting(direction);
            }
        }

        /// <summary>
        /// Freehand and eraser show a ring the size of the brush, at least 6 px across, for sizes
        /// 1..120. Larger sizes and all other tools fall back to a stock cursor.
        /// </summary>
        private void UpdateCursor()
        {
            if (inputWindow == null || inputWindow.IsDisposed)
            {
                return;
            }
            int size = CurrentTool() == LazyStringTable.ToolFreehand() ? settings.GetPenWidth() : CurrentTool() == LazyStringTable.ToolEraser() ? eraserSize : 0;
            inputWindow.Cursor = size > 0 && size <= 120 ? GetBrushCursor(Math.Max(6, size)) : CurrentTool() == LazyStringTable.ToolEraser() ? WindowsCursors.Hand : WindowsCursors.Cross;
        }

		/// <summary>
		/// Reuses the cached cursor when the diameter matches. Otherwise it draws a dark ring under
		/// a thin white ring with a centre dot, on a canvas 8 px larger and rounded up to an even
		/// size. Example: diameter 13 gives a 22 px bitmap with the ring inset by 4.5 px.
		/// </summary>
		private WindowsCursor GetBrushCursor(int diameter)
        {
            if (brushCursor != null && brushCursorSize == diameter)
            {
                return brushCursor;
            }
            try
            {
				var size = diameter + 8;
                if (size % 2 == 1)
                {
                    size++;
                }
                using var bitmap = new Bitmap(size, size, WmPixelFormat.Format32bppArgb);
                using (var graphics = WindowsGraphics.FromImage(bitmap))
                {
                    graphics.SmoothingMode = WindowsSmoothingMode.AntiAlias;
                    float offset = (size - diameter) / 2f;
                    using (var outline = new Pen(Color.FromArgb(200, 0, 0, 0), 3f))
                    {
                        graphics.DrawEllipse(outline, offset, offset, diameter, diameter);
                    }
                    using (var ring = new Pen(Color.White, 1.2f))
                    {
                        graphics.DrawEllipse(ring, offset, offset, diameter, diameter);
                    }
                    float center = size / 2f;
                    using (var dot = new WindowsSolidBrush(Color.FromArgb(220, 0, 0, 0)))
                    {
                        graphics.FillRectangle(dot, center - 1f, center - 1f, 2f, 2f);
                    }
                }
                IntPtr iconHandle = bitmap.GetHicon();
                WindowsCursor newCursor = new(iconHandle);
                // The new cursor is installed before the old one is released, so the input window
                // never holds a disposed cursor. The recorder exclusion list is updated for both
                // handles.
                WindowsCursor oldCursor = brushCursor;
                IntPtr oldHandle = brushCursorHandle;
                brushCursor = newCursor;
                brushCursorHandle = iconHandle;
                brushCursorSize = diameter;
                Recorder.UpdateExcludedWindow(newCursor.Handle, true);
                if (oldCursor != null)
                {
                    if (inputWindow != null && inputWindow.Cursor == oldCursor)
                    {
                        inputWindow.Cursor = newCursor;
                    }
                    Recorder.UpdateExcludedWindow(oldCursor.Handle, false);
                    oldCursor.Dispose();
                }
                if (oldHandle != IntPtr.Zero)
                {
                    DestroyIcon(oldHandle);
                }
                return newCursor;
            }
            catch
            {
                // If building the cursor fails, the stock cross is returned and the cached state
                // is left unchanged.
                return WindowsCursors.Cross;
            }
        }

        /// <summary>
        /// Every tool not listed here, including highlight and GetString5, uses the rectangle
        /// width.
        /// </summary>
        private int GetToolWidth(string tool)
        {
            switch (tool)
            {
                case var _ when tool == LazyStringTable.GetString13(): return settings.GetArrowWidth();
                case var _ when tool == LazyStringTable.ToolFreehand(): return settings.GetPenWidth();
                case var _ when tool == LazyStringTable.ToolEllipse(): return settings.GetEllipseWidth();
            }
            return settings.GetRectangleWidth();
        }

        /// <summary>
        /// Copies the points into an array so the annotation no longer shares the list that the
        /// next stroke reuses. Strokes with no points are dropped.
        /// </summary>
        private void CommitStroke()
        {
            if (strokePoints == null || strokePoints.Count == 0)
            {
                return;
            }
            PointF[] points = strokePoints.ToArray();
            Annotation stroke = new()
            {
                Tool = LazyStringTable.ToolFreehand(),
                Points = points,
                Color = CurrentColor(),
                Width = settings.GetPenWidth(),
                Timestamp = DateTime.UtcNow
            };
            AddAnnotation(stroke);
            strokePoints = null;
        }

		/// <summary>
		/// A zero-size drag only frees the snapshot. The finally block frees the screen snapshot on
		/// every path, including errors, so it never outlives the drag.
		/// </summary>
		private void CommitShape(WindowsPoint start, WindowsPoint end)
		{
			if (start == end)
			{
				DisposeBackground();
				return;
			}
			try
			{
				if (CurrentTool() == LazyStringTable.GetString5())
				{
					// Null comes back when no snapshot exists or the area is under 2 px. In that
					// case nothing is added.
					var blur = CreateBlurAnnotation(start, end);
					if (blur != null)
					{
						ShowBlurWindow(blur);
						AddAnnotation(blur);
					}
					return;
				}
				var shape = new Annotation
				{
					Tool = CurrentTool(),
					Start = start,
					End = end,
					Timestamp = DateTime.UtcNow,
					Color = CurrentTool() == LazyStringTable.ToolHighlight() ? Color.Gold : CurrentColor(),
					Width = GetToolWidth(CurrentTool()),
					ArrowSize = settings.GetArrowHeadSize()
				};
				if (CurrentTool() == LazyStringTable.ToolHighlight())
				{
					ShowHighlightWindow(shape);
				}
				AddAnnotation(shape);
			}
			catch (Exception ex)
			{
				Logger.LogError(LazyStringTable.ShapeErrorText() + CurrentTool() + LazyStringTable.ShapeErrorSeparator() + ex.Message);
			}
			finally
			{
				DisposeBackground();
			}
		}

		/// <summary>
		/// Copies the whole monitor into a bitmap whose origin is the monitor's top-left corner, so
		/// later crops use overlay-local coordinates. On failure, backgroundCapture stays null and
		/// the GetString5 commit is skipped.
		/// </summary>
		private void CaptureBackground()
		{
			DisposeBackground();
			try
			{
				var capture = new Bitmap(screenBounds.Width, screenBounds.Height);
				using (var graphics = WindowsGraphics.FromImage(capture))
				{
					NativeWindowMethods.CopyScreenRegion(graphics, screenBounds);
				}
				backgroundCapture = capture;
			}
			catch (Exception ex)
			{
				Logger.LogError(LazyStringTable.CaptureErrorText() + ex.Message);
			}
		}

		private void DisposeBackground()
		{
			backgroundCapture?.Dispose();
			backgroundCapture = null;
		}

		private static WindowsRectangle NormalizeRect(WindowsPoint first, WindowsPoint second)
		{
			return WindowsRectangle.FromLTRB(Math.Min(first.X, second.X), Math.Min(first.Y, second.Y),
				Math.Max(first.X, second.X), Math.Max(first.Y, second.Y));
		}

		/// <summary>
		/// Clips the drag rectangle to the captured area, crops that region from the snapshot and
		/// softens it using the GetString5 size setting. The annotation keeps the clipped area, not
		/// the raw drag.
		/// </summary>
		private Annotation CreateBlurAnnotation(WindowsPoint start, WindowsPoint end)
		{
			if (backgroundCapture == null)
			{
				return null;
			}
			var area = WindowsRectangle.Intersect(NormalizeRect(start, end), new WindowsRectangle(0, 0, screenBounds.Width, screenBounds.Height));
			if (area.Width < 2 || area.Height < 2)
			{
				return null;
			}
			using var source = new Bitmap(area.Width, area.Height);
			using (var graphics = WindowsGraphics.FromImage(source))
			{
				graphics.DrawImage(backgroundCapture, new WindowsRectangle(0, 0, area.Width, area.Height), area, GraphicsUnit.Pixel);
			}
			var blurred = BlurEffect.SoftenBitmap(source, settings.GetHighlighterSize());
			var blur = new Annotation
			{
				Tool = LazyStringTable.GetString5(),
				Start = area.Location,
				End = new WindowsPoint(area.Right, area.Bottom),
				Image = blurred,
				Timestamp = DateTime.UtcNow
			};
			return blur;
		}

		/// <summary>
		/// Shows the softened image in a click-through window at screen coordinates. The canvas,
		/// input window and toolbar are then raised again so the new topmost window does not cover
		/// them.
		/// </summary>
		private void ShowBlurWindow(Annotation annotation)
		{
			var bounds = NormalizeRect(annotation.Start, annotation.End);
			var window = new ClickThroughForm
			{
				FormBorderStyle = WindowsFormBorderStyle.None,
				StartPosition = WindowsFormStartPosition.Manual,
				AutoScaleMode = WindowsAutoScaleMode.None,
				ShowInTaskbar = false,
				TopMost = true,
				BackColor = Color.Black,
				BackgroundImage = annotation.Image,
				BackgroundImageLayout = WindowsImageLayout.Stretch,
				Bounds = new WindowsRectangle(screenBounds.X + bounds.X, screenBounds.Y + bounds.Y, bounds.Width, bounds.Height)
			};
			window.Show();
			annotation.Window = window;
			TopmostHelper.RaiseTopmost(canvas);
			TopmostHelper.RaiseTopmost(inputWindow);
			RaiseToolbar();
		}

		/// <summary>
		/// Covers the area with a gold window at 32% opacity. Areas under 2 px get no window, but
		/// the annotation is still added.
		/// </summary>
		private void ShowHighlightWindow(Annotation annotation)
		{
			var bounds = NormalizeRect(annotation.Start, annotation.End);
			if (bounds.Width < 2 || bounds.Height < 2)
			{
				return;
			}
			var window = new BackdropForm
			{
				FormBorderStyle = WindowsFormBorderStyle.None,
				StartPosition = WindowsFormStartPosition.Manual,
				AutoScaleMode = WindowsAutoScaleMode.None,
				ShowInTaskbar = false,
				TopMost = true,
				BackColor = annotation.Color,
				Opacity = 0.32,
				Bounds = new WindowsRectangle(screenBounds.X + bounds.X, screenBounds.Y + bounds.Y, bounds.Width, bounds.Height)
			};
			window.Show();
			annotation.Window = window;
			RaiseToolbar();
		}

        /// <summary>
        /// The background image is cleared before the window is closed, because that image is the
        /// annotation's own bitmap, which is disposed right after.
        /// </summary>
        private static void ReleaseAnnotation(Annotation annotation)
        {
            if (annotation.Window != null && !annotation.Window.IsDisposed)
            {
                annotation.Window.BackgroundImage = null;
                annotation.Window.Close();
                annotation.Window.Dispose();
            }
            annotation.Window = null;
            annotation.Image?.Dispose();
            annotation.Image = null;
        }

        /// <summary>
        /// Does nothing when auto-clear is off (seconds at or below zero). The list is walked
        /// backwards so removals do not shift entries that have not been checked yet. Example: with
        /// 30 s, anything stamped more than 30 s ago is removed.
        /// </summary>
        private void ExpireOld()
        {
            if (settings.GetAutoClearSeconds() <= 0 || annotations.Count == 0)
            {
                return;
            }
            var cutoff = DateTime.UtcNow.AddSeconds(-settings.GetAutoClearSeconds());
            var removed = false;
            for (var index = annotations.Count - 1; index >= 0; index--)
            {
                if (annotations[index].Timestamp < cutoff)
                {
                    ReleaseAnnotation(annotations[index]);
                    annotations.RemoveAt(index);
                    removed = true;
                }
            }
            if (removed)
            {
                cacheDirty = true;
                canvasView?.InvalidateAll();
                UpdateHotkeyState();
            }
        }

        /// <summary>
        /// Decides the text direction by matching the text against the pattern from
        /// RightToLeftPattern. A null text is replaced with GetString0 before matching.
        /// </summary>
        private static bool IsRightToLeft(string text)
        {
            return Regex.IsMatch(text ?? LazyStringTable.GetString0(), LazyStringTable.RightToLeftPattern());
        }

		/// <summary>
		/// The typed text is drawn by the canvas, not by this form. The form is nearly transparent
		/// and exists only to take keyboard focus. Its width is what is left to the right of the
		/// click, kept within 120..480 px, and it is 70 px tall.
		/// </summary>
		private void BeginText(WindowsPoint location)
		{
			textOrigin = location;
			caretResetTime = DateTime.UtcNow;
			var window = new WindowsForm
			{
				FormBorderStyle = WindowsFormBorderStyle.None,
				ShowInTaskbar = false,
				TopMost = true,
				StartPosition = WindowsFormStartPosition.Manual,
				AutoScaleMode = WindowsAutoScaleMode.None,
				Opacity = 0.01,
				Bounds = new WindowsRectangle(screenBounds.X + location.X, screenBounds.Y + location.Y, Math.Min(480, Math.Max(120, screenBounds.Width - location.X)), 70)
			};
			textWindow = window;
			var input = new WindowsTextBox
			{
				Multiline = true,
				AcceptsReturn = true,
				BorderStyle = WindowsBorderStyle.None,
				Dock = WindowsDockStyle.Fill,
				Font = new WindowsFont(LazyStringTable.GetString21(), Math.Max(8, settings.GetTextSize() - 2), WindowsFontStyle.Bold)
			};
			textBox = input;
			textBox.TextChanged += OnTextChanged;
			textBox.KeyUp += OnTextKeyUp;
			textBox.KeyPress += (sender, args) =>
			{
				if (!char.IsControl(args.KeyChar))
				{
					try
					{
						// Each printable key plays a tone. Any failure is swallowed so typing is
						// never interrupted.
						TonePlayer.PlayTone(args.KeyChar);
					}
					catch
					{
					}
				}
			};
			textBox.KeyDown += OnTextKeyDown;
			textWindow.Controls.Add(textBox);
			textWindow.Show();
			// Focus is set now and again after pending messages run, in case the new window is not
			// yet ready to take focus.
			FocusTextBox();
			textWindow.BeginInvoke(new Action(FocusTextBox));
			caretTimer.Start();
			UpdateHotkeyState();
			canvasView.InvalidateAll();
		}

        private void FocusTextBox()
        {
            if (textWindow == null || textWindow.IsDisposed)
            {
                return;
            }
            textWindow.Activate();
            textBox.Focus();
            RaiseToolbar();
        }

        /// <summary>
        /// Fields are cleared before the window is closed, so anything that runs during Close
        /// already sees no text window. Blank or whitespace-only text is dropped even when
        /// committing.
        /// </summary>
        private void EndText(bool commit)
        {
            if (textWindow == null)
            {
                return;
            }
            var text = textBox.Text;
            var window = textWindow;
            textWindow = null;
            textBox = null;
            caretTimer.Stop();
            window.Close();
            window.Dispose();
            if (commit && !string.IsNullOrWhiteSpace(text))
            {
                Annotation textAnnotation = new()
                {
                    Tool = LazyStringTable.GetString8(),
                    Text = text,
                    Start = textOrigin,
                    End = textOrigin,
                    Color = CurrentColor(),
                    FontSize = settings.GetTextSize(),
                    Timestamp = DateTime.UtcNow
                };
                AddAnnotation(textAnnotation);
            }
            // Brings the input window back on top when drawing continues. Focus went to the text
            // window, so the input window may have been covered.
            if (IsActive() && inputWindow != null)
            {
                inputWindow.Show();
                TopmostHelper.RaiseTopmost(inputWindow);
                RaiseToolbar();
            }
            UpdateHotkeyState();
            canvasView?.InvalidateAll();
        }

        /// <summary>
        /// When the cache is valid the new annotation is drawn straight into it, so the next paint
        /// needs no full rebuild. If the cache is missing or already dirty, the next paint rebuilds
        /// everything anyway. A draw failure marks the cache dirty.
        /// </summary>
        private void AddAnnotation(Annotation annotation)
        {
            annotations.Add(annotation);
            if (cache == null || cacheDirty)
            {
                return;
            }
            try
            {
                using var graphics = WindowsGraphics.FromImage(cache);
                graphics.SmoothingMode = WindowsSmoothingMode.AntiAlias;
                DrawAnnotation(graphics, annotation, false);
            }
            catch (Exception ex)
            {
                cacheDirty = true;
                Logger.LogError(LazyStringTable.DrawErrorText() + ex.Message);
            }
        }

        /// <summary>
        /// The bitmap is reallocated only when missing or the wrong size, with a minimum of 1 px
        /// per side. It is then cleared to transparent and every annotation is redrawn in list
        /// order.
        /// </summary>
        private void RebuildCache()
        {
            if (cache == null || cache.Width != screenBounds.Width || cache.Height != screenBounds.Height)
            {
                cache?.Dispose();
                cache = new Bitmap(Math.Max(1, screenBounds.Width), Math.Max(1, screenBounds.Height), WmPixelFormat.Format32bppPArgb);
            }
            using (var graphics = WindowsGraphics.FromImage(cache))
            {
                graphics.Clear(Color.Transparent);
                graphics.SmoothingMode = WindowsSmoothingMode.AntiAlias;
                foreach (var annotation in annotations)
                {
                    DrawAnnotation(graphics, annotation, false);
                }
            }
            cacheDirty = false;
        }

        /// <summary>
        /// Copies the clipped part of the cache with SourceCopy, so its transparency replaces what
        /// was there rather than blending over old pixels. It then switches back to blending to
        /// draw live content: the text being typed, the caret and the drag preview.
        /// </summary>
        private void PaintOverlay(WindowsGraphics graphics, WindowsRectangle clip)
        {
            try
            {
                if (cacheDirty || cache == null)
                {
                    RebuildCache();
                }
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.DrawImage(cache, clip, clip, GraphicsUnit.Pixel);
                graphics.CompositingMode = CompositingMode.SourceOver;
                graphics.SmoothingMode = WindowsSmoothingMode.AntiAlias;
                if (HasTextWindow())
                {
                    var text = textBox.Text;
                    if (text.Length > 0)
                    {
                        DrawAnnotation(graphics, new Annotation
                        {
                            Tool = LazyStringTable.GetString8(),
                            Text = text,
                            Start = textOrigin,
                            Color = CurrentColor(),
                            FontSize = settings.GetTextSize()
                        }, false);
                    }
                    // The caret is visible for 600 ms of each 1000 ms cycle, counted from the last
                    // keystroke, so typing keeps it solid. The 200 ms caret timer drives the
                    // repaints.
                    if ((DateTime.UtcNow - caretResetTime).TotalMilliseconds % 1000 < 600)
                    {
                        DrawCaret(graphics, text, textBox.SelectionStart);
                    }
                }
                if (dragStart.HasValue)
                {
                    if (CurrentTool() == LazyStringTable.ToolFreehand())
                    {
                        if (strokePoints != null && strokePoints.Count > 0)
                        {
                            CurveRenderer2.DrawStroke(graphics, strokePoints, CurrentColor(), settings.GetPenWidth(), 200f, 0);
                        }
                    }
                    else
                    {
                        Annotation preview = new()
                        {
                            Tool = CurrentTool(),
                            Start = dragStart.Value,
                            End = dragCurrent,
                            Color = CurrentColor(),
                            Width = GetToolWidth(CurrentTool()),
                            ArrowSize = settings.GetArrowHeadSize()
                        };
                        DrawAnnotation(graphics, preview, true);
                    }
                }
            }
            catch (Exception ex)
            {
                // After a paint error the live drag is dropped, so the same failure does not
                // repeat on every later paint.
                dragStart = null;
                strokePoints = null;
                Logger.LogError(LazyStringTable.RenderErrorText() + ex.Message);
            }
        }

        /// <summary>
        /// Dispatches on the tool string. A tool not listed falls to the default branch and is
        /// drawn as a rectangle. With preview set, highlight and GetString5 show only a dashed
        /// outline.
        /// </summary>
        private void DrawAnnotation(WindowsGraphics graphics, Annotation annotation, bool preview)
        {
            var bounds = NormalizeRect(annotation.Start, annotation.End);
            switch (annotation.Tool)
            {
                case var _ when annotation.Tool == LazyStringTable.ToolFreehand():
                    CurveRenderer2.DrawStroke(graphics, annotation.Points, annotation.Color, annotation.Width, 200f, 0);
                    break;
                case var _ when annotation.Tool == LazyStringTable.GetString8():
                    DrawText(graphics, annotation);
                    break;
                case var _ when annotation.Tool == LazyStringTable.ToolHighlight() || annotation.Tool == LazyStringTable.GetString5():
                    if (preview && bounds.Width >= 2 && bounds.Height >= 2)
                    {
                        using Pen pen = new(annotation.Tool == LazyStringTable.GetString5() ? Color.DeepSkyBlue : Color.Gold, 2f)
                        {
                            DashStyle = WindowsDashStyle.Dash
                        };
                        graphics.DrawRectangle(pen, bounds);
                    }
                    else if (!preview && annotation.Tool == LazyStringTable.GetString5() && annotation.Window == null && annotation.Image != null)
                    {
                        graphics.DrawImage(annotation.Image, bounds);
                    }
                    break;
                case var _ when annotation.Tool == LazyStringTable.GetString13():
                    using (Pen arrowPen = new(annotation.Color, annotation.Width))
                    {
                        using AdjustableArrowCap cap = new(annotation.ArrowSize * 0.8f, annotation.ArrowSize, true);
                        arrowPen.CustomEndCap = cap;
                        graphics.DrawLine(arrowPen, annotation.Start, annotation.End);
                    }
                    break;
                case var _ when annotation.Tool == LazyStringTable.ToolEllipse():
                    using (Pen ellipsePen = new(annotation.Color, annotation.Width))
                    {
                        graphics.DrawEllipse(ellipsePen, bounds);
                    }
                    break;
                default:
                    using (Pen rectanglePen = new(annotation.Color, annotation.Width))
                    {
                        graphics.DrawRectangle(rectanglePen, bounds);
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws into the rectangle from MeasureText, so the drawn and hit-tested layouts match. A
        /// font size of 0 or less falls back to 24.
        /// </summary>
        private void DrawText(WindowsGraphics graphics, Annotation annotation)
        {
            using WindowsFont font = new(LazyStringTable.GetString21(), annotation.FontSize > 0 ? annotation.FontSize : 24, WindowsFontStyle.Bold);
            using WindowsStringFormat format = new();
            if (IsRightToLeft(annotation.Text))
            {
                format.FormatFlags = WindowsTextFormatFlags.DirectionRightToLeft;
            }
            using WindowsSolidBrush brush = new(annotation.Color);
            graphics.DrawString(annotation.Text, font, brush, MeasureText(graphics, annotation), format);
        }

        /// <summary>
        /// Left-to-right text grows rightward from Start.X and may use the rest of the screen
        /// width. Right-to-left text ends at Start.X and grows leftward. Example: LTR at X = 1800
        /// on a 1920-wide screen allows 120 px, so a 300 px measurement is cut to 120.
        /// </summary>
        private RectangleF MeasureText(WindowsGraphics graphics, Annotation annotation)
        {
            using WindowsFont font = new(LazyStringTable.GetString21(), annotation.FontSize > 0 ? annotation.FontSize : 24, WindowsFontStyle.Bold);
            using WindowsStringFormat format = new();
            var rightToLeft = IsRightToLeft(annotation.Text);
            if (rightToLeft)
            {
                format.FormatFlags = WindowsTextFormatFlags.DirectionRightToLeft;
            }
            var anchorX = rightToLeft ? Math.Max(1, annotation.Start.X) : annotation.Start.X;
            var maxWidth = Math.Max(1, rightToLeft ? anchorX : screenBounds.Width - anchorX);
            var measured = graphics.MeasureString(annotation.Text ?? LazyStringTable.GetString0(), font, maxWidth, format);
            float width = Math.Min(maxWidth, (float)Math.Ceiling(measured.Width) + 2f);
            return new RectangleF(rightToLeft ? anchorX - width : anchorX, annotation.Start.Y,
                width, (float)Math.Ceiling(measured.Height) + 2f);
        }

		/// <summary>
		/// Finds the caret line by counting newlines before the caret index, then measures the part
		/// of that line before the caret to get x. The result is clamped to the screen, and the
		/// caret is drawn one line height tall, trimmed by 2 px at the top and bottom.
		/// </summary>
		private void DrawCaret(WindowsGraphics graphics, string text, int caretIndex)
		{
			using var font = new WindowsFont(LazyStringTable.GetString21(), settings.GetTextSize(), WindowsFontStyle.Bold);
			using var format = (WindowsStringFormat)WindowsStringFormat.GenericTypographic.Clone();
			format.FormatFlags |= WindowsTextFormatFlags.MeasureTrailingSpaces;
			using var pen = new Pen(Color.DeepSkyBlue, 1.5f);
			var length = Math.Max(0, Math.Min(caretIndex, text.Length));
			var prefix = text.Substring(0, length);
			var lineIndex = prefix.Split('\n').Length - 1;
			var lastLine = prefix.Substring(prefix.LastIndexOf('\n') + 1).TrimEnd('\r');
			var textWidth = lastLine.Length > 0 ? graphics.MeasureString(lastLine, font, 32767, format).Width : 0f;
			var x = IsRightToLeft(text) ? textOrigin.X - textWidth : textOrigin.X + textWidth;
			var lineHeight = font.GetHeight(graphics);
			var top = textOrigin.Y + lineIndex * lineHeight + 2f;
			var bottom = top + lineHeight - 4f;
			x = Math.Max(1f, Math.Min(screenBounds.Width - 2f, x));
			graphics.DrawLine(pen, x, top, x, Math.Max(top + 1f, bottom));
		}

		private void StartSound() => SoundPlayback.StartLooping();

		private void StopSound() => SoundPlayback.StopLooping();

		/// <summary>
		/// Open text is discarded and a pending debounced save is flushed, with its errors ignored.
		/// Then windows, images, timers, the cursor and its icon handle are released, and both
		/// key-hook modes are switched off.
		/// </summary>
		public void Dispose()
		{
			StopSound();
			if (HasTextWindow())
			{
				EndText(false);
			}
			expireTimer.Dispose();
			caretTimer.Dispose();
			if (saveTimer.Enabled)
			{
				saveTimer.Stop();
				try { settings.Save(); } catch { }
			}

			saveTimer.Dispose();
			wheelHook?.Dispose();
			wheelHook = null;
			foreach (var annotation in annotations)
			{
				ReleaseAnnotation(annotation);
			}
			annotations.Clear();
			DisposeBackground();
			cache?.Dispose();
			cache = null;
			// The stock cursor is put back before the brush cursor is disposed, so the input
			// window never holds a disposed cursor.
			if (inputWindow != null && brushCursor != null)
			{
				inputWindow.Cursor = WindowsCursors.Cross;
			}
			if (brushCursor != null)
			{
				Recorder.UpdateExcludedWindow(brushCursor.Handle, false);
			}
			brushCursor?.Dispose();
			brushCursor = null;
			if (brushCursorHandle != IntPtr.Zero)
			{
				DestroyIcon(brushCursorHandle);
				brushCursorHandle = IntPtr.Zero;
			}
			inputWindow?.Close();
			inputWindow?.Dispose();
			canvas?.Close();
			canvas?.Dispose();
			keyHook.SetAltSwapActive(false);
			keyHook.SetChordArmed(false);
		}

		private void OnCaretTimer(object sender, EventArgs args)
		{
			if (HasTextWindow())
			{
				canvasView?.Invalidate(GetTextInvalidateRect());
			}
		}

		private void OnSaveTimer(object sender, EventArgs args)
		{
			saveTimer.Stop();
			settings.Save();
		}

		private void OnExpireTimer(object sender, EventArgs args) => ExpireOld();

		private WindowsForm GetToolbar() => toolbarProvider();

		private void OnOverlayKeyDown(object sender, WindowsKeyEventArgs args)
		{
			if (args.KeyCode == WindowsKeys.Escape)
			{
				Deactivate();
			}
		}

        /// <summary>
        /// Moves value by one step in the given direction and clamps the result. Example: value
        /// 199, step 10 and direction +1 give 200.
        /// </summary>
        internal static int ClampSetting(int value, int step, int min, int max, int direction) => Math.Clamp(value + direction * step, min, max);

		/// <summary>
		/// Resetting caretResetTime on each change keeps the caret visible while typing.
		/// </summary>
		private void OnTextChanged(object sender, EventArgs args)
		{
			caretResetTime = DateTime.UtcNow;
			canvasView.Invalidate(GetTextInvalidateRect());
		}

		private void OnTextKeyUp(object sender, WindowsKeyEventArgs args)
		{
			caretResetTime = DateTime.UtcNow;
			canvasView.Invalidate(GetTextInvalidateRect());
		}

		/// <summary>
		/// Escape discards the text and Enter commits it. Shift+Enter is not suppressed, so the
		/// multiline box inserts a new line.
		/// </summary>
		private void OnTextKeyDown(object sender, WindowsKeyEventArgs args)
		{
			if (args.KeyCode == WindowsKeys.Escape)
			{
				args.SuppressKeyPress = true;
				EndText(false);
			}
			else if (args.KeyCode == WindowsKeys.Enter && !args.Shift)
			{
				args.SuppressKeyPress = true;
				EndText(true);
			}
		}

        /// <summary>
        /// One committed or previewed item. Which fields matter depends on Tool: Points for
        /// freehand, Text and FontSize for GetString8, Start and End for shapes, and Image or
        /// Window for GetString5 and highlight. Timestamp drives expiry.
        /// </summary>
        private sealed class Annotation
        {

            public string Tool;

            public WindowsPoint Start;

            public WindowsPoint End;

            public PointF[] Points;

            public string Text;

            public Color Color;

            public int Width;

            public int ArrowSize;

            public int FontSize;

            public DateTime Timestamp;

            public Bitmap Image;

            /// <summary>
            /// Separate window showing a highlight or softened image. It is closed and disposed by
            /// ReleaseAnnotation.
            /// </summary>
            public WindowsForm Window;
        }
    }
}
