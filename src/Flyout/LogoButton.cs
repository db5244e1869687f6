/*
 * Draws the tray logo control and builds the windows reached from it: the tray context menu, an
 * About window and a license window. LoadLogo reads an embedded icon resource once, keeps the
 * largest frame in a static field, and hands that one bitmap to both the logo control and the
 * About window. HoverFadeAnimator moves a 0–1 level toward a target on a timer, and
 * LogoButton.OnPaint reads that level to raise the logo and fade in a glow and shadow. MenuFactory
 * creates a fresh menu on each open and remembers the open menu and the last close time, so that
 * ToggleMenu can close it or reopen it. Every menu item and About button runs its action inside a
 * handler that passes exceptions to TrayApplicationContext.ReportError.
 */
namespace App.Flyout
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using App.Settings;
    using Resources;

    /// <summary>
    /// Owner-drawn tray logo that lifts on hover and can show a star badge.
    /// </summary>
    internal sealed class LogoButton : Control
    {
        /// <summary>
        /// Cached logo shared by every LogoButton and by the About window's picture box. It is
        /// filled on the first LoadLogo call, including with the fallback icon, so later calls
        /// never read the resource again.
        /// </summary>
        private static Bitmap _logo;
        private readonly HoverFadeAnimator _hover;
        /// <summary>
        /// Read at each paint. SetBadgeShown only stores it, so the star changes at the next
        /// repaint of the control.
        /// </summary>
        private bool _badgeShown;

        public LogoButton()
        {
            // The control paints itself fully in OnPaint, double-buffered to avoid flicker.
            // SupportsTransparentBackColor must be set before the transparent BackColor below is
            // assigned, or WinForms rejects it.
            SetStyle(
                ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.SupportsTransparentBackColor,
                true);

            BackColor = Color.Transparent;
            Cursor = Cursors.Hand;
            AccessibleName = LazyStringTable.GetString134();
            AccessibleRole = AccessibleRole.ButtonMenu;
            // The control is reached by the mouse only and is skipped in keyboard tab order.
            TabStop = false;
            // The animator subscribes to this control's mouse and Disposed events, so it needs no
            // further wiring or disposal here.
            _hover = new HoverFadeAnimator(this);
        }

        /// <summary>
        /// Returns the cached bitmap if one exists. Otherwise it copies the embedded resource into
        /// memory, picks its largest frame and caches it. A missing resource, a null result from
        /// ExtractLargestImage, or an exception all end with the stock application icon being
        /// cached instead, so callers always get a non-null bitmap.
        /// </summary>
        public static Bitmap LoadLogo()
        {
            if (_logo != null)
            {
                return _logo;
            }

            try
            {
                using (Stream resource = typeof(LogoButton).Assembly.GetManifestResourceStream(LazyStringTable.GetString135()))
                {
                    if (resource != null)
                    {
                        using (MemoryStream buffer = new MemoryStream())
                        {
                            // ExtractLargestImage indexes into a byte array, so the whole resource
                            // stream is copied into memory first.
                            resource.CopyTo(buffer);
                            _logo = ExtractLargestImage(buffer.ToArray());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. Execution then continues to the fallback below.
                Logger.LogError(LazyStringTable.GetString136() + ex.Message);
            }

            return _logo ?? (_logo = SystemIcons.Application.ToBitmap());
        }

        /// <summary>
        /// Reads the data as an ICO file: a 6-byte header whose bytes 4–5 hold the entry count,
        /// then 16-byte directory entries. In each entry byte 0 is the width, bytes 8–11 the image
        /// length and bytes 12–15 its offset. Only the width is compared. Returns null when the
        /// count is zero.
        /// </summary>
        private static Bitmap ExtractLargestImage(byte[] data)
        {
            int count = BitConverter.ToUInt16(data, 4);
            int bestIndex = -1;
            int bestSize = 0;

            for (int i = 0; i < count; i++)
            {
                // In the ICO format a width byte of 0 means 256. With entries of width 16, 32 and
                // 0, the third wins with size 256. Because the test is strictly greater, the first
                // of several equal-width entries is kept.
                int size = ((data[6 + 16 * i] == 0) ? 256 : data[6 + 16 * i]);
                if (size > bestSize)
                {
                    bestSize = size;
                    bestIndex = i;
                }
            }

            if (bestIndex < 0)
            {
                return null;
            }

            // Both values sit in the chosen directory entry: entry 2 starts at 6 + 32 = 38, so its
            // length is read at 46 and its offset at 50.
            int length = BitConverter.ToInt32(data, 6 + 16 * bestIndex + 8);
            int offset = BitConverter.ToInt32(data, 6 + 16 * bestIndex + 12);
            // The bytes 0x89 0x50 open the PNG signature. A PNG frame is decoded directly from its
            // slice of the buffer.
            if (data[offset] == 0x89 && data[offset + 1] == 0x50)
            {
                using (MemoryStream pngStream = new MemoryStream(data, offset, length))
                using (Image image = Image.FromStream(pngStream))
                {
                    // The image is copied into a new Bitmap because the decoded Image and its
                    // stream are disposed when the using blocks end.
                    return new Bitmap(image);
                }
            }

            // A non-PNG frame is loaded through Icon, which receives the whole file and is asked
            // for the chosen size so it picks that frame.
            using (MemoryStream iconStream = new MemoryStream(data))
            using (Icon icon = new Icon(iconStream, bestSize, bestSize))
            {
                return icon.ToBitmap();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            // Hover level 0–1 scales a lift of up to 3 logical pixels. The logo is drawn that far
            // above centre.
            float lift = _hover.GetLevel() * LogicalToDeviceUnits(3);
            // For example, a 40×40 control at 96 DPI gives size 32 and bounds X = 4. At full hover
            // Y is 4 − 3 = 1.
            float size = (float)Math.Min(base.Width, base.Height) - (float)LogicalToDeviceUnits(8);
            RectangleF bounds = new RectangleF(((float)base.Width - size) / 2f, ((float)base.Height - size) / 2f - lift, size, size);

            // Glow and shadow are skipped entirely when the level is 0, so a control that is not
            // hovered draws only the logo.
            if (_hover.GetLevel() > 0f)
            {
                // Glow alpha rises from 0 to 36 with the level and uses the theme text colour. It
                // is an ellipse 5 logical pixels larger than the logo on each side.
                using (SolidBrush glowBrush = new SolidBrush(Color.FromArgb((int)(36f * _hover.GetLevel()), ThemeManager.TextColor)))
                {
                    graphics.FillEllipse(glowBrush, RectangleF.Inflate(bounds, LogicalToDeviceUnits(5), LogicalToDeviceUnits(5)));
                }

                using (SolidBrush shadowBrush = new SolidBrush(Color.FromArgb((int)(60f * _hover.GetLevel()), 0, 0, 0)))
                {
                    // Shadow is a flat ellipse 70% of the logo's width, centred horizontally (0.15
                    // inset each side). It sits just under the lifted logo and moves down by 40%
                    // of the lift as the logo rises, so the gap grows with hover.
                    graphics.FillEllipse(shadowBrush, bounds.X + size * 0.15f, (float)bounds.Bottom + lift * 0.4f, size * 0.7f, LogicalToDeviceUnits(4));
                }
            }

            // Called on every paint. After the first call this only returns the cached bitmap.
            graphics.DrawImage(LoadLogo(), bounds);

            if (!IsBadgeShown())
            {
                return;
            }

            // Star outer radius is 20% of the logo size with a floor of 5 pixels: a 32-pixel logo
            // gives 6.4.
            float radius = Math.Max(5f, size * 0.2f);
            // The centre sits 0.8 radius in from the logo's top corner: the top-right corner
            // normally, the top-left when RightToLeft is Yes.
            float centerX = ((base.RightToLeft == RightToLeft.Yes) ? (bounds.X + radius * 0.8f) : (bounds.Right - radius * 0.8f));
            float centerY = bounds.Y + radius * 0.8f;
            PointF[] points = new PointF[10];
            for (int i = 0; i < 10; i++)
            {
                // Ten vertices start straight up (−π/2) and step 36° each. Even indices take the
                // outer radius and odd ones 45% of it, which gives a five-pointed star.
                double angle = -(Math.PI / 2) + (double)i * Math.PI / 5.0;
                float pointRadius = ((i % 2 == 0) ? radius : (radius * 0.45f));
                points[i] = new PointF(centerX + (float)(pointRadius * Math.Cos(angle)), centerY + (float)(pointRadius * Math.Sin(angle)));
            }

            using Pen pen = new Pen(ThemeManager.SurfaceColor, Math.Max(2f, radius * 0.35f))
            {
                LineJoin = System.Drawing.Drawing2D.LineJoin.Round
            };
            // The outline is stroked before the fill. The fill covers the inner half of the
            // stroke, so only an outer rim in the surface colour remains, separating the star from
            // the logo.
            graphics.DrawPolygon(pen, points);
            using SolidBrush starBrush = new SolidBrush(Color.FromArgb(251, 191, 36));
            graphics.FillPolygon(starBrush, points);
        }

        public bool IsBadgeShown()
        {
            return _badgeShown;
        }

        public void SetBadgeShown(bool shown)
        {
            _badgeShown = shown;
        }
    }
    /// <summary>
    /// Drives a hover level between 0 and 1 for one owner control. Mouse enter and leave set the
    /// target, a 15 ms UI timer moves the level toward it, and each tick repaints the owner.
    /// Disposing the owner disposes the timer.
    /// </summary>
    internal sealed class HoverFadeAnimator : IDisposable
    {
        private readonly Control _owner;

        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer
        {
            Interval = 15
        };

        /// <summary>
        /// Either 0 or 1 in this code, set by FadeTo from the mouse handlers.
        /// </summary>
        private float _target;

        private float _level;

        public float GetLevel()
        {
            return _level;
        }

        private void SetLevel(float level)
        {
            _level = level;
        }

        public HoverFadeAnimator(Control owner)
        {
            _owner = owner;
            owner.MouseEnter += OnMouseEnter;
            owner.MouseLeave += OnMouseLeave;
            owner.Disposed += OnOwnerDisposed;
            _timer.Tick += OnTick;
        }

        /// <summary>
        /// When Windows UI effects are off, the level jumps straight to the target with a single
        /// repaint. Otherwise the timer animates it. Starting an already running timer keeps it
        /// running, so retargeting mid-fade just reverses direction.
        /// </summary>
        private void FadeTo(float target)
        {
            _target = target;
            if (SystemInformation.UIEffectsEnabled)
            {
                _timer.Start();
            }
            else
            {
                SetLevel(target);
                _owner.Invalidate();
            }
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }

        private void OnMouseEnter(object sender, EventArgs e)
        {
            FadeTo(1f);
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            FadeTo(0f);
        }

        private void OnOwnerDisposed(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// The level moves 0.14 per tick and is clamped at the target. From 0 to 1 this takes 8
        /// ticks, 0.98 after seven and then clamped to 1, about 120 ms at the nominal interval.
        /// </summary>
        private void OnTick(object sender, EventArgs e)
        {
            float step = 0.14f;
            SetLevel((_target > GetLevel()) ? Math.Min(_target, GetLevel() + step) : Math.Max(_target, GetLevel() - step));

            // Exact float equality is reliable here because Math.Min or Math.Max returns the
            // target value itself on the final step.
            if (GetLevel() == _target)
            {
                _timer.Stop();
            }

            // A tick can still arrive while the owner is being torn down, and invalidating a
            // disposed control would throw.
            if (!_owner.IsDisposed)
            {
                _owner.Invalidate();
            }
        }
    }
    /// <summary>
    /// Builds and shows the tray context menu.
    /// </summary>
    internal static class MenuFactory
    {
        /// <summary>
        /// Most recently shown menu. The Closed handler clears it only if it still refers to that
        /// same menu.
        /// </summary>
        private static ContextMenuStrip _openMenu;

        /// <summary>
        /// Environment.TickCount64 at the last menu close. ToggleMenu compares it against the
        /// current tick count.
        /// </summary>
        private static long _lastClosedTicks;

        /// <summary>
        /// Builds a new menu on every call, shows it under the anchor and returns it. The menu
        /// disposes itself after closing, so callers should not keep the returned reference.
        /// </summary>
        public static ContextMenuStrip ShowMenu(TrayApplicationContext context, Control anchor)
        {
            ContextMenuStrip contextMenuStrip = new ContextMenuStrip
            {
                RightToLeft = (LocalizationHelper.IsRightToLeft() ? RightToLeft.Yes : RightToLeft.No)
            };
            contextMenuStrip.ShowImageMargin = false;
            contextMenuStrip.Font = FontScaling.CreateTrackedFont(10f, FontStyle.Regular);
            contextMenuStrip.Closed += (object sender, ToolStripDropDownClosedEventArgs e) =>
            {
                // Disposal is posted with BeginInvoke rather than done inline. This lets the
                // remaining Closed handlers, including the one below, finish before the strip is
                // disposed.
                contextMenuStrip.BeginInvoke(contextMenuStrip.Dispose);
            };

            // Non-clickable bold header made of concatenated localized text and the AppInfo
            // version text, followed by a separator.
            ToolStripLabel headerLabel = new ToolStripLabel(LazyStringTable.GetString137() + LocalizationHelper.SelectByDirection(LazyStringTable.GetString138(), LazyStringTable.GetString139()) + AppInfo.GetVersionText())
            {
                Font = FontScaling.CreateTrackedFont(10.5f, FontStyle.Bold),
                Padding = new Padding(4, 6, 4, 6)
            };
            contextMenuStrip.Items.Add(headerLabel);
            contextMenuStrip.Items.Add(new ToolStripSeparator());

            AddItem(contextMenuStrip, LocalizationHelper.SelectByDirection(LazyStringTable.GetString140(), LazyStringTable.GetString141()), delegate
            {
                AboutForm.ShowAboutDialog(context, anchor.FindForm());
            });
            AddItem(contextMenuStrip, LazyStringTable.GetString142() + LocalizationHelper.SelectByDirection(LazyStringTable.GetString143(), LazyStringTable.GetString144()), delegate
            {
                InfoDialog.OpenOrActivate(anchor.FindForm());
            });
            AddItem(contextMenuStrip, LocalizationHelper.SelectByDirection(LazyStringTable.GetString145(), LazyStringTable.GetString146()), delegate
            {
                // This item, the next one and the one after the separator all pass the same
                // GetString176 value to OpenPath.
                TrayApplicationContext.OpenPath(LazyStringTable.GetString176(), false);
            });
            AddItem(contextMenuStrip, LocalizationHelper.SelectByDirection(LazyStringTable.GetString147(), LazyStringTable.GetString148()), delegate
            {
                TrayApplicationContext.OpenPath(LazyStringTable.GetString176(), false);
            });
            contextMenuStrip.Items.Add(new ToolStripSeparator());
            AddItem(contextMenuStrip, LocalizationHelper.SelectByDirection(LazyStringTable.GetString149(), LazyStringTable.GetString150()), delegate
            {
                TrayApplicationContext.OpenPath(LazyStringTable.GetString176(), false);
            });
            AddItem(contextMenuStrip, LocalizationHelper.SelectByDirection(LazyStringTable.GetString151(), LazyStringTable.GetString152()), delegate
            {
                LicenseForm.ShowLicenseDialog(anchor.FindForm());
            });
            contextMenuStrip.Items.Add(new ToolStripSeparator());
            AddItem(contextMenuStrip, LocalizationHelper.SelectByDirection(LazyStringTable.GetString153(), LazyStringTable.GetString154()), delegate
            {
                // AddItem returns the created item, so the exit entry can be given the danger
                // colour inline.
                context.Exit();
            }).ForeColor = ThemeManager.DangerLightColor;

            contextMenuStrip.AutoClose = true;
            contextMenuStrip.Closed += (object sender, ToolStripDropDownClosedEventArgs e) =>
            {
                // Records the close time for ToggleMenu and forgets the menu if it is still the
                // current one.
                _lastClosedTicks = Environment.TickCount64;
                if (_openMenu == contextMenuStrip)
                {
                    _openMenu = null;
                }
            };
            _openMenu = contextMenuStrip;

            // In right-to-left layouts the menu is anchored at the anchor's right edge and opens
            // leftward, otherwise at its left edge opening rightward. In both cases it sits 2
            // pixels below the anchor.
            Point point = new Point(LocalizationHelper.IsRightToLeft() ? anchor.Width : 0, anchor.Height + 2);
            contextMenuStrip.Show(anchor, point, LocalizationHelper.IsRightToLeft() ? ToolStripDropDownDirection.BelowLeft : ToolStripDropDownDirection.BelowRight);
            return contextMenuStrip;
        }

        /// <summary>
        /// Closes the menu if it is showing, otherwise opens a new one. A click that arrives within
        /// 250 ms of a close does nothing. This keeps the click that auto-closed the menu on its
        /// way to the anchor from immediately reopening it.
        /// </summary>
        public static void ToggleMenu(TrayApplicationContext context, Control anchor)
        {
            if (_openMenu != null && _openMenu.Visible)
            {
                _openMenu.Close();
            }
            else if (Environment.TickCount64 - _lastClosedTicks >= 250)
            {
                ShowMenu(context, anchor);
            }
        }

        /// <summary>
        /// Appends a padded item and returns it for further styling. The click handler wraps the
        /// action so an exception goes to TrayApplicationContext.ReportError instead of escaping
        /// the menu's event handler.
        /// </summary>
        private static ToolStripMenuItem AddItem(ContextMenuStrip menu, string text, Action action)
        {
            ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(text)
            {
                Padding = new Padding(4, 5, 4, 5)
            };
            toolStripMenuItem.Click += delegate
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    TrayApplicationContext.ReportError(ex);
                }
            };
            menu.Items.Add(toolStripMenuItem);
            return toolStripMenuItem;
        }
    }
    /// <summary>
    /// About window showing product, version, build date and links.
    /// </summary>
    internal sealed class AboutForm : Form
    {
        /// <summary>
        /// Single open About window. It is cleared in FormClosed so the next request builds a new
        /// one.
        /// </summary>
        private static AboutForm _instance;

        /// <summary>
        /// A second request while the window exists only activates it. Otherwise a new modeless
        /// window is shown, owned by the given form.
        /// </summary>
        public static void ShowAboutDialog(TrayApplicationContext context, Form owner)
        {
            if (_instance != null && !_instance.IsDisposed)
            {
                _instance.Activate();
                return;
            }

            _instance = new AboutForm(context);
            _instance.FormClosed += delegate
            {
                _instance = null;
            };
            _instance.Show(owner);
        }

        /// <summary>
        /// Builds a fixed 500×500 logical window holding one top-down flow panel. Every row is
        /// given the same content width and centres its own content.
        /// </summary>
        internal AboutForm(TrayApplicationContext context)
        {
            Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString155(), LazyStringTable.GetString156()) + LazyStringTable.GetString134();
            base.Icon = context.GetAppIcon();
            AutoScaleMode = AutoScaleMode.Dpi;
            Font = FontScaling.CreateTrackedFont(10f, FontStyle.Regular);
            BackColor = ThemeManager.ControlBackground;
            ForeColor = ThemeManager.TextColor;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            RightToLeft = (LocalizationHelper.IsRightToLeft() ? RightToLeft.Yes : RightToLeft.No);
            RightToLeftLayout = LocalizationHelper.IsRightToLeft();
            KeyPreview = true;
            ThemeManager.HookForm(this);
            // ClientSize is set before building content because the width below is derived from
            // it.
            ClientSize = LogicalToDeviceUnits(new Size(500, 500));

            FlowLayoutPanel contentPanel = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                BackColor = ThemeManager.ControlBackground,
                Padding = new Padding(LogicalToDeviceUnits(28), LogicalToDeviceUnits(22), LogicalToDeviceUnits(28), LogicalToDeviceUnits(16))
            };

            // Usable width inside the panel's padding. At 96 DPI this is 500 − (28 + 28) = 444.
            int width = ClientSize.Width - contentPanel.Padding.Horizontal;
            contentPanel.Controls.Add(new PictureBox
            {
                Image = LogoButton.LoadLogo(),
                SizeMode = PictureBoxSizeMode.Zoom,
                Size = LogicalToDeviceUnits(new Size(72, 72)),
                Margin = new Padding((width - LogicalToDeviceUnits(72)) / 2, 0, 0, LogicalToDeviceUnits(8)),
                BackColor = ThemeManager.ControlBackground
            });
            AddLabel(LazyStringTable.GetString134(), 15f, FontStyle.Bold, ThemeManager.TextColor, 34, width, contentPanel);
            string text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString157(), LazyStringTable.GetString158());
            // Second line joins localized text, the AppInfo version text, a separator string and
            // the localized text selected just above.
            AddLabel(LocalizationHelper.SelectByDirection(LazyStringTable.GetString138(), LazyStringTable.GetString139()) + AppInfo.GetVersionText() + LazyStringTable.GetString159() + text, 10f, FontStyle.Regular, ThemeManager.MutedTextColor, 24, width, contentPanel);
            // Build date is formatted with a pattern from the string table.
            AddLabel(LocalizationHelper.SelectByDirection(LazyStringTable.GetString160(), LazyStringTable.GetString161()) + AppInfo.GetBuildDate().ToString(LazyStringTable.GetString162()), 9f, FontStyle.Regular, ThemeManager.MutedTextColor, 22, width, contentPanel);
            AddLabel(AppInfo.GetLocalizedLabel(), 10f, FontStyle.Regular, ThemeManager.TextColor, 26, width, contentPanel);
            LinkLabel linkLabel = new LinkLabel
            {
                Text = LazyStringTable.GetString163(),
                AutoSize = false,
                Width = width,
                Height = LogicalToDeviceUnits(24),
                TextAlign = ContentAlignment.MiddleCenter,
                LinkColor = ThemeManager.PrimaryColor,
                ActiveLinkColor = ThemeManager.PrimaryColor,
                BackColor = ThemeManager.ControlBackground,
                Margin = new Padding(0, 0, 0, LogicalToDeviceUnits(2))
            };
            linkLabel.LinkClicked += delegate
            {
                TrayApplicationContext.OpenPath(LazyStringTable.WO(), false);
            };
            contentPanel.Controls.Add(linkLabel);

            LinkLabel linkLabel2 = new LinkLabel
            {
                Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString164(), LazyStringTable.GetString165()),
                AutoSize = false,
                Width = width,
                Height = LogicalToDeviceUnits(22),
                TextAlign = ContentAlignment.MiddleCenter,
                Font = FontScaling.CreateTrackedFont(8.5f, FontStyle.Regular),
                LinkColor = ThemeManager.MutedTextColor,
                ActiveLinkColor = ThemeManager.PrimaryColor,
                BackColor = ThemeManager.ControlBackground,
                Margin = new Padding(0, 0, 0, LogicalToDeviceUnits(12))
            };
            // Only the substring matching the link word is clickable. If that word is missing from
            // the text, the whole text stays the link.
            int linkStart = linkLabel2.Text.IndexOf(LazyStringTable.GetString166());
            if (linkStart >= 0)
            {
                linkLabel2.LinkArea = new LinkArea(linkStart, LazyStringTable.GetString166().Length);
            }
            linkLabel2.LinkClicked += delegate
            {
                TrayApplicationContext.OpenPath(LazyStringTable.Wo(), false);
            };
            contentPanel.Controls.Add(linkLabel2);

            FlowLayoutPanel buttonRow = new FlowLayoutPanel
            {
                FlowDirection = FlowDirection.LeftToRight,
                WrapContents = false,
                AutoSize = true,
                BackColor = ThemeManager.ControlBackground,
                Margin = new Padding(0, LogicalToDeviceUnits(16), 0, 0)
            };
            AddButton(LocalizationHelper.SelectByDirection(LazyStringTable.GetString145(), LazyStringTable.GetString146()), delegate
            {
                TrayApplicationContext.OpenPath(LazyStringTable.GetString176(), false);
            }, primary: true, buttonRow);
            AddButton(LocalizationHelper.SelectByDirection(LazyStringTable.GetString151(), LazyStringTable.GetString167()), ShowLicense, primary: false, buttonRow);
            AddButton(LocalizationHelper.SelectByDirection(LazyStringTable.GetString168(), LazyStringTable.GetString169()), Close, primary: false, buttonRow);
            // Total width of the button row, margins included. At 96 DPI each button is 138 + 4 +
            // 4 = 146, so three make 438.
            int buttonsWidth = buttonRow.Controls.Cast<Control>().Sum(delegate(Control control)
            {
                return control.Width + control.Margin.Horizontal;
            });
            // Centres the row: (444 − 438) / 2 = 3 at 96 DPI. Math.Max stops a row wider than the
            // content from getting a negative margin. This replaces the margin set when the panel
            // was created, keeping its 16-pixel top.
            buttonRow.Margin = new Padding(Math.Max(0, (width - buttonsWidth) / 2), LogicalToDeviceUnits(16), 0, 0);
            contentPanel.Controls.Add(buttonRow);
            base.Controls.Add(contentPanel);
        }

        /// <summary>
        /// Escape closes the window. Returning true marks the key as handled so it goes no further.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Fixed-size centred label. The height is in logical units and scaled here, while the
        /// width is already in device pixels. UseMnemonic is off so an ampersand in the text shows
        /// literally.
        /// </summary>
        private Label AddLabel(string text, float fontSize, FontStyle fontStyle, Color color, int height, int width, FlowLayoutPanel panel)
        {
            Label label = new Label
            {
                Text = text,
                Font = FontScaling.CreateTrackedFont(fontSize, fontStyle),
                ForeColor = color,
                AutoSize = false,
                Width = width,
                Height = LogicalToDeviceUnits(height),
                TextAlign = ContentAlignment.MiddleCenter,
                BackColor = ThemeManager.ControlBackground,
                Margin = System.Windows.Forms.Padding.Empty,
                UseMnemonic = false
            };
            panel.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// Adds a fixed-size rounded button. Primary buttons get the theme primary fill with white
        /// text, and others only a border. Clicks are wrapped so exceptions go to
        /// TrayApplicationContext.ReportError.
        /// </summary>
        private RoundedButton AddButton(string text, Action action, bool primary, FlowLayoutPanel panel)
        {
            RoundedButton button = new RoundedButton
            {
                Text = text,
                BackColor = ThemeManager.ControlBackground,
                Size = LogicalToDeviceUnits(new Size(138, 38)),
                Margin = new Padding(LogicalToDeviceUnits(4))
            };
            if (primary)
            {
                button.SetNormalBackColor(ThemeManager.PrimaryColor);
                button.SetTextColor(Color.White);
            }
            else
            {
                button.SetBorderColor(ThemeManager.BorderColor);
            }

            button.Click += delegate
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    TrayApplicationContext.ReportError(ex);
                }
            };
            panel.Controls.Add(button);
            return button;
        }

        private void ShowLicense()
        {
            LicenseForm.ShowLicenseDialog(this);
        }
    }
    /// <summary>
    /// License text window loaded from an embedded resource.
    /// </summary>
    internal sealed class LicenseForm : Form
    {
        /// <summary>
        /// No instance tracking: each call opens another license window owned by the given form.
        /// </summary>
        public static void ShowLicenseDialog(Form owner)
        {
            new LicenseForm().Show(owner);
        }

        internal LicenseForm()
        {
            // Title is localized text joined with the same string used for the logo's accessible
            // name.
            Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString170(), LazyStringTable.GetString171()) + LazyStringTable.GetString134();
            AutoScaleMode = AutoScaleMode.Dpi;
            Font = FontScaling.CreateTrackedFont(10f, FontStyle.Regular);
            BackColor = ThemeManager.ControlBackground;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            MinimizeBox = false;
            KeyPreview = true;
            ThemeManager.HookForm(this);
            ClientSize = LogicalToDeviceUnits(new Size(720, 620));

            RichTextBox richTextBox = new RichTextBox
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                BorderStyle = BorderStyle.None,
                BackColor = Color.White,
                DetectUrls = true
            };
            // DetectUrls turns URLs in the text into links, and a clicked link's text is passed
            // straight to OpenPath.
            richTextBox.LinkClicked += delegate(object sender, LinkClickedEventArgs e)
            {
                TrayApplicationContext.OpenPath(e.LinkText, false);
            };

            try
            {
                // The resource is loaded as RTF. A missing resource shows localized text instead,
                // and any exception is logged and replaced with fallback text, so the window still
                // opens.
                using (Stream stream = typeof(LicenseForm).Assembly.GetManifestResourceStream(LazyStringTable.GetString172()))
                {
                    if (stream != null)
                    {
                        richTextBox.LoadFile(stream, RichTextBoxStreamType.RichText);
                    }
                    else
                    {
                        richTextBox.Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString173(), LazyStringTable.GetString174());
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(LazyStringTable.GetString175() + ex.Message);
                richTextBox.Text = LazyStringTable.GetString176();
            }

            // White panel whose padding acts as a margin around the borderless text box, which
            // fills it.
            Panel panel = new Panel
            {
                Dock = DockStyle.Fill,
                BackColor = Color.White,
                Padding = new Padding(LogicalToDeviceUnits(22), LogicalToDeviceUnits(16), LogicalToDeviceUnits(22), LogicalToDeviceUnits(16))
            };
            panel.Controls.Add(richTextBox);
            Controls.Add(panel);
        }

        /// <summary>
        /// Same Escape handling as AboutForm: close the window and report the key as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
