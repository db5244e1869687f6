using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Accessibility;
using App.Flyout;
using Resources;

namespace App.Settings
{
    internal sealed class RegionSelectorForm : Form
    {
        private readonly Rectangle screenBounds;
        private readonly Bitmap screenshot;
        private readonly List<(nint Handle, Rectangle Bounds, string Title)> windows;
        private Rectangle hoverRect;
        private string hoverName = LazyStringTable.GetString0();
        private nint hoverWindow;
        private Point dragStart;
        private bool mouseDown;
        private bool dragging;
        private Rectangle dragRect;
        private readonly AutoResetEvent scanSignal = new AutoResetEvent(initialState: false);
        private readonly object pendingLock = new object();
        private (Point Point, nint Window, Rectangle Bounds, string Name)? pending;
        private volatile int[] pixels;
        private int pixelWidth;
        private int pixelHeight;
        private float pixelScale = 1f;
        private volatile bool closing;
        private Rectangle selection;
        private List<(Rectangle, string)> candidates = new List<(Rectangle, string)>();
        private int candidateIndex;
        private Rectangle pinnedCandidate;
        private Rectangle lastDragArea;
        private readonly BlurBackdrop backdrop = new BlurBackdrop();
        private readonly string prompt;

        private delegate bool EnumWindowsProc(nint hwnd, nint lParam);

        private struct NativeRect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        private struct NativePoint
        {
            public int X;
            public int Y;
        }

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(nint hwnd);

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc callback, nint lParam);

        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(nint hwnd);

        [DllImport("user32.dll")]
        private static extern bool IsIconic(nint hwnd);

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(nint hwnd, int index);

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(nint hwnd, out NativeRect rect);

        [DllImport("user32.dll")]
        private static extern int GetWindowThreadProcessId(nint hwnd, out int processId);

        [DllImport("user32.dll")]
        private static extern bool GetLayeredWindowAttributes(nint hwnd, out uint colorKey, out byte alpha, out uint flags);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetWindowText(nint hwnd, StringBuilder text, int maxCount);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetClassName(nint hwnd, StringBuilder className, int maxCount);

        [DllImport("user32.dll")]
        private static extern bool IsHungAppWindow(nint hwnd);

        [DllImport("user32.dll")]
        private static extern bool ScreenToClient(nint hwnd, ref NativePoint point);

        [DllImport("user32.dll")]
        private static extern nint RealChildWindowFromPoint(nint parent, NativePoint point);

        [DllImport("dwmapi.dll")]
        private static extern int DwmGetWindowAttribute(nint hwnd, int attribute, out NativeRect value, int size);

        [DllImport("dwmapi.dll")]
        private static extern int DwmGetWindowAttribute(nint hwnd, int attribute, out int value, int size);

        [DllImport("oleacc.dll")]
        private static extern int AccessibleObjectFromWindow(nint hwnd, uint objectId, ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out object accessible);

        public Rectangle GetSelection()
        {
            return selection;
        }

        private void SetSelection(Rectangle value)
        {
            selection = value;
        }

        public RegionSelectorForm(Rectangle bounds, Bitmap image, string prompt = null)
        {
            this.prompt = prompt;
            screenBounds = bounds;
            screenshot = image;
            windows = EnumerateWindows(bounds);
            base.FormBorderStyle = FormBorderStyle.None;
            base.StartPosition = FormStartPosition.Manual;
            base.AutoScaleMode = AutoScaleMode.None;
            base.ShowInTaskbar = false;
            base.TopMost = true;
            base.KeyPreview = true;
            base.DoubleBuffered = true;
            base.Cursor = Cursors.Cross;
            base.Bounds = bounds;
            LoadPixels();
            Thread thread = new Thread(ScanLoop)
            {
                IsBackground = true,
                Name = LazyStringTable.GetString1437()
            };
            // Accessibility COM calls run here in the MTA, away from the UI thread's message loop.
            thread.SetApartmentState(ApartmentState.MTA);
            thread.Start();
        }

#if !MONO
        protected override void OnDpiChanged(DpiChangedEventArgs e)
        {
            base.OnDpiChanged(e);
            // The base handler applies a suggested size, but the overlay must cover exactly
            // screenBounds.
            base.Bounds = screenBounds;
        }
#endif

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Bounds are reapplied in case DPI scaling resized the form before showing. Foreground
            // activation gives the form keyboard input for Escape and arrows.
            base.Bounds = screenBounds;
            Activate();
            SetForegroundWindow(base.Handle);
            // Shows a highlight at once, before any mouse move.
            UpdateHover(Cursor.Position);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // closing is set before signalling so the woken scanner sees it and exits.
            closing = true;
            scanSignal.Set();
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                closing = true;
                try
                {
                    scanSignal.Set();
                }
                catch (ObjectDisposedException)
                {
                }

                backdrop.Dispose();
            }

            base.Dispose(disposing);
        }

        private void LoadPixels()
        {
            try
            {
                Rectangle rectangle = new Rectangle(Point.Empty, screenshot.Size);
                BitmapData bitmapData = screenshot.LockBits(rectangle, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                try
                {
                    int[] array = new int[rectangle.Width * rectangle.Height];
                    for (int i = 0; i < rectangle.Height; i++)
                    {
                        // Copied row by row because Stride may be wider than Width * 4, or
                        // negative for bottom-up bitmaps. Scan0 + i * Stride is correct either
                        // way.
                        Marshal.Copy(bitmapData.Scan0 + i * bitmapData.Stride, array, i * rectangle.Width, rectangle.Width);
                    }

                    pixelWidth = rectangle.Width;
                    pixelHeight = rectangle.Height;
                    using (Graphics graphics = CreateGraphics())
                    {
                        // Never below 1, so scales under 96 DPI don't shrink the expander's
                        // thresholds.
                        pixelScale = Math.Max(1f, graphics.DpiX / 96f);
                    }

                    pixels = array;
                }
                finally
                {
                    screenshot.UnlockBits(bitmapData);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(LazyStringTable.GetString1438() + ex.Message + LazyStringTable.GetString105());
            }
        }

        public Bitmap? CropSelection()
        {
            if (GetSelection().IsEmpty)
            {
                return null;
            }

            // The selection is in screen coordinates and is shifted into bitmap coordinates, then
            // clipped. Returns null when nothing overlaps. The clone is a new bitmap.
            Rectangle rectangle = new Rectangle(GetSelection().X - screenBounds.X, GetSelection().Y - screenBounds.Y, GetSelection().Width, GetSelection().Height);
            rectangle.Intersect(new Rectangle(Point.Empty, screenshot.Size));
            if (rectangle.Width <= 0 || rectangle.Height <= 0)
            {
                return null;
            }

            return screenshot.Clone(rectangle, screenshot.PixelFormat);
        }

        private void UpdateHover(Point point)
        {
            nint window = IntPtr.Zero;
            Rectangle bounds = Rectangle.Empty;
            string name = LazyStringTable.GetString0();
            // The first match is the topmost window. When none matches, the whole screen is
            // highlighted and no child scan runs.
            foreach (var entry in windows)
            {
                if (entry.Bounds.Contains(point))
                {
                    window = entry.Handle;
                    bounds = entry.Bounds;
                    name = entry.Title;
                    break;
                }
            }

            if (window == IntPtr.Zero)
            {
                bounds = screenBounds;
            }

            // Candidates reset only on a new top-level window or when the cursor leaves the
            // current highlight, so a deeper highlight survives small moves inside it.
            if (window != hoverWindow || !hoverRect.Contains(point))
            {
                candidates = new List<(Rectangle, string)> { (bounds, name) };
                candidateIndex = 0;
                SetHighlight(bounds, name, window);
            }

            // Only the latest request is kept. Fast mouse moves overwrite older ones, and the
            // auto-reset event wakes the scanner at most once per batch.
            lock (pendingLock)
            {
                pending = (point, window, bounds, name);
            }

            scanSignal.Set();
        }

        private void ApplyCandidates(List<(Rectangle, string)> list, nint window)
        {
            candidates = list;
            // A wheel or arrow choice stays selected across rescans while it is still under the
            // cursor and within 4 px of a new candidate. Otherwise the pin is cleared and the
            // smallest candidate is shown.
            int index = pinnedCandidate.IsEmpty || !pinnedCandidate.Contains(Cursor.Position)
                ? -1
                : list.FindIndex(MatchesPinned);
            if (index < 0)
            {
                pinnedCandidate = Rectangle.Empty;
            }

            candidateIndex = ((index >= 0) ? index : 0);
            SetHighlight(list[candidateIndex].Item1, list[candidateIndex].Item2, window);
        }

        private void StepCandidate(int step)
        {
            if (candidates.Count == 0)
            {
                return;
            }

            // Clamped, not wrapped. Since the list is sorted by area, +1 moves to the next larger
            // enclosing region and -1 to the next smaller.
            int index = Math.Clamp(candidateIndex + step, 0, candidates.Count - 1);
            if (index != candidateIndex)
            {
                candidateIndex = index;
                pinnedCandidate = candidates[index].Item1;
                SetHighlight(candidates[index].Item1, candidates[index].Item2, hoverWindow);
            }
        }

        private static bool RoughlyEqual(Rectangle first, Rectangle second)
        {
            // True when every edge is within 4 px. For example, (0,0)-(100,100) and
            // (3,2)-(101,103) match, with edge gaps of 3, 2, 1 and 3.
            if (Math.Abs(first.Left - second.Left) <= 4 && Math.Abs(first.Top - second.Top) <= 4 && Math.Abs(first.Right - second.Right) <= 4)
            {
                return Math.Abs(first.Bottom - second.Bottom) <= 4;
            }

            return false;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // The wheel does not change candidates during a drag.
            if (!dragging)
            {
                StepCandidate((e.Delta > 0) ? 1 : (-1));
            }
        }

        private void SetHighlight(Rectangle bounds, string name, nint window)
        {
            // Updated even when the rectangle is unchanged, since scan results are matched against
            // this window.
            hoverWindow = window;
            if (bounds == hoverRect && name == hoverName)
            {
                return;
            }

            Invalidate(GetInvalidationRect(hoverRect));
            hoverRect = bounds;
            hoverName = name;
            Invalidate(GetInvalidationRect(hoverRect));
            Invalidate(GetHintBounds());
        }

        private Rectangle GetInvalidationRect(Rectangle bounds)
        {
            if (bounds.IsEmpty)
            {
                return Rectangle.Empty;
            }

            Rectangle rectangle = new Rectangle(bounds.X - screenBounds.X, bounds.Y - screenBounds.Y, bounds.Width, bounds.Height);
            // Covers the outline plus a full-width band from 48 px above the top to 56 px below
            // it, so the label repaints wherever it was placed or shifted. At 150% DPI the margin
            // is 12 and the band runs from 72 px above, 156 px tall.
            int margin = (int)Math.Ceiling(8f * DpiScale);
            rectangle.Inflate(margin, margin);
            return Rectangle.Union(rectangle, new Rectangle(0, rectangle.Y - (int)(48f * DpiScale), base.ClientSize.Width, (int)(104f * DpiScale)));
        }

        private void ScanLoop()
        {
            try
            {
                RegionExpander? expander = null;
                try
                {
                    if (pixels != null)
                    {
                        expander = new RegionExpander(pixels, pixelWidth, pixelHeight, pixelScale);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(LazyStringTable.GetString1439() + ex.Message);
                }

                // The expander holds what it needs, so the field is cleared to let the pixel copy
                // be collected. The volatile field carries the array from the constructor thread
                // to this one.
                pixels = null;
                while (!closing)
                {
                    scanSignal.WaitOne();
                    if (closing)
                    {
                        return;
                    }

                    (Point Point, nint Window, Rectangle Bounds, string Name)? request;
                    lock (pendingLock)
                    {
                        request = pending;
                        pending = null;
                    }

                    if (!request.HasValue)
                    {
                        continue;
                    }

                    var current = request.GetValueOrDefault();
                    List<(Rectangle, string)> list = new List<(Rectangle, string)> { (current.Bounds, current.Name) };
                    if (current.Window != IntPtr.Zero)
                    {
                        list.AddRange(CollectCandidates(current.Window, current.Bounds, current.Point));
                    }

                    if (expander != null)
                    {
                        // The expander works in bitmap coordinates, so the point is converted from
                        // screen coordinates and results are converted back.
                        Point point = new Point(current.Point.X - screenBounds.X, current.Point.Y - screenBounds.Y);
                        foreach (Rectangle item in expander.GetCandidateRegions(point))
                        {
                            Rectangle rectangle = new Rectangle(item.X + screenBounds.X, item.Y + screenBounds.Y, item.Width, item.Height);
                            if (rectangle.Contains(current.Point))
                            {
                                list.Add((rectangle, LazyStringTable.GetString0()));
                            }
                        }
                    }

                    List<(Rectangle, string)> unique = new List<(Rectangle, string)>();
                    // Keep candidates at least 10 px each way, ordered smallest area first, named
                    // before unnamed when the area is equal. Any entry within 4 px of one already
                    // kept is dropped, but its name fills in if the kept entry has none. So
                    // unique[0] is always the smallest region and the candidate index grows toward
                    // larger ones.
                    foreach (var candidate in list
                        .Where(c => c.Item1.Width >= 10 && c.Item1.Height >= 10)
                        .OrderBy(c => (long)c.Item1.Width * c.Item1.Height)
                        .ThenBy(c => string.IsNullOrEmpty(c.Item2) ? 1 : 0))
                    {
                        int index = unique.FindIndex(x => RoughlyEqual(x.Item1, candidate.Item1));
                        if (index < 0)
                        {
                            unique.Add(candidate);
                        }
                        else if (string.IsNullOrEmpty(unique[index].Item2) && !string.IsNullOrEmpty(candidate.Item2))
                        {
                            unique[index] = (unique[index].Item1, candidate.Item2);
                        }
                    }

                    if (!closing && unique.Count != 0)
                    {
                        nint window = current.Window;
                        try
                        {
                            // Each pass builds a new list, so handing unique to the UI thread
                            // leaves it with a single owner. BeginInvoke throws
                            // InvalidOperationException once the handle is gone, and the loop ends
                            // there.
                            BeginInvoke(new Action(() =>
                            {
                                // The result is stale if the top-level window changed or the
                                // cursor left the smallest region while the scan ran, so it is
                                // discarded. A fresher request is already pending in that case.
                                if (!closing && !dragging && hoverWindow == window && unique[0].Item1.Contains(Cursor.Position))
                                {
                                    ApplyCandidates(unique, window);
                                }
                            }));
                        }
                        catch (InvalidOperationException)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex2)
            {
                Logger.LogError(LazyStringTable.GetString1440() + ex2.Message);
            }
        }

        internal static (Rectangle, string) PickBestCandidate(nint window, Rectangle bounds, Point point)
        {
            List<(Rectangle, string)> list = CollectCandidates(window, bounds, point);
            if (list.Count != 0)
            {
                // Returns the smallest-area candidate, or an empty rectangle when there is none.
                return list.OrderBy(p => (long)p.Item1.Width * p.Item1.Height).First();
            }

            return (Rectangle.Empty, LazyStringTable.GetString0());
        }

        internal static List<(Rectangle, string)> CollectCandidates(nint window, Rectangle bounds, Point point)
        {
            List<(Rectangle, string)> results = new List<(Rectangle, string)>();
            // Calls into a hung window would block the scan thread, so it is skipped entirely.
            if (IsHungAppWindow(window))
            {
                return results;
            }

            void AddCandidate(Rectangle rect, string name)
            {
                // Candidates are clipped to the top-level bounds. Ones equal to those bounds are
                // dropped because the caller already lists them first.
                rect.Intersect(bounds);
                if (rect.Width >= 10 && rect.Height >= 10 && rect.Contains(point) && rect != bounds)
                {
                    results.Add((rect, name));
                }
            }

            nint deepest = window;
            try
            {
                nint parent = window;
                // The child walk is capped at 12 levels. The deepest child reached is the one the
                // accessibility hit test starts from.
                for (int i = 0; i < 12; i++)
                {
                    NativePoint clientPoint = new NativePoint
                    {
                        X = point.X,
                        Y = point.Y
                    };
                    // RealChildWindowFromPoint wants the point in the parent's client coordinates,
                    // so it is converted again at each level.
                    ScreenToClient(parent, ref clientPoint);
                    nint child = RealChildWindowFromPoint(parent, clientPoint);
                    if (child == IntPtr.Zero || child == parent || !IsWindowVisible(child) || IsHungAppWindow(child))
                    {
                        break;
                    }

                    if (GetWindowRect(child, out NativeRect rect))
                    {
                        AddCandidate(Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom), LazyStringTable.GetString0());
                    }

                    deepest = (parent = child);
                }
            }
            catch
            {
            }

            try
            {
                foreach (var (rectangle, name) in HitTestAccessible(deepest, point))
                {
                    AddCandidate(rectangle, name);
                }
            }
            catch (Exception ex) when (ex is COMException || ex is InvalidCastException || ex is ArgumentException || ex is UnauthorizedAccessException)
            {
            }

            return results;
        }

        private static List<(Rectangle, string)> HitTestAccessible(nint window, Point point)
        {
            List<(Rectangle, string)> list = new List<(Rectangle, string)>();
            Guid guid = typeof(IAccessible).GUID;
            // 4294967292u is OBJID_CLIENT (-4 as unsigned), the client-area accessible object.
            if (AccessibleObjectFromWindow(window, 4294967292u, ref guid, out object instance) != 0 || !(instance is IAccessible accessible))
            {
                return list;
            }

            List<object> acquired = new List<object> { accessible };
            try
            {
                // Limited to 40 levels, and it stops if an object returns itself, so a cyclic tree
                // cannot spin forever.
                for (int i = 0; i < 40; i++)
                {
                    // accHitTest takes screen coordinates. It returns null outside the object, an
                    // int child id for a simple element (a leaf, so the walk stops), or an
                    // IAccessible to descend into.
                    object hit = accessible.accHitTest(point.X, point.Y);
                    if (hit == null)
                    {
                        break;
                    }

                    if (hit is int childId)
                    {
                        var (childRect, childName) = GetAccessibleInfo(accessible, childId, Rectangle.Empty, LazyStringTable.GetString0());
                        if (!childRect.IsEmpty)
                        {
                            list.Add((childRect, childName));
                        }

                        break;
                    }

                    if (!(hit is IAccessible next) || next == accessible)
                    {
                        break;
                    }

                    acquired.Add(next);
                    var (rect, name) = GetAccessibleInfo(next, 0, Rectangle.Empty, LazyStringTable.GetString0());
                    if (!rect.IsEmpty)
                    {
                        list.Add((rect, name));
                    }

                    accessible = next;
                }
            }
            finally
            {
                // Every COM object obtained, the root included, is released here even if a hit
                // test throws.
                foreach (object item in acquired)
                {
                    try
                    {
                        if (Marshal.IsComObject(item))
                        {
                            Marshal.ReleaseComObject(item);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return list;
        }

        private static (Rectangle, string) GetAccessibleInfo(IAccessible accessible, int childId, Rectangle fallbackRect, string fallbackName)
        {
            try
            {
                // accLocation reports screen left, top, width and height. A zero or negative size
                // means no usable location, and the fallback is returned.
                accessible.accLocation(out int left, out int top, out int width, out int height, childId);
                if (width <= 0 || height <= 0)
                {
                    return (fallbackRect, fallbackName);
                }

                string name = LazyStringTable.GetString0();
                try
                {
                    name = accessible.get_accName(childId) ?? LazyStringTable.GetString0();
                }
                catch
                {
                }

                return (new Rectangle(left, top, width, height), name.Trim());
            }
            catch
            {
                return (fallbackRect, fallbackName);
            }
        }

        private float DpiScale => DeviceDpi / 96f;

        private Rectangle GetHintBounds()
        {
            int padding = (int)(20f * DpiScale);
            // Text is measured against at least 100 px so very narrow clients still get a size.
            // The box is centered 24 px (scaled) from the top.
            int maxWidth = Math.Max(100, base.ClientSize.Width - 2 * padding);
            Size size = TextRenderer.MeasureText(HintText, Font, new Size(maxWidth, 0), TextFormatFlags.WordBreak);
            int width = Math.Min(maxWidth, size.Width + 2 * padding);
            return new Rectangle((base.ClientSize.Width - width) / 2, (int)(24f * DpiScale), width, size.Height + (int)(16f * DpiScale));
        }

        private string HintText => prompt ?? LocalizationHelper.SelectByDirection(LazyStringTable.GetString1441(), LazyStringTable.GetString1442());

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Rectangle rectangle = (dragging ? dragRect : hoverRect);
            Rectangle local = new Rectangle(rectangle.X - screenBounds.X, rectangle.Y - screenBounds.Y, rectangle.Width, rectangle.Height);
            local.Intersect(base.ClientRectangle);
            Rectangle drawn = backdrop.DrawBackdrop(graphics, screenshot, base.ClientSize, e.ClipRectangle, local);
            if (!local.IsEmpty)
            {
                float penWidth = Math.Max(3f, 3f * DpiScale);
                using Pen pen = new Pen(Color.FromArgb(56, 189, 248), penWidth);
                // The pen is inset by half its width so the outline stays inside the region. At
                // 200% DPI the pen is 6 and the inset 3. Math.Max keeps tiny rectangles drawable.
                int inset = (int)Math.Ceiling(penWidth / 2f);
                graphics.DrawRectangle(pen, local.X + inset, local.Y + inset, Math.Max(1, local.Width - 2 * inset - 1), Math.Max(1, local.Height - 2 * inset - 1));
                string name = dragging ? LazyStringTable.GetString0() : hoverName;
                string text = (string.IsNullOrWhiteSpace(name) ? LazyStringTable.GetString0() : Truncate(name) + LazyStringTable.GetString1443()) + LazyStringTable.GetString1444() + rectangle.Width.ToString() + LazyStringTable.GetString177() + rectangle.Height.ToString() + LazyStringTable.GetString1444();
                Size size = TextRenderer.MeasureText(graphics, text, Font);
                int padding = (int)(8f * DpiScale);
                Rectangle label = new Rectangle(local.X, local.Y - size.Height - padding - (int)(4f * DpiScale), size.Width + 2 * padding, size.Height + padding);
                // A label that would go above the top edge is moved inside the region, and one
                // past the right edge is shifted left.
                if (label.Y < 0)
                {
                    label.Y = local.Y + (int)(6f * DpiScale);
                }

                if (label.Right > base.ClientSize.Width)
                {
                    label.X = Math.Max(0, base.ClientSize.Width - label.Width);
                }

                using (SolidBrush brush = new SolidBrush(Color.FromArgb(230, 14, 116, 144)))
                {
                    graphics.FillRectangle(brush, label);
                }

                TextRenderer.DrawText(graphics, text, Font, label, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            }

            Rectangle hint = GetHintBounds();
            // The hint is drawn only when it overlaps the area the backdrop just painted.
            if (hint.IntersectsWith(drawn))
            {
                using (SolidBrush brush2 = new SolidBrush(Color.FromArgb(225, 15, 23, 42)))
                {
                    graphics.FillRectangle(brush2, hint);
                }

                TextRenderer.DrawText(graphics, HintText, Font, hint, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | (LocalizationHelper.IsRightToLeft() ? TextFormatFlags.RightToLeft : ((TextFormatFlags)0)));
            }
        }

        private static string Truncate(string text)
        {
            if (text.Length <= 60)
            {
                return text;
            }

            // Results never exceed 57 characters plus the suffix.
            return text.Substring(0, 57) + LazyStringTable.GetString1445();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            mouseDown = true;
            // Screen coordinates from Cursor.Position are used throughout, matching the window
            // list and screenBounds.
            dragStart = Cursor.Position;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point cursor = Cursor.Position;
            if (mouseDown && !dragging && (Math.Abs(cursor.X - dragStart.X) > 5 || Math.Abs(cursor.Y - dragStart.Y) > 5))
            {
                dragging = true;
            }

            if (dragging)
            {
                // The +1 includes the pixel under both corners. Dragging from (10,10) to (20,15)
                // gives 11x6. The result is clipped to the screen.
                dragRect = Rectangle.Intersect(Rectangle.FromLTRB(Math.Min(dragStart.X, cursor.X), Math.Min(dragStart.Y, cursor.Y), Math.Max(dragStart.X, cursor.X) + 1, Math.Max(dragStart.Y, cursor.Y) + 1), screenBounds);
                Rectangle area = GetInvalidationRect(dragRect);
                // The union with the previous area erases the old outline. On the first drag frame
                // that is the hover highlight.
                Invalidate(Rectangle.Union(lastDragArea.IsEmpty ? GetInvalidationRect(hoverRect) : lastDragArea, area));
                lastDragArea = area;
                return;
            }

            UpdateHover(cursor);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right)
            {
                base.DialogResult = DialogResult.Cancel;
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            bool wasDragging = dragging;
            mouseDown = dragging = false;
            if (!wasDragging)
            {
                CommitHover();
                return;
            }

            SetSelection(dragRect);
            // Drags of 8 px or less in either direction leave the overlay open and repaint it.
            if (GetSelection().Width > 8 && GetSelection().Height > 8)
            {
                base.DialogResult = DialogResult.OK;
            }
            else
            {
                Invalidate();
            }
        }

        private void CommitHover()
        {
            if (!hoverRect.IsEmpty)
            {
                SetSelection(Rectangle.Intersect(hoverRect, screenBounds));
                // Unlike a small drag, a tiny hover region closes with Cancel.
                base.DialogResult = ((GetSelection().Width <= 8 || GetSelection().Height <= 8) ? DialogResult.Cancel : DialogResult.OK);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                base.DialogResult = DialogResult.Cancel;
                return true;
            }

            if (keyData == Keys.Return || keyData == Keys.Space)
            {
                CommitHover();
                return true;
            }

            // Up moves to a larger region and Down to a smaller one.
            if (keyData == Keys.Up)
            {
                StepCandidate(1);
                return true;
            }

            if (keyData == Keys.Down)
            {
                StepCandidate(-1);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        internal static List<(nint, Rectangle, string)> EnumerateWindows(Rectangle area)
        {
            int ownProcessId = Environment.ProcessId;
            List<(nint, Rectangle, string)> found = new List<(nint, Rectangle, string)>();
            // EnumWindows visits top-level windows from the top of the Z-order down, so the list
            // order gives UpdateHover the topmost window under a point. Returning true continues
            // enumeration, and per-window errors only skip that window.
            EnumWindows((hwnd, lParam) =>
            {
                try
                {
                    if (!IsWindowVisible(hwnd) || IsIconic(hwnd))
                    {
                        return true;
                    }

                    // -20 is GWL_EXSTYLE. 0x20 is WS_EX_TRANSPARENT, a click-through window the
                    // user cannot be pointing at.
                    int exStyle = GetWindowLong(hwnd, -20);
                    if ((exStyle & 0x20) != 0)
                    {
                        return true;
                    }

                    GetWindowThreadProcessId(hwnd, out int processId);
                    // Skips this process's own windows, the overlay itself among them.
                    if (processId == ownProcessId)
                    {
                        return true;
                    }

                    // Attribute 14 is DWMWA_CLOAKED. Cloaked windows are reported visible but are
                    // not drawn.
                    if (DwmGetWindowAttribute(hwnd, 14, out int cloaked, 4) == 0 && cloaked != 0)
                    {
                        return true;
                    }

                    // Layered windows using LWA_ALPHA (flag 2) with alpha below 10 are treated as
                    // invisible.
                    if ((exStyle & 0x80000) != 0 && GetLayeredWindowAttributes(hwnd, out _, out byte alpha, out uint flags) && (flags & 2) != 0 && alpha < 10)
                    {
                        return true;
                    }

                    // Attribute 9 is DWMWA_EXTENDED_FRAME_BOUNDS, which leaves out the drop
                    // shadow. GetWindowRect is the fallback when DWM fails.
                    if (DwmGetWindowAttribute(hwnd, 9, out NativeRect rect, Marshal.SizeOf<NativeRect>()) != 0 && !GetWindowRect(hwnd, out rect))
                    {
                        return true;
                    }

                    Rectangle rectangle = Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
                    if (rectangle.Width < 40 || rectangle.Height < 30 || !rectangle.IntersectsWith(area))
                    {
                        return true;
                    }

                    // 0x80 is WS_EX_TOOLWINDOW. Narrow tool windows are skipped.
                    if ((exStyle & 0x80) != 0 && rectangle.Width < 200)
                    {
                        return true;
                    }

                    StringBuilder title = new StringBuilder(256);
                    GetWindowText(hwnd, title, title.Capacity);
                    // Untitled windows covering the whole area with any of these extended style
                    // bits are skipped unless their class name matches one of the two listed.
                    if (rectangle.Contains(area) && title.Length == 0 && (exStyle & 0x08080088) != 0)
                    {
                        StringBuilder className = new StringBuilder(128);
                        GetClassName(hwnd, className, className.Capacity);
                        if (className.ToString() != LazyStringTable.GetString2394() && className.ToString() != LazyStringTable.GetString2395())
                        {
                            return true;
                        }
                    }

                    found.Add((hwnd, rectangle, title.ToString()));
                }
                catch
                {
                }

                return true;
            }, IntPtr.Zero);
            return found;
        }

        private bool MatchesPinned((Rectangle, string) candidate)
        {
            return RoughlyEqual(candidate.Item1, pinnedCandidate);
        }
    }
}
