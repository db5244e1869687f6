using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using App.Access;
using App.Flyout;
using static App.Flyout.LocalizationHelper;
using static Resources.LazyStringTable;

namespace App.Settings
{
    // نافذة التهيئة مع غلاف تنقل جانبي
    internal sealed class SettingsForm : Form
    {
        private readonly TrayApplicationContext _app;
        /// <summary>
        /// Source of the loaded values and the target of Save.
        /// </summary>
        private readonly AppSettings _settings;
        private Panel? _currentPage;
        private readonly Panel _navPanel = new();
        /// <summary>
        /// Built pages, cached by category key.
        /// </summary>
        private readonly Dictionary<string, Panel> _pages = new();

        private readonly Panel _pageHost = new() { Dock = DockStyle.Fill };

        /// <summary>
        /// Nav buttons, by category key, for highlighting the current page.
        /// </summary>
        private readonly Dictionary<string, ActionButton> _navButtons = new();

        private readonly Dictionary<string, string> _hotkeys;
        /// <summary>
        /// Capture boxes on the current hotkey page, used for focus checks.
        /// </summary>
        private readonly Dictionary<string, TextBox> _hotkeyBoxes = new();
        private Label? _hotkeyStatus;
        /// <summary>
        /// The running layout cursor shared by the row helpers.
        /// </summary>
        private int _y;
        private Control? _layoutTarget;
        private string _themeName;
        private string _accentColor;
        private string _surfaceColor;
        private string _cursorStyle;
        private int _themeMode;
        private bool _drawingTextEnglish;
        private bool _launchAtStartup;
        /// <summary>
        /// Opens the GetString980 page unless another is selected before the form is shown.
        /// </summary>
        private string _currentPageKey = GetString980();
        private readonly Panel _header = new() { Dock = DockStyle.Top };
        /// <summary>
        /// Tiles refreshed when the header caption changes. Cleared when the GetString980 page is
        /// rebuilt.
        /// </summary>
        private readonly List<ActionTile> _tiles = new();
        private bool _screenshotToClipboard;
        private string _videoQuality;
        private string _audioQuality;
        private string _videoCodec;
        private string _language;
        private string _tileCaption;
        private string _screenshotFolder;
        private string _videoFolder;
        private string _drawingMode;
        private string _audioFormat;
        private string? _videoSpeakerDevice;
        private string? _videoMicDevice;
        private int _videoFrameRate;
        private int _videoScale;
        private int _videoSpeakerVolume;
        private int _videoMicVolume;
        private int _brushSize;
        private int _lineWidth;
        private int _blurStrength;
        private int _arrowWidth;
        private int _shapeWidth;
        private int _textSize;
        private int _highlighterSize;

        private readonly Dictionary<string, int> _toolSizes;
        /// <summary>
        /// Tool sizes edited this session. Only these are written on save.
        /// </summary>
        private readonly HashSet<string> _changedToolSizes = new();
        private string _cameraDevice;
        private bool _videoCaptureCursor;
        private bool _cameraEnabled;
        private bool _videoSystemAudio;
        private bool _videoMicAudio;
        private bool _videoMixedAudio;
        private bool _videoShowTimer;
        private bool _primarySoundEnabled;
        private bool _secondarySoundEnabled;
        private bool _loopSoundEnabled;
        private bool _excludeFromCapture;
        private bool _audioSystemAudio;
        private bool _audioMicAudio;
        private string? _audioSpeakerDevice;
        private string? _audioMicDevice;
        private int _audioSpeakerVolume;
        private int _audioMicVolume;
        private int _primarySoundVolume;
        private int _secondarySoundVolume;
        private int _loopSoundVolume;
        /// <summary>
        /// The 150 ms debounce for resize rebuilds.
        /// </summary>
        private readonly System.Windows.Forms.Timer _resizeTimer = new() { Interval = 150 };
        private bool _shown;
        /// <summary>
        /// The client size the cached pages were built for.
        /// </summary>
        private Size _builtSize;
        /// <summary>
        /// The current nav resize handler, kept so it can be detached.
        /// </summary>
        private EventHandler? _navResizeHandler;
        /// <summary>
        /// The DPI the navigation was last built for.
        /// </summary>
        private int _builtDpi;
        private RoundedButton? _saveButton;
        private RoundedButton? _cancelButton;
        private RoundedButton? _headerPickerButton;
        /// <summary>
        /// Range hints for the spinners.
        /// </summary>
        private readonly ToolTip _spinnerTips = new() { InitialDelay = 300 };
        private SegmentedTabs? _headerTabs;
        /// <summary>
        /// Hints for the colour swatches.
        /// </summary>
        private readonly ToolTip _swatchTips = new() { InitialDelay = 300 };
        private Label? _titleLabel;
        private Panel? _titleAccent;
        /// <summary>
        /// Keyed by speakers (true) or microphones (false).
        /// </summary>
        private readonly Dictionary<bool, List<string[]>> _deviceCache = new();

        /// <summary>
        /// Loads every setting into a field. Nothing is written back until Save.
        /// </summary>
        public SettingsForm(TrayApplicationContext app)
        {
            _app = app;
            _settings = app.GetSettings();

            _themeName = _settings.GetThemeName();
            // Null colours and camera are normalised to GetString0, so later comparisons and
            // swatch matching see one "default" value.
            _accentColor = _settings.GetAccentColor() ?? GetString0();
            _themeMode = _settings.GetThemeMode();
            _surfaceColor = _settings.GetSurfaceColor() ?? GetString0();
            _cursorStyle = _settings.GetCursorStyle();
            _drawingTextEnglish = _settings.GetDrawingTextEnglish();
            _launchAtStartup = _settings.GetLaunchAtStartup();
            _videoQuality = _settings.GetVideoQuality();
            _audioQuality = _settings.GetAudioQuality();
            _videoCodec = _settings.GetVideoCodec();
            _screenshotToClipboard = _settings.GetScreenshotToClipboard();
            // Language is one of the values compared in Save to decide on a theme refresh.
            _language = _settings.GetLanguage();
            _tileCaption = _settings.GetTileCaption();

            _screenshotFolder = _settings.GetScreenshotFolder();
            _videoFolder = _settings.GetVideoFolder();
            _drawingMode = _settings.GetDrawingMode();
            _audioFormat = _settings.GetAudioFormat();
            _videoSpeakerDevice = _settings.GetVideoSpeakerDevice();
            _videoMicDevice = _settings.GetVideoMicDevice();
            _videoFrameRate = _settings.GetVideoFrameRate();
            _videoScale = _settings.GetVideoScale();
            _videoSpeakerVolume = _settings.GetVideoSpeakerVolume();
            _videoMicVolume = _settings.GetVideoMicVolume();
            _videoCaptureCursor = _settings.GetVideoCaptureCursor();
            _cameraEnabled = _settings.GetCameraEnabled();

            _cameraDevice = _settings.GetCameraDevice() ?? GetString0();
            _videoSystemAudio = _settings.GetVideoSystemAudio();
            _videoMicAudio = _settings.GetVideoMicAudio();
            _videoMixedAudio = _settings.GetVideoMixedAudio();
            _videoShowTimer = _settings.GetVideoShowTimer();

            _audioSystemAudio = _settings.GetAudioSystemAudio();
            _audioMicAudio = _settings.GetAudioMicAudio();
            _audioSpeakerDevice = _settings.GetAudioSpeakerDevice();
            _audioMicDevice = _settings.GetAudioMicDevice();
            _audioSpeakerVolume = _settings.GetAudioSpeakerVolume();
            _audioMicVolume = _settings.GetAudioMicVolume();
            _primarySoundEnabled = _settings.GetPrimarySoundEnabled();
            _secondarySoundEnabled = _settings.GetSecondarySoundEnabled();
            _loopSoundEnabled = _settings.GetLoopSoundEnabled();
            _primarySoundVolume = _settings.GetPrimarySoundVolume();

            _secondarySoundVolume = _settings.GetSecondarySoundVolume();
            _loopSoundVolume = _settings.GetLoopSoundVolume();
            _excludeFromCapture = _settings.GetExcludeFromCapture();
            _brushSize = _settings.GetBrushSize();
            _lineWidth = _settings.GetLineWidth();
            _blurStrength = _settings.GetBlurStrength();
            _arrowWidth = _settings.GetArrowWidth();
            _shapeWidth = _settings.GetShapeWidth();
            // Copies are taken so edits stay local until Save, and closing without saving discards
            // them.
            _toolSizes = new Dictionary<string, int>(_settings.GetToolSizes());
            _textSize = _settings.GetTextSize();
            _highlighterSize = _settings.GetHighlighterSize();
            _hotkeys = new Dictionary<string, string>(_settings.GetHotkeys());
            // The title is composed here once, so it does not follow a later language change until
            // the form is reopened.
            Text = SelectByDirection(GetString993(), GetString994()) + GetString134();
            Icon = app.GetAppIcon();
            AutoScaleMode = AutoScaleMode.Dpi;
            Font = UiFont(10F);
            BackColor = ThemeManager.ControlBackground;
            ForeColor = ThemeManager.TextColor;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.Sizable;
            // Theme hooks are attached before the colour-dependent children are built.
            ThemeManager.HookForm(this);
            MaximizeBox = true;
            MinimizeBox = true;
            KeyPreview = true;
            RightToLeft = IsRtl ? RightToLeft.Yes : RightToLeft.No;
            // Sizing runs after the font and DPI scaling mode are set, so logical units convert at
            // the right scale.
            SizeToScreen();
            // The nav panel docks to the reading-start side.
            _navPanel.Dock = IsRtl
                ? DockStyle.Right
                : DockStyle.Left;
            _navPanel.BackColor = ThemeManager.SurfaceColor;
            // Paints the divider line.
            _navPanel.Paint += OnNavPaint;
            BuildNavigation();
            _header.BackColor = ThemeManager.ControlBackground;
            _header.Paint += OnHeaderPaint;
            // Re-lays the header on every resize.
            _header.Resize += OnHeaderResize;
            var content = new Panel { Dock = DockStyle.Fill, BackColor = ThemeManager.ControlBackground };
            _pageHost.BackColor = ThemeManager.ControlBackground;
            // The header is added after the fill host, so docking gives the header the top strip
            // first.
            content.Controls.Add(_pageHost);
            content.Controls.Add(_header);
            Controls.Add(content);
            // The nav panel is added last, so it docks before the content fills the rest.
            Controls.Add(_navPanel);
            // The first page build is deferred until the form is shown.
            Shown += OnFormShown;
            _resizeTimer.Tick += OnResizeTimerTick;
        }

        /// <summary>
        /// Returns the native focused window. ProcessCmdKey maps it back to a control.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus")]
        private static extern nint GetFocusedHandle();

        // معيار التخطيط المنعكس لـ RTL. العناصر الفرعية تُعلن دوماً باتجاه LTR
        // (X من اليسار) — يقلب هذا فقط النافذة/اللوحات الرئيسية لتبدأ من اليمين.
        private bool IsRtl => LocalizationHelper.IsRightToLeft();

        // راحة DPI
        private int SideMargin => LogicalToDeviceUnits(26);

        /// <summary>
        /// Builders lay out into _layoutTarget when one is set, otherwise into the current page.
        /// The current page must exist whenever a builder runs.
        /// </summary>
        private Control LayoutTarget => _layoutTarget ?? _currentPage!;

        /// <summary>
        /// The content width is the available width less a margin on each side.
        /// </summary>
        private int ContentWidth => AvailableWidth - 2 * SideMargin;

        /// <summary>
        /// When laying out on the page itself, the width is reduced by any excess of the system
        /// scroll-bar width over the width at this DPI, never by a negative amount. Other targets
        /// use their full client width.
        /// </summary>
        private int AvailableWidth => LayoutTarget.ClientSize.Width -
                             (LayoutTarget == _currentPage ? Math.Max(0, SystemInformation.VerticalScrollBarWidth - SystemInformation.GetVerticalScrollBarWidthForDpi(DeviceDpi)) : 0);

        /// <summary>
        /// Rows are always computed left-to-right. In RTL this flips the rectangle horizontally
        /// within the given width. Example: width 600, bounds X 26 and width 100 gives X 474.
        /// </summary>
        private Rectangle Mirror(Rectangle bounds, int width) => IsRtl
            ? new Rectangle(width - bounds.Right, bounds.Y, bounds.Width, bounds.Height)
            : bounds;
        /// <summary>
        /// Mirrors against AvailableWidth, so callers must have already set the layout target they
        /// are adding to.
        /// </summary>
        private Rectangle Mirror(Rectangle bounds) => Mirror(bounds, AvailableWidth);

        private Font UiFont(float size, FontStyle style = FontStyle.Regular) => FontScaling.CreateTrackedFont(size, style);

        /// <summary>
        /// The muted colour is blended toward the text colour, more strongly in dark mode (0.45
        /// against 0.35).
        /// </summary>
        private static Color MutedColor => ThemeManager.Blend(ThemeManager.MutedTextColor, ThemeManager.TextColor, ThemeManager.IsDarkMode() ? 0.45F : 0.35F);

        /// <summary>
        /// Keys listed in SecondaryKeys get no nav button. ShowPage redirects them.
        /// </summary>
        private static IEnumerable<(string Key, string Icon, Color Color)> VisibleCategories =>
            Categories.Where(t => !AppDefaults.SecondaryKeys.Contains(t.Key));

        // ── التنقل (اللوحة اليسرى) ────────────────────────────────
        private static string CategoryTitle(string key) => key switch
        {
            _ when key == GetString979() => SelectByDirection(GetString982(), GetString979()),
            _ when key == GetString980() => SelectByDirection(GetString983(), GetString980()),
            _ when key == GetString981() => SelectByDirection(GetString984(), GetString985()),
            _ when key == GetString288() => SelectByDirection(GetString986(), GetString987()),
            _ when key == GetString289() => SelectByDirection(GetString988(), GetString989()),
            _ when key == GetString287() => SelectByDirection(GetString990(), GetString287()),
            _ when key == GetString141() => SelectByDirection(GetString140(), GetString141()),
            _ => SelectByDirection(GetString991(), GetString992()),
        };

        /// <summary>
        /// Computes chrome as window size minus client size, so the requested client area plus
        /// borders fits on screen.
        /// </summary>
        private void SizeToScreen()
        {
            // Sized against the working area of the monitor under the cursor, which is where the
            // window opens. Example: a 1366×728 working area at 96 DPI keeps the 900 width, and
            // the height becomes min(680, 728 - 20 - chrome height).
            var workingArea = Screen.FromPoint(Cursor.Position).WorkingArea;
            var preferred = LogicalToDeviceUnits(new Size(900, 680));
            var chrome = Size - ClientSize;
            ClientSize = new Size(Math.Min(preferred.Width, workingArea.Width - chrome.Width),
                                  Math.Min(preferred.Height, workingArea.Height - 20 - chrome.Height));
            // The minimum size never exceeds the working area, so a small screen can still hold
            // the window.
            MinimumSize = new Size(Math.Min(LogicalToDeviceUnits(900), workingArea.Width),
                                   Math.Min(LogicalToDeviceUnits(500), workingArea.Height));
        }

        // إعادة التخطيط عند تغيير الحجم — إدراج مؤجل بعد التوقف بحيث لا يُكلف السحب إعادة بناء متكررة
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The timer is restarted on every resize after the first show, so the rebuild runs
            // once, 150 ms after the last size change. Minimising is ignored, since pages built
            // for a zero-size client would be useless.
            if (_shown && WindowState != FormWindowState.Minimized)
            {
                _resizeTimer.Stop();
                _resizeTimer.Start();
            }
        }

        // انسَ الصفحات المبنية — عند عودة التخطيط تكون قديمة
        private void RebuildPages()
        {
            // Every cached page except the visible one is disposed. The visible panel is kept
            // under its key and rebuilt in place by ShowPage with keepScroll and rebuild set, so
            // the scroll position survives.
            foreach (var page in _pages.Values)
                if (page != _currentPage) { _pageHost.Controls.Remove(page); page.Dispose(); }
            var current = _currentPage;
            _pages.Clear();
            if (current != null)
                _pages[_currentPageKey] = current;
            ShowPage(_currentPageKey, true, true);
        }

        /// <summary>
        /// Rebuilds navigation if the real DPI differs from the DPI it was built with.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The first BuildNavigation runs in the constructor, before a handle exists, when
            // DeviceDpi may not yet match the monitor. Navigation is rebuilt once the real DPI is
            // known.
            if (DeviceDpi != _builtDpi)
            {
                Logger.LogInfo(GetString995() + DeviceDpi.ToString() + GetString996() + _builtDpi.ToString() + GetString997());
                BuildNavigation();
            }
        }

        /// <summary>
        /// Schedules a rebuild after a DPI change.
        /// </summary>
#if !MONO
        protected override void OnDpiChanged(DpiChangedEventArgs e)
        {
            base.OnDpiChanged(e);
            try
            {
                // Deferred with BeginInvoke so the rebuild runs after WinForms has finished
                // rescaling for the new DPI. Exceptions are swallowed so a DPI change during
                // teardown cannot fail.
                if (IsHandleCreated)
                    BeginInvoke(new Action(ApplyDpiChange));
            }
            catch { }
        }
#endif

        private void BuildNavigation()
        {
            _builtDpi = DeviceDpi;
            // The controls are copied to an array first, because removing from the collection
            // while enumerating it is not allowed. Each is disposed to free its handle and font.
            foreach (var control in _navPanel.Controls.Cast<Control>().ToArray())
            {
                _navPanel.Controls.Remove(control);
                control.Dispose();
            }
            _navButtons.Clear();

            int textWidth = 0;
            // The nav width follows the widest bold category title at this control's DPI. Example:
            // a 150 px title gives max(180, 66 + 150) = 216, and the panel is 20 wider.
            using (var font = FontScaling.CreateFontForControl(this, 11F, FontStyle.Bold))
                foreach (var category in VisibleCategories)
                    textWidth = Math.Max(textWidth, TextRenderer.MeasureText(CategoryTitle(category.Key), font, Size.Empty, TextFormatFlags.NoPrefix).Width);
            var navWidth = Math.Max(LogicalToDeviceUnits(180),
                                    LogicalToDeviceUnits(66) + textWidth);
            _navPanel.Width = navWidth + LogicalToDeviceUnits(20);
            // Buttons are placed by LayoutButtons, not by scrolling.
            _navPanel.AutoScroll = false;

            var title = new Label
            {
                Text = SelectByDirection(GetString374(), GetString375()),
                Font = UiFont(14F, FontStyle.Bold), ForeColor = ThemeManager.TextColor,
                AutoSize = false,
                Bounds = new Rectangle(LogicalToDeviceUnits(16), LogicalToDeviceUnits(18),
                                       LogicalToDeviceUnits(170), LogicalToDeviceUnits(34)),
                TextAlign = ContentAlignment.MiddleLeft,
                BackColor = ThemeManager.SurfaceColor,
                RightToLeft = RightToLeft
            };
            _navPanel.Controls.Add(title);

            // Starting positions are only provisional, since LayoutButtons resets them.
            int y = LogicalToDeviceUnits(66);
            foreach (var (key, icon, color) in VisibleCategories)
            {
                string pageKey = key;
                var button = new ActionButton();
                button.SetIconText(icon);
                button.Text = CategoryTitle(pageKey);
                button.SetIconColor(color);
                button.BackColor = ThemeManager.SurfaceColor;
                button.RightToLeft = RightToLeft;
                button.SetIsPrimary(pageKey == _currentPageKey);
                button.Bounds = new Rectangle(LogicalToDeviceUnits(10), y,
                                              LogicalToDeviceUnits(180), LogicalToDeviceUnits(46));
                // pageKey is a per-iteration copy, so each button's lambda opens its own page.
                button.Click += (_, _) => ShowPage(pageKey);
                _navPanel.Controls.Add(button);
                _navButtons[pageKey] = button;
                y += LogicalToDeviceUnits(52);
            }

            void LayoutButtons()
            {
                // Buttons share the panel height minus 112 logical units of title and footer. Each
                // step is clamped to between 34 and 52. Example: 8 buttons in 500 px gives (500 -
                // 112) / 8 = 48. The button height then loses min(6, 48 / 8) = 6, giving 42.
                int step = Math.Clamp((_navPanel.ClientSize.Height - LogicalToDeviceUnits(112))
                                      / Math.Max(1, _navButtons.Count),
                                      LogicalToDeviceUnits(34), LogicalToDeviceUnits(52));
                // The height is a little smaller than the step, which leaves a gap between
                // buttons.
                int height = step - Math.Min(LogicalToDeviceUnits(6), step / 8);
                // The width never exceeds navWidth or the panel's client width less 20.
                int width = Math.Min(navWidth, _navPanel.ClientSize.Width - LogicalToDeviceUnits(20));
                int top = LogicalToDeviceUnits(66);
                foreach (var (key, _, _) in VisibleCategories)
                {
                    if (_navButtons.TryGetValue(key, out var button))
                    {
                        // Only visible categories that have a button are placed, in category
                        // order.
                        button.Bounds = new Rectangle(LogicalToDeviceUnits(10), top, width, height);
                        top += step;
                    }
                }
            }

            // The previous resize handler is detached before a new one is attached. Otherwise each
            // rebuild would stack another layout pass that captures stale locals.
            if (_navResizeHandler != null)
                _navPanel.Resize -= _navResizeHandler;
            _navResizeHandler = (_, _) => LayoutButtons();
            _navPanel.Resize += _navResizeHandler;
            // Run once now, because the panel may not resize again after a rebuild.
            LayoutButtons();
            // The version footer docks to the bottom, under the buttons.
            _navPanel.Controls.Add(new Label
            {
                Text = SelectByDirection(GetString138(), GetString139()) + AppInfo.GetVersionText(),
                ForeColor = MutedColor, BackColor = ThemeManager.SurfaceColor,
                Font = UiFont(8.5F), AutoSize = false,
                RightToLeft = RightToLeft,
                TextAlign = ContentAlignment.MiddleLeft,
                Dock = DockStyle.Bottom,
                Height = LogicalToDeviceUnits(40),
                Padding = new Padding(LogicalToDeviceUnits(16), 0,
                                      LogicalToDeviceUnits(10), 0)
            });
        }

        private RoundedButton CreateHeaderButton(string iconKey, string text, bool primary, int width, Action onClick)
        {
            var button = new RoundedButton();
            button.SetIconKey(iconKey);
            button.Text = text;
            button.BackColor = ThemeManager.ControlBackground;
            button.RightToLeft = RightToLeft;
            button.Font = UiFont(10.5F, primary ? FontStyle.Bold : FontStyle.Regular);
            // Header buttons are 42 units tall. Only the primary one gets the gradient fill and
            // white text.
            button.Size = LogicalToDeviceUnits(new Size(width, 42));
            if (primary)
            {
                button.SetFillColor(ThemeManager.PrimaryColor);
                button.SetGradientColor(Color.FromArgb(96, 165, 250));
                button.SetTextColor(Color.White); button.SetIconColor(Color.White);
            }
            else button.SetBorderColor(ThemeManager.BorderColor);
            button.Click += (_, _) => onClick();
            return button;
        }

        // ── عنوان الصفحة ────────────────────────────────────────
        private void BuildHeader(string key, Color accent)
        {
            // The header is rebuilt on every page switch, with old controls disposed. Tab and
            // picker references are reset to null so LayoutHeader skips the tab row.
            foreach (var control in _header.Controls.Cast<Control>().ToArray())
            {
                _header.Controls.Remove(control);
                control.Dispose();
            }

            _headerTabs = null;
            _headerPickerButton = null;
            _titleAccent = new Panel { BackColor = accent };
            _titleLabel = new Label
            {
                Text = CategoryTitle(key), Font = UiFont(15F, FontStyle.Bold),
                ForeColor = ThemeManager.TextColor, BackColor = ThemeManager.ControlBackground,
                AutoSize = false,
                TextAlign = ContentAlignment.MiddleLeft,
                RightToLeft = RightToLeft,
                AutoEllipsis = true
            };
            // Save closes through SaveAndClose. Cancel closes without writing.
            _saveButton = CreateHeaderButton(GetString998(), SelectByDirection(GetString201(), GetString202()), true, 116, SaveAndClose);
            _cancelButton = CreateHeaderButton(GetString0(), SelectByDirection(GetString508(), GetString509()), false, 100, Close);
            _header.Controls.AddRange(new Control[] { _titleAccent, _titleLabel, _saveButton, _cancelButton });

            // The header's fixed height matches the headerHeight used in LayoutHeader.
            _header.Height = LogicalToDeviceUnits(72);
            LayoutHeader();
        }

        private void LayoutHeader()
        {
            // The Resize event can fire before the first BuildHeader, when no header controls
            // exist yet.
            if (_titleLabel == null) return;
            int width = _header.ClientSize.Width;
            int margin = SideMargin;
            int gap = LogicalToDeviceUnits(10);
            int headerHeight = LogicalToDeviceUnits(72);
            int buttonHeight = _saveButton!.Height;
            int buttonTop = (headerHeight - buttonHeight) / 2;
            // The save button sits at the far edge and cancel sits just inside it. The title label
            // takes what is left, at least 10 px. All positions are mirrored against the header's
            // own width, not the page width.
            _saveButton.Bounds = Mirror(new Rectangle(width - margin - _saveButton.Width, buttonTop, _saveButton.Width, buttonHeight), width);
            _cancelButton!.Bounds = Mirror(new Rectangle(width - margin - _saveButton.Width - gap - _cancelButton.Width, buttonTop, _cancelButton.Width, buttonHeight), width);
            int titleRight = width - margin - _saveButton.Width - gap - _cancelButton.Width - gap;
            _titleAccent!.Bounds = Mirror(new Rectangle(margin, (headerHeight - LogicalToDeviceUnits(26)) / 2,
                                          LogicalToDeviceUnits(4), LogicalToDeviceUnits(26)), width);
            int titleX = margin + LogicalToDeviceUnits(12);
            _titleLabel.Bounds = Mirror(new Rectangle(titleX, LogicalToDeviceUnits(8),
                                         Math.Max(10, titleRight - titleX), headerHeight - LogicalToDeviceUnits(16)), width);
            if (_headerTabs != null)
            {
                // The tabs row starts 6 units above the header's 72-unit height, so it overlaps
                // the bottom edge.
                int tabsTop = headerHeight - LogicalToDeviceUnits(6);
                int tabsHeight = LogicalToDeviceUnits(46);
                _headerPickerButton!.Bounds = Mirror(new Rectangle(width - margin - _headerPickerButton.Width,
                    tabsTop + (tabsHeight - buttonHeight) / 2, _headerPickerButton.Width, buttonHeight), width);
                _headerTabs.Bounds = Mirror(new Rectangle(margin, tabsTop, LogicalToDeviceUnits(300), tabsHeight), width);
            }
        }

        // ── تنقل الصفحة ────────────────────────────────────
        private void ShowPage(string key) => ShowPage(key, false);

        /// <summary>
        /// Switches to the page, building or rebuilding it as needed.
        /// </summary>
        private void ShowPage(string key, bool keepScroll, bool rebuild = false)
        {
            // Unknown or hidden keys fall back. GetString999 is redirected to the GetString981
            // page, and anything else goes to GetString980, the same key _currentPageKey starts
            // with.
            if (!VisibleCategories.Any(t => t.Key == key)) key = key == GetString999() ? GetString981() : GetString980();

            // Scroll is kept only when asked and only for the page already shown. The offset is
            // negated because AutoScrollPosition reports negative coordinates once scrolled.
            int scroll = keepScroll && key == _currentPageKey && _currentPage != null ? -_currentPage.AutoScrollPosition.Y : 0;
            // Focus is moved off a capture box before rebuilding, and hotkeys are resumed
            // explicitly. Disposing the box would otherwise skip its Leave handler and leave
            // global hotkeys paused.
            if (_hotkeyBoxes.Values.Any(box => box.Focused))
            { _app.SetHotkeysPaused(false); _pageHost.Focus(); }

            // Drawing is suspended on the whole form until this method returns, so the remove,
            // build and show sequence paints once.
            using var freeze = RedrawHelper.SuspendDrawing(this);

            // After the first show, a client size different from the one the pages were laid out
            // for makes every cached page stale. All are discarded, including the current one, so
            // the target page is rebuilt at the new width.
            if (_shown && ClientSize != _builtSize && _pages.Count > 0)
            {
                foreach (var stale in _pages.Values.ToArray())
                { _pageHost.Controls.Remove(stale); stale.Dispose(); }
                _pages.Clear();
                _currentPage = null;
            }

            _currentPageKey = key;
            foreach (var (navKey, button) in _navButtons)
            {
                button.SetIsPrimary(navKey == key);
                button.Invalidate();
            }

            // The key was validated above, so First always finds a match.
            var accent = Categories.First(t => t.Key == key).Color;
            _layoutTarget = null;
            BuildHeader(key, accent);

            // Always called with headerPart true and force false, which returns at once.
            if (key == GetString980())
                BuildAppearancePage(true, false);

            _pages.TryGetValue(key, out var page);
            // A page is built when asked to, when it was never built, or when it was disposed.
            // Otherwise the cached panel is only shown again, with its controls and state intact.
            bool build = rebuild || page == null || page.IsDisposed;
            if (build)
            {
                // A forced rebuild replaces the cached panel, so the old one is removed and
                // disposed before the new one takes its key.
                if (_pages.TryGetValue(key, out var old))
                { _pageHost.Controls.Remove(old); old.Dispose(); }
                page = new Panel
                {
                    Dock = DockStyle.Fill,
                    AutoScroll = true,
                    BackColor = ThemeManager.ControlBackground,
                    Visible = false
                };
                _pageHost.Controls.Add(page);
                _pages[key] = page;
            }
            foreach (var other in _pages.Values)
                if (other != page)
                    other.Visible = false;
            // Only one page is visible, and the shown page is brought to the front.
            _currentPage = page; page!.Visible = true; page.BringToFront();

            if (build)
            {
                page.SuspendLayout();
                // These collections belong to the page being rebuilt. Clearing them drops
                // references to controls already disposed above, so rebuilt rows register afresh.
                if (key == GetString992()) { _hotkeyBoxes.Clear(); _hotkeyStatus = null; }
                if (key == GetString980()) _tiles.Clear();
                // _y is the running vertical cursor shared by every Add* helper. Each builder
                // appends downward from this top padding.
                _y = LogicalToDeviceUnits(14);
                switch (key)
                {
                    case {} when key == GetString979(): BuildGeneralPage(); break;
                    case {} when key == GetString980(): BuildAppearancePage(false, true); break;
                    case {} when key == GetString981(): BuildScreenshotPage(); break;
                    case {} when key == GetString288(): BuildVideoPage(); break;
                    case {} when key == GetString289(): BuildAudioPage(); break;
                    case {} when key == GetString287(): BuildDrawingPage(); break;
                    case {} when key == GetString141(): BuildAboutPage(); break;
                    default: BuildHotkeysPage(); break;
                }
                // A 1×1 spacer at the final _y gives AutoScroll a bottom edge, so the last row can
                // scroll fully into view.
                page.Controls.Add(new Panel { Bounds = new Rectangle(0, _y, 1, 1), BackColor = ThemeManager.ControlBackground });
                page.ResumeLayout();
            }
            // The scroll position is restored after the build, when the content height is known.
            if (scroll > 0) page.AutoScrollPosition = new Point(0, scroll);
            // Records the size these pages were built for. OnResizeTimerTick and the next ShowPage
            // compare against it.
            _builtSize = ClientSize;
        }

        /// <summary>
        /// Logo, version, licence state and action links.
        /// </summary>
        private void BuildAboutPage()
        {
            // The short-delay schedule is set each time this page is built.
            IntegrityScheduler.ScheduleShortDelay();
            int logoSize = LogicalToDeviceUnits(64);
            LayoutTarget.Controls.Add(new PictureBox
            {
                Image = LogoButton.LoadLogo(), SizeMode = PictureBoxSizeMode.Zoom,
                BackColor = ThemeManager.ControlBackground,
                Bounds = Mirror(new Rectangle(SideMargin, _y, logoSize, logoSize))
            });
            int textX = SideMargin + logoSize + LogicalToDeviceUnits(14);
            // The text column starts right of the logo with a 14-unit gap.
            int textWidth = ContentWidth - logoSize - LogicalToDeviceUnits(14);
            string productName = LicenseManager.GetProductName();
            LayoutTarget.Controls.Add(CreateLabel(GetString134(),
                Mirror(new Rectangle(textX, _y + LogicalToDeviceUnits(2), textWidth, LogicalToDeviceUnits(30))),
                ThemeManager.TextColor, 14F, FontStyle.Bold));
            LayoutTarget.Controls.Add(CreateLabel(SelectByDirection(GetString138(), GetString139()) + AppInfo.GetVersionText()
                + GetString159() + productName + GetString159() + SelectByDirection(GetString1000(), GetString1001()) + AppInfo.GetBuildDate().ToString(GetString162()),
                Mirror(new Rectangle(textX, _y + LogicalToDeviceUnits(34), textWidth, LogicalToDeviceUnits(22))),
                MutedColor, 9.5F));
            // The divider comes after the logo block.
            _y += logoSize + LogicalToDeviceUnits(16);
            LayoutTarget.Controls.Add(new Panel
            {
                Bounds = new Rectangle(SideMargin, _y, ContentWidth, 1),
                BackColor = ThemeManager.BorderColor
            });
            _y += LogicalToDeviceUnits(8);

            // The result is not used here. The call only runs for its effects.
            LicenseManager.IsLicensed();
            string hardwareId = GetString0();
            try
            {
                // A hardware ID failure is logged, and the page still builds.
                hardwareId = LicenseManager.GetHardwareId();
            }
            catch (Exception ex)
            {
                Logger.LogError(GetString1002() + ex.Message);
            }
            string overrideKey = LicenseManager.GetOverrideKey();
            if (overrideKey != null)
                AddActionRow(GetString0(), overrideKey, SelectByDirection(GetString1003(), GetString1004()), SelectByDirection(GetString1005(), GetString1006()),
                    Color.FromArgb(245, 158, 11), () => TrayApplicationContext.OpenLink(GetString284(), false));
            else AddActionRow(GetString1007(), SelectByDirection(GetString143(), GetString144()), SelectByDirection(GetString1008(), GetString1009()), SelectByDirection(GetString1010(), GetString1011()),
                   Color.FromArgb(245, 158, 11), () => InfoDialog.OpenOrActivate(this));
            AddActionRow(GetString1012(), SelectByDirection(GetString145(), GetString146()), SelectByDirection(GetString1013(), GetString1014()), SelectByDirection(GetString1015(), GetString1016()),
               Color.FromArgb(59, 130, 246), () => TrayApplicationContext.OpenLink(GetString176(), false));
            AddActionRow(GetString1017(), SelectByDirection(GetString147(), GetString148()), SelectByDirection(GetString1018(), GetString1019()), SelectByDirection(GetString1020(), GetString1021()),
               Color.FromArgb(168, 85, 247), () => TrayApplicationContext.OpenLink(GetString176(), false));
            AddActionRow(GetString1022(), SelectByDirection(GetString149(), GetString150()), SelectByDirection(GetString1023(), GetString1024()), SelectByDirection(GetString1025(), GetString1026()),
                Color.FromArgb(20, 184, 166), () => TrayApplicationContext.OpenLink(GetString176(), false));
            AddActionRow(GetString1027(), SelectByDirection(GetString151(), GetString152()), SelectByDirection(GetString1028(), GetString1029()), SelectByDirection(GetString1030(), GetString1031()),
                Color.FromArgb(100, 116, 139), () => LicenseForm.ShowLicenseDialog(this));
            AddActionRow(GetString1032(), SelectByDirection(GetString153(), GetString1033()), SelectByDirection(GetString1034(), GetString1035()), SelectByDirection(GetString1036(), GetString154()),
                ThemeManager.DangerLightColor, () => { Close(); _app.Quit(); });
        }

        /// <summary>
        /// The language, startup and reset options, followed by tool links.
        /// </summary>
        private void BuildGeneralPage()
        {
            // The chosen value is kept in _language and applied only through Save.
            var languageTabs = CreateSegmented(new[] { (GetString331(), GetString1037()), (GetString893(), GetString1038()) }, _language, SetLanguage);
            languageTabs.Font = UiFont(12.5F, FontStyle.Bold);
            AddFixedWidthRow(SelectByDirection(GetString1039(), GetString904()), languageTabs, 320);

            AddRow(SelectByDirection(GetString1040(), GetString1041()), SelectByDirection(GetString1042(), GetString1043()),
                CreateToggle(_launchAtStartup, SetLaunchAtStartup), true);
            AddActionRow(GetString1044(), SelectByDirection(GetString1045(), GetString1046()), SelectByDirection(GetString1047(), GetString1048()), SelectByDirection(GetString1049(), GetString1050()),
                Color.FromArgb(239, 68, 68), ResetToDefaults);
            // A small gap precedes the section caption.
            _y += LogicalToDeviceUnits(4);
            LayoutTarget.Controls.Add(CreateLabel(SelectByDirection(GetString1051(), GetString1052()),
                Mirror(new Rectangle(SideMargin, _y, ContentWidth, LogicalToDeviceUnits(24))),
                MutedColor, 9.5F, FontStyle.Bold));
            _y += LogicalToDeviceUnits(24);
            AddActionRow(GetString1053(), SelectByDirection(GetString1054(), GetString1055()), SelectByDirection(GetString1056(), GetString1057()), SelectByDirection(GetString1058(), GetString1059()),
                Color.FromArgb(249, 115, 22), OpenRegionPicker);
            AddActionRow(GetString378(), SelectByDirection(GetString1060(), GetString1061()), SelectByDirection(GetString1062(), GetString1063()), SelectByDirection(GetString1064(), GetString1065()),
                Color.FromArgb(148, 163, 184), () => TrayApplicationContext.OpenLink(StoragePaths.GetLogFilePath(), false));
        }

        /// <summary>
        /// Folder, clipboard, sounds, and per-tool size spinners.
        /// </summary>
        private void BuildScreenshotPage()
        {
            AddFolderRow(SelectByDirection(GetString1066(), GetString1067()), GetScreenshotFolder, SetScreenshotFolder);
            AddRow(SelectByDirection(GetString1068(), GetString1069()), SelectByDirection(GetString1070(), GetString1071()),
                CreateToggle(_screenshotToClipboard, SetScreenshotToClipboard), true);
            AddSoundRow(SelectByDirection(GetString1072(), GetString1073()), SelectByDirection(GetString1074(), GetString1075()),
                SoundPlayback.SoundChannel.Primary, _primarySoundEnabled, SetPrimarySoundEnabled, _primarySoundVolume, SetPrimarySoundVolume);
            AddSoundRow(SelectByDirection(GetString1076(), GetString1077()), SelectByDirection(GetString1078(), GetString1079()),
                SoundPlayback.SoundChannel.Secondary, _secondarySoundEnabled, SetSecondarySoundEnabled, _secondarySoundVolume, SetSecondarySoundVolume);
            Color toolColor = CategoryColors.Get(GetString489());
            AddSubheading(SelectByDirection(GetString1080(), GetString1081()), toolColor);
            AddToolSizeRow(GetString894(), GetString1082() + NumberFormatting.ResolveLocalizedText(GetString894()), GetString0());
            AddToolSizeRow(GetString896(), GetString1082() + SelectByDirection(GetString1083(), GetString1084()), GetString1085());
            AddToolSizeRow(GetString13(), GetString1086() + NumberFormatting.ResolveLocalizedText(GetString13()), GetString0());
            AddToolSizeRow(GetString491(), GetString1087() + NumberFormatting.ResolveLocalizedText(GetString491()), GetString0());
            AddToolSizeRow(GetString493(), GetString1088() + NumberFormatting.ResolveLocalizedText(GetString493()), GetString0());
            AddToolSizeRow(GetString8(), GetString1089() + SelectByDirection(GetString1090(), GetString1091()), GetString0());
            AddToolSizeRow(GetString895(), GetString1092() + SelectByDirection(GetString1093(), GetString1094()), GetString0());
        }

        /// <summary>
        /// A labelled spinner in its own row panel.
        /// </summary>
        private void AddSpinnerRow(string label, int min, int max, int value, Action<int> onChange, string suffix = "")
        {
            var row = new Panel { BackColor = ThemeManager.ControlBackground };
            // The tooltip shows the allowed range, so users see the limits before typing.
            var spinner = new NumericSpinner(min, max, value, suffix);
            spinner.ApplyAccessibleName(label);
            spinner.ValueBox().Font = UiFont(11F);
            spinner.Size = LogicalToDeviceUnits(new Size(200, 34));
            // The spinner docks to the reading-start side of its row panel.
            spinner.Dock = IsRtl ? DockStyle.Right : DockStyle.Left;
            // The change callback is wired before the row is laid out.
            spinner.AddValueChanged(onChange);
            _spinnerTips.SetToolTip(spinner.ValueBox(), min.ToString() + GetString1095() + max.ToString() + suffix);
            row.Controls.Add(spinner);
            AddRow(label, null, row, false);
        }

        /// <summary>
        /// A row whose control has a fixed logical width.
        /// </summary>
        private void AddFixedWidthRow(string label, Control control, int controlWidth)
        {
            int rowHeight = LogicalToDeviceUnits(64);
            // The label is fixed at 170 units, and the control is right-aligned at its own fixed
            // width, 48 units high in a 64-unit row.
            LayoutTarget.Controls.Add(CreateLabel(label, Mirror(new Rectangle(SideMargin, _y, LogicalToDeviceUnits(170), rowHeight)),
                ThemeManager.TextColor, 11F, FontStyle.Bold));
            int width = LogicalToDeviceUnits(controlWidth);
            int height = LogicalToDeviceUnits(48);
            control.Bounds = Mirror(new Rectangle(SideMargin + ContentWidth - width, _y + (rowHeight - height) / 2, width, height));
            control.RightToLeft = RightToLeft;
            LayoutTarget.Controls.Add(control);
            _y += rowHeight;
            LayoutTarget.Controls.Add(new Panel { Bounds = new Rectangle(SideMargin, _y, ContentWidth, 1), BackColor = ThemeManager.BorderColor });
            _y += LogicalToDeviceUnits(4);
        }

        /// <summary>
        /// With headerPart and no force, nothing happens. Otherwise the rows are built into the
        /// current page through _layoutTarget, which is cleared again so later builders use the
        /// default target.
        /// </summary>
        private void BuildAppearancePage(bool headerPart, bool force)
        {
            if (headerPart && !force)
                return;
            _layoutTarget = _currentPage;
            if (!headerPart)
            {
                AddRow(SelectByDirection(GetString1096(), GetString1097()), SelectByDirection(GetString1098(), GetString1099()),
                    CreateSegmented(new[]
                    {
                        (GetString337(), SelectByDirection(GetString1100(), GetString1101())),
                        (GetString408(), SelectByDirection(GetString1102(), GetString1103())),
                        (GetString1104(), SelectByDirection(GetString1105(), GetString1106())),
                        (GetString1107(), SelectByDirection(GetString1108(), GetString1109()))
                    }, _themeMode.ToString(), value => _themeMode = int.Parse(value)), false);
            }
            _layoutTarget = null;
        }

        /// <summary>
        /// Preset swatches, a custom dialog, an eyedropper and hex entry. All write through
        /// setValue.
        /// </summary>
        private Control CreateColorChooser(string[] keys, Func<string> getValue, Action<string> setValue, Color defaultColor)
        {
            var flow = new FlowLayoutPanel { WrapContents = false, FlowDirection = FlowDirection.LeftToRight, BackColor = ThemeManager.ControlBackground };
            var swatches = new List<ColorSwatch>();
            HexColorTextBox? hexBox = null;

            // The GetString0 key stands for "use default", shown in defaultColor. Any other value
            // is parsed as hex, and unparseable text falls back to SwatchColor's grey.
            Color CurrentColor() => getValue() == GetString0() ? defaultColor : SwatchColor(getValue());

            void ApplyColor(Color color)
            {
                // Custom colours are stored as a GetString447 prefix plus two-digit R, G and B
                // with GetString2355 formatting. Alpha is dropped.
                setValue(GetString447() + color.R.ToString(GetString2355()) + color.G.ToString(GetString2355()) + color.B.ToString(GetString2355()));
                foreach (var swatch in swatches)
                {
                    // After a custom pick, the matching preset is marked selected, but the first
                    // swatch never is. A colour equal to the default therefore does not select the
                    // default entry.
                    swatch.SetSelected(swatch.GetColor().ToArgb() == color.ToArgb() && swatch != swatches[0]);
                    swatch.Invalidate();
                }
                hexBox?.SetColor(color);
            }

            foreach (string key in keys)
            {
                string value = key;
                Color color = key == GetString0() ? defaultColor : SwatchColor(key);
                var swatch = new ColorSwatch(color) { Size = LogicalToDeviceUnits(new Size(28, 28)) };
                // Preset selection is matched case-insensitively against the stored key.
                swatch.SetSelected(string.Equals(key, getValue(), StringComparison.OrdinalIgnoreCase));
                swatch.Margin = new Padding(1);
                if (key == GetString0())
                {
                    _swatchTips.SetToolTip(swatch, SelectByDirection(GetString1110(), GetString1111()));
                    swatch.Paint += (_, e) => DrawDefaultMark(e.Graphics, swatch, color);
                }
                swatch.Click += (_, _) =>
                {
                    // A preset stores its key, not a hex value, so the default entry keeps meaning
                    // "default".
                    setValue(value);
                    foreach (var other in swatches)
                    {
                        other.SetSelected(other == swatch);
                        other.Invalidate();
                    }
                    hexBox?.SetColor(color);
                };
                swatches.Add(swatch);
                flow.Controls.Add(swatch);
            }

            var customSwatch = new ColorSwatch(Color.Empty);
            // The custom swatch draws a gradient instead of a colour.
            customSwatch.SetUseGradient(true);
            customSwatch.Size = LogicalToDeviceUnits(new Size(28, 28));
            customSwatch.Margin = new Padding(1);
            _swatchTips.SetToolTip(customSwatch, SelectByDirection(GetString481(), GetString482()));
            customSwatch.Click += (_, _) =>
            {
                using var dialog = new ColorDialog { FullOpen = true };
                // When the value is the default key, the dialog opens on the GetString2356 colour,
                // since the default key is not a hex value.
                dialog.Color = SwatchColor(getValue() == GetString0() ? GetString2356() : getValue());
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                ApplyColor(dialog.Color);
            };
            flow.Controls.Add(customSwatch);

            // The eyedropper picks a colour from the screen.
            var eyedropper = new StatusIndicator { Size = LogicalToDeviceUnits(new Size(28, 28)), Margin = new Padding(1) };
            _swatchTips.SetToolTip(eyedropper, SelectByDirection(GetString1112(), GetString1113()));
            eyedropper.Click += (_, _) =>
            {
                Color? picked = ScreenColorPicker.PickScreenColor();
                // The form may have been closed while the screen picker was open, so the result is
                // applied only if it is still alive.
                if (picked.HasValue && !IsDisposed)
                    ApplyColor(picked.Value);
            };
            flow.Controls.Add(eyedropper);

            hexBox = new HexColorTextBox(CurrentColor()) { Width = LogicalToDeviceUnits(74) };
            // The hex box is vertically centred against a 30-unit swatch row, with the offset
            // never negative.
            hexBox.Margin = new Padding(LogicalToDeviceUnits(4), Math.Max(0, (LogicalToDeviceUnits(30) - hexBox.Height) / 2), 0, 0);
            _swatchTips.SetToolTip(hexBox, SelectByDirection(GetString1114(), GetString1115()));
            hexBox.AddColorChanged(ApplyColor);
            flow.Controls.Add(hexBox);
            return flow;
        }

        /// <summary>
        /// A grid of cursor styles. A click selects one and stores its name.
        /// </summary>
        private void BuildCursorSection()
        {
            LayoutTarget.Controls.Add(CreateLabel(SelectByDirection(GetString1116(), GetString1117()),
                Mirror(new Rectangle(SideMargin, _y + LogicalToDeviceUnits(6), ContentWidth, LogicalToDeviceUnits(26))),
                ThemeManager.TextColor, 10F));
            _y += LogicalToDeviceUnits(36);
            int gap = LogicalToDeviceUnits(8);
            int size = LogicalToDeviceUnits(84);
            // The grid column count fits as many 84-unit tiles with 8-unit gaps as the width
            // allows, at least one. Example: width 600 gives (600 + 8) / 92 = 6 columns.
            int columns = Math.Max(1, (ContentWidth + gap) / (size + gap));
            var buttons = new List<App.Access.IconButton>();
            string[] names = Recorder.CursorNames;
            for (int index = 0; index < names.Length; index++)
            {
                string name = names[index];
                var button = new App.Access.IconButton(name);
                // name is captured per iteration, so each click stores its own cursor name. The
                // selection state lives only in this local list.
                button.SetActive(name == _cursorStyle);
                button.BackColor = ThemeManager.ControlBackground;
                // Column is index mod columns and row is index divided by columns. Example: index
                // 7 with 6 columns is row 1, column 1.
                button.Bounds = Mirror(new Rectangle(SideMargin + index % columns * (size + gap), _y + index / columns * (size + gap), size, size));
                button.Click += (_, _) =>
                {
                    _cursorStyle = name;
                    foreach (var other in buttons)
                    {
                        other.SetActive(other == button);
                        other.Invalidate();
                    }
                };
                buttons.Add(button);
                LayoutTarget.Controls.Add(button);
            }
            // The row count is ceil(names / columns). Example: 13 cursors in 6 columns gives 3
            // rows of 92 each.
            _y += (names.Length + columns - 1) / columns * (size + gap) + LogicalToDeviceUnits(4);
            AddNote(SelectByDirection(GetString1118(), GetString1119()));
        }

        /// <summary>
        /// Parses a hex value, falling back to a fixed grey.
        /// </summary>
        private static Color SwatchColor(string value) =>
            ThemeManager.TryParseHexColor(value, out var color) ? color : Color.FromArgb(76, 80, 95);

        /// <summary>
        /// Draws the default marker centred on the swatch.
        /// </summary>
        private static void DrawDefaultMark(Graphics graphics, Control control, Color color)
        {
            using var font = FontScaling.CreateFontForControl(control, 9F, FontStyle.Bold);
            // The mark is white on dark colours and black on light ones, split at brightness 0.55.
            TextRenderer.DrawText(graphics, GetString1120(), font, control.ClientRectangle, color.GetBrightness() < 0.55f ? Color.White : Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// Output, audio, camera and cursor settings for recording.
        /// </summary>
        private void BuildVideoPage()
        {
            Color accent = CategoryColors.Primary;
            Color audioAccent = CategoryColors.Secondary;
            AddFolderRow(SelectByDirection(GetString1121(), GetString1122()), GetVideoFolder, SetVideoFolder);
            AddRow(SelectByDirection(GetString1123(), GetString1124()), SelectByDirection(GetString1125(), GetString1126()),
                CreateSegmented(new[]
                {
                    (GetString952(), SelectByDirection(GetString1127(), GetString1128())),
                    (GetString571(), SelectByDirection(GetString1129(), GetString1130())),
                    (GetString572(), SelectByDirection(GetString1131(), GetString1132()))
                }, _videoQuality, SetVideoQuality, accent), false);
            AddRow(SelectByDirection(GetString1133(), GetString1134()), SelectByDirection(GetString1135(), GetString1136()),
                CreateSegmented(new[]
                {
                    (GetString955(), SelectByDirection(GetString1137(), GetString1138())),
                    (GetString510(), SelectByDirection(GetString1139(), GetString1140()))
                }, _videoCodec, SetVideoCodec, accent), false);
            AddRow(SelectByDirection(GetString1141(), GetString1142()), SelectByDirection(GetString1143(), GetString1144()),
                CreateSegmented(new[]
                {
                    (GetString1145(), GetString1146()),
                    (GetString1147(), GetString1148()),
                    (GetString1149(), GetString1150()),
                    (GetString1151(), GetString1152()),
                    (GetString1153(), GetString1154())
                }, _videoFrameRate.ToString(), SetVideoFrameRate, accent), false);
            AddRow(SelectByDirection(GetString1155(), GetString1156()), SelectByDirection(GetString1157(), GetString1158()),
                CreateToggle(_videoCaptureCursor, SetVideoCaptureCursor, accent), true);
            AddRow(SelectByDirection(GetString1159(), GetString1160()), SelectByDirection(GetString1161(), GetString1162()),
                CreateToggle(_videoShowTimer, SetVideoShowTimer, accent), true);
            AddSubheading(SelectByDirection(GetString1163(), GetString1164()), audioAccent);
            AddAudioSection(_videoSystemAudio, SetVideoSystemAudio, _videoSpeakerDevice, SetVideoSpeakerDevice, _videoSpeakerVolume, SetVideoSpeakerVolume,
                _videoMicAudio, SetVideoMicAudio, _videoMicDevice, SetVideoMicDevice, _videoMicVolume, SetVideoMicVolume, audioAccent);
            AddRow(SelectByDirection(GetString1165(), GetString1166()), SelectByDirection(GetString1167(), GetString1168()),
                CreateSegmented(new[]
                {
                    (GetString1169(), SelectByDirection(GetString1170(), GetString1171())),
                    (GetString1172(), SelectByDirection(GetString1173(), GetString1174()))
                }, _videoMixedAudio ? GetString1172() : GetString1169(), SetVideoAudioMode, audioAccent), false);
            // The camera section follows the audio settings.
            AddSubheading(SelectByDirection(GetString1175(), GetString1176()), accent);
            AddRow(SelectByDirection(GetString456(), GetString11()), SelectByDirection(GetString1177(), GetString1178()), CreateCameraCombo(), false);
            AddRow(SelectByDirection(GetString1179(), GetString1180()), SelectByDirection(GetString1181(), GetString1182()),
                CreateToggle(_cameraEnabled, SetCameraEnabled, accent), true);
            // The stored scale is added when it is not a preset, and the list re-sorted, so the
            // current value always has a tab to select. In the labels, 0 is shown as text and
            // other values get the GetString1085 suffix.
            var scales = new List<int> { 0, 100, 150, 200, 300, 400 };
            if (!scales.Contains(_videoScale))
            {
                scales.Add(_videoScale);
                scales.Sort();
            }
            // Each scale's value string is its key. The label carries the suffix.
            AddRow(SelectByDirection(GetString1183(), GetString1184()), SelectByDirection(GetString1185(), GetString1186()),
                CreateSegmented(scales.Select(value => (value.ToString(), value == 0 ? SelectByDirection(GetString1266(), GetString2353()) : value.ToString() + GetString1085())).ToArray(),
                    _videoScale.ToString(), SetVideoScale, accent), false);
            BuildCursorSection();
        }

        private void BuildAudioPage()
        {
            Color accent = CategoryColors.Secondary;
            AddRow(SelectByDirection(GetString1187(), GetString1188()), null,
                CreateSegmented(new[] { (GetString913(), GetString1189()), (GetString914(), GetString1190()) }, _audioFormat, SetAudioFormat, accent), false);
            AddRow(SelectByDirection(GetString1123(), GetString1124()), SelectByDirection(GetString1191(), GetString1192()),
                CreateSegmented(new[]
                {
                    (GetString952(), SelectByDirection(GetString1127(), GetString1128())),
                    (GetString571(), SelectByDirection(GetString1193(), GetString1130())),
                    (GetString572(), SelectByDirection(GetString1131(), GetString1132()))
                }, _audioQuality, SetAudioQuality, accent), false);
            AddAudioSection(_audioSystemAudio, SetAudioSystemAudio, _audioSpeakerDevice, SetAudioSpeakerDevice, _audioSpeakerVolume, SetAudioSpeakerVolume,
                _audioMicAudio, SetAudioMicAudio, _audioMicDevice, SetAudioMicDevice, _audioMicVolume, SetAudioMicVolume, accent);
            AddNote(SelectByDirection(GetString1194(), GetString1195()));
        }

        /// <summary>
        /// Speaker and mic controls that share one accent.
        /// </summary>
        private void AddAudioSection(bool speakerOn, Action<bool> setSpeakerOn, string? speakerDevice, Action<string?> setSpeakerDevice, int speakerVolume, Action<int> setSpeakerVolume,
            bool micOn, Action<bool> setMicOn, string? micDevice, Action<string?> setMicDevice, int micVolume, Action<int> setMicVolume, Color accent)
        {
            // The speaker and mic each get a toggle, a device list and a 0–200 volume in steps of
            // 5.
            AddRow(SelectByDirection(GetString1196(), GetString1197()), null, CreateToggle(speakerOn, setSpeakerOn, accent), true);
            AddRow(SelectByDirection(GetString742(), GetString1198()), null, CreateAudioDeviceCombo(true, speakerDevice, setSpeakerDevice), false);
            AddRow(SelectByDirection(GetString1199(), GetString1200()), null, CreateSlider(0, 200, speakerVolume, setSpeakerVolume, 5, GetString1085(), accent), false);
            AddRow(SelectByDirection(GetString1201(), GetString910()), null, CreateToggle(micOn, setMicOn, accent), true);
            AddRow(SelectByDirection(GetString742(), GetString1198()), null, CreateAudioDeviceCombo(false, micDevice, setMicDevice), false);
            AddRow(SelectByDirection(GetString1199(), GetString1200()), null, CreateSlider(0, 200, micVolume, setMicVolume, 5, GetString1085(), accent), false);
        }

        /// <summary>
        /// A small coloured subheading.
        /// </summary>
        private void AddSubheading(string text, Color color)
        {
            // 8 units of space precede the subheading, and its accent bar is 3 units wide.
            _y += LogicalToDeviceUnits(8);
            LayoutTarget.Controls.Add(new Panel
            {
                Bounds = Mirror(new Rectangle(SideMargin, _y + LogicalToDeviceUnits(7), LogicalToDeviceUnits(3), LogicalToDeviceUnits(16))),
                BackColor = color
            });
            LayoutTarget.Controls.Add(CreateLabel(text,
                Mirror(new Rectangle(SideMargin + LogicalToDeviceUnits(10), _y, ContentWidth - LogicalToDeviceUnits(10), LogicalToDeviceUnits(30))),
                ThemeManager.TextColor, 11F, FontStyle.Bold));
            _y += LogicalToDeviceUnits(34);
        }

        /// <summary>
        /// Tool defaults and the looping sound.
        /// </summary>
        private void BuildDrawingPage()
        {
            Color accent = CategoryColors.Get(GetString489());
            AddRow(SelectByDirection(GetString1202(), GetString1203()), SelectByDirection(GetString1204(), GetString1205()),
                CreateSegmented(new[] { (GetString460(), GetString460()), (GetString459(), SelectByDirection(GetString461(), GetString459())) }, _drawingMode, SetDrawingMode, accent), false);
            // Spinner ranges limit input: brush, line, arrow and shape 1–200, blur 2–18, text
            // 8–400, highlighter 2–80.
            AddSpinnerRow(GetString1206() + SelectByDirection(GetString1207(), GetString19()), 1, 200, _brushSize, SetBrushSize, GetString0());
            AddSpinnerRow(GetString1086() + SelectByDirection(GetString1208(), GetString13()), 1, 200, _lineWidth, SetLineWidth, GetString0());
            AddSpinnerRow(GetString1209() + SelectByDirection(GetString1210(), GetString1211()), 2, 18, _blurStrength, SetBlurStrength, GetString0());
            AddSpinnerRow(GetString1087() + SelectByDirection(GetString1212(), GetString491()), 1, 200, _arrowWidth, SetArrowWidth, GetString0());
            AddSpinnerRow(GetString1088() + SelectByDirection(GetString1213(), GetString9()), 1, 200, _shapeWidth, SetShapeWidth, GetString0());
            AddSpinnerRow(GetString1089() + SelectByDirection(GetString1214(), GetString8()), 8, 400, _textSize, SetTextSize, GetString0());
            AddSpinnerRow(GetString1215() + SelectByDirection(GetString1216(), GetString5()), 2, 80, _highlighterSize, SetHighlighterSize, GetString0());
            AddRow(GetString1092() + SelectByDirection(GetString1217(), GetString1218()), null,
                CreateSegmented(new[]
                {
                    (GetString331(), GetString1219() + SelectByDirection(GetString1220(), GetString1221())),
                    (GetString893(), GetString1222())
                }, _drawingTextEnglish ? GetString893() : GetString331(), SetDrawingTextLanguage, CategoryColors.Get(GetString895())), false);
            AddSoundRow(SelectByDirection(GetString1223(), GetString1224()), SelectByDirection(GetString1225(), GetString1226()),
                SoundPlayback.SoundChannel.Looping, _loopSoundEnabled, SetLoopSoundEnabled, _loopSoundVolume, SetLoopSoundVolume);
            AddNote(SelectByDirection(GetString1227(), GetString1228()));
        }

        /// <summary>
        /// A toggle, a volume slider and a preview button.
        /// </summary>
        private void AddSoundRow(string label, string description, SoundPlayback.SoundChannel channel, bool enabled, Action<bool> setEnabled, int initialVolume, Action<int> setVolume)
        {
            // Every sound row shares this accent, and its volume range is 0–100.
            Color accent = Color.FromArgb(14, 165, 233);
            int volume = initialVolume;
            var flow = new FlowLayoutPanel { WrapContents = false, FlowDirection = FlowDirection.LeftToRight, BackColor = ThemeManager.ControlBackground };
            var toggle = CreateToggle(enabled, setEnabled, accent);
            toggle.Size = LogicalToDeviceUnits(new Size(50, 30));
            toggle.Margin = new Padding(0, LogicalToDeviceUnits(2), LogicalToDeviceUnits(10), 0);
            // The volume is captured by the preview closure and updated on each slider change, so
            // preview plays the current slider value rather than the initial one.
            var slider = CreateSlider(0, 100, initialVolume, value =>
            {
                volume = value;
                setVolume(value);
            }, 5, GetString1085(), accent);
            slider.Size = LogicalToDeviceUnits(new Size(230, 34));
            slider.Margin = Padding.Empty;
            var preview = CreateActionButton(GetString1229(), SelectByDirection(GetString1230(), GetString7()), accent,
                () => SoundPlayback.PlayChannelAt(channel, volume));
            preview.Margin = new Padding(LogicalToDeviceUnits(10), 0, 0, 0);
            flow.Controls.Add(toggle);
            flow.Controls.Add(slider);
            flow.Controls.Add(preview);
            AddRow(label, description, flow, false);
        }

        /// <summary>
        /// The help note, reset-all, two hotkey columns and the status line.
        /// </summary>
        private void BuildHotkeysPage()
        {
            AddNote(SelectByDirection(GetString1231(), GetString1232()));
            if (_app.GetHotkeyBackend() != GetString30())
            {
                if (_hotkeys.Values.Any(value => value == GetString295() || value == GetString297()))
                    AddActionRow(GetString1233(), SelectByDirection(GetString1234(), GetString1235()), SelectByDirection(GetString1236(), GetString1237()), SelectByDirection(GetString1238(), GetString1239()),
                        CategoryColors.Warning, () => TrayApplicationContext.OpenLink(GetString2354(), false));
            }
            var resetAll = CreateActionButton(GetString1044(), SelectByDirection(GetString1240(), GetString1241()), Color.FromArgb(148, 163, 184), RestoreDefaultHotkeys);
            // The reset-all button is right-aligned on its own line, 42 units tall including its
            // gap.
            resetAll.Bounds = Mirror(new Rectangle(SideMargin + ContentWidth - resetAll.Width, _y, resetAll.Width, LogicalToDeviceUnits(32)));
            LayoutTarget.Controls.Add(resetAll);
            resetAll.BringToFront();
            _y += LogicalToDeviceUnits(42);
            int gap = LogicalToDeviceUnits(18);
            int columnWidth = (ContentWidth - gap) / 2;
            int leftX = SideMargin;
            int rightX = SideMargin + columnWidth + gap;
            int top = _y;
            // The two columns start from the same top, and the shared cursor _y resumes below the
            // taller one. The 14 subtracted offsets the spacing every row already added.
            int y = top;
            AddHotkeyGroup(SelectByDirection(GetString349(), GetString350()), GetString351(), CategoryColors.Warning, leftX, columnWidth, ref y,
                (GetString294(), GetString351(), SelectByDirection(GetString1242(), GetString353())),
                (GetString319(), GetString354(), SelectByDirection(GetString355(), GetString319())),
                (GetString320(), GetString356(), SelectByDirection(GetString357(), GetString320())),
                (GetString296(), GetString358(), SelectByDirection(GetString359(), GetString296())),
                (GetString321(), GetString1243(), SelectByDirection(GetString1244(), GetString1245())));
            int leftBottom = y;
            y = top;
            AddHotkeyGroup(SelectByDirection(GetString743(), GetString1246()), GetString1247(), CategoryColors.Tertiary, rightX, columnWidth, ref y,
                (GetString298(), GetString1247(), SelectByDirection(GetString1248(), GetString1249())),
                (GetString322(), GetString1250(), SelectByDirection(GetString1251(), GetString1252())),
                (GetString292(), GetString1253(), SelectByDirection(GetString456(), GetString11())),
                (GetString293(), GetString1229(), SelectByDirection(GetString1159(), GetString1160())));
            // The status line sits under the right column. It is created before UpdateHotkeyStatus
            // so the initial conflict text has somewhere to go.
            _hotkeyStatus = CreateLabel(GetString0(), Mirror(new Rectangle(rightX, y, columnWidth, LogicalToDeviceUnits(44))), ThemeManager.DangerLightColor, 9F);
            _hotkeyStatus.TextAlign = ContentAlignment.TopLeft;
            LayoutTarget.Controls.Add(_hotkeyStatus);
            y += LogicalToDeviceUnits(44);
            // _y resumes below the taller column.
            _y = Math.Max(leftBottom, y) - LogicalToDeviceUnits(14);
            UpdateHotkeyStatus();
        }

        /// <summary>
        /// A hotkey column group.
        /// </summary>
        private void AddHotkeyGroup(string title, string iconKey, Color color, int x, int width, ref int y, params (string Key, string Icon, string Text)[] rows)
        {
            // Rows for the GetString292 and GetString293 keys are filtered out of every group, so
            // they never get a capture box.
            rows = rows.Where(row => !(row.Key == GetString292() || row.Key == GetString293())).ToArray();
            var icon = new RoundedButton();
            icon.SetIconKey(iconKey);
            icon.SetAccentColor(color);
            icon.SetChecked(true);
            // The group icon is drawn checked, in the group colour.
            icon.SetFillColor(ThemeManager.ControlBackground);
            icon.BackColor = ThemeManager.ControlBackground;
            icon.TabStop = false;
            icon.Bounds = Mirror(new Rectangle(x, y + LogicalToDeviceUnits(3), LogicalToDeviceUnits(26), LogicalToDeviceUnits(26)));
            LayoutTarget.Controls.Add(icon);
            LayoutTarget.Controls.Add(CreateLabel(title,
                Mirror(new Rectangle(x + LogicalToDeviceUnits(34), y, width - LogicalToDeviceUnits(34), LogicalToDeviceUnits(32))),
                ThemeManager.TextColor, 10.5F, FontStyle.Bold));
            // The group title takes 34 units, then each hotkey row adds 35.
            y += LogicalToDeviceUnits(34);
            foreach (var row in rows)
                AddHotkeyRow(row.Key, row.Icon, color, row.Text, x, width, ref y);
            // 6 units of space separate one group from the next.
            y += LogicalToDeviceUnits(6);
        }

        /// <summary>
        /// Display text for a binding.
        /// </summary>
        private static string HotkeyDisplayText(string value)
        {
            // An empty value shows an "unbound" caption. Otherwise the GetString295 marker is
            // shown through its display replacement.
            if (!string.IsNullOrEmpty(value)) return value.Replace(GetString295(), GetString402());
            return SelectByDirection(GetString1254(), GetString1255());
        }

        /// <summary>
        /// A hotkey row.
        /// </summary>
        private void AddHotkeyRow(string key, string iconKey, Color color, string text, int x, int width, ref int y)
        {
            int rowHeight = LogicalToDeviceUnits(35);
            // A separator line is drawn above each hotkey row.
            LayoutTarget.Controls.Add(new Panel { Bounds = Mirror(new Rectangle(x, y, width, 1)), BackColor = ThemeManager.BorderColor });
            var icon = new RoundedButton();
            icon.SetIconKey(iconKey);
            icon.SetAccentColor(color);
            icon.SetFillColor(ThemeManager.ControlBackground);
            icon.BackColor = ThemeManager.ControlBackground;
            icon.TabStop = false;
            icon.Bounds = Mirror(new Rectangle(x, y + LogicalToDeviceUnits(5), LogicalToDeviceUnits(26), LogicalToDeviceUnits(26)));
            LayoutTarget.Controls.Add(icon);
            int resetWidth = LogicalToDeviceUnits(28);
            int boxWidth = LogicalToDeviceUnits(132);
            // The label width is what remains after the icon, the box, the reset button and 12
            // units of gaps.
            int right = x + width;
            int textX = x + LogicalToDeviceUnits(34);
            LayoutTarget.Controls.Add(CreateLabel(text,
                Mirror(new Rectangle(textX, y, right - resetWidth - boxWidth - LogicalToDeviceUnits(12) - textX, rowHeight)),
                ThemeManager.TextColor, 9.5F));

            var box = new TextBox
            {
                ReadOnly = true,
                Text = HotkeyDisplayText(_hotkeys[key]),
                BackColor = ThemeManager.HoverColor,
                ForeColor = string.IsNullOrEmpty(_hotkeys[key]) ? MutedColor : ThemeManager.TextColor,
                BorderStyle = BorderStyle.FixedSingle,
                TextAlign = HorizontalAlignment.Center,
                Cursor = Cursors.Hand,
                ShortcutsEnabled = false,
                Bounds = Mirror(new Rectangle(right - resetWidth - LogicalToDeviceUnits(4) - boxWidth, y + LogicalToDeviceUnits(5), boxWidth, LogicalToDeviceUnits(26))),
                Font = UiFont(9.5F, FontStyle.Bold),
                RightToLeft = RightToLeft.No
            };

            void RefreshBox()
            {
                // The text and colour are recomputed from the stored binding. Unbound actions show
                // muted text.
                box.Text = HotkeyDisplayText(_hotkeys[key]);
                box.ForeColor = string.IsNullOrEmpty(_hotkeys[key]) ? MutedColor : ThemeManager.TextColor;
            }

            void Assign(string value)
            {
                _hotkeys[key] = value;
                RefreshBox();
                UpdateHotkeyStatus();
                // The availability check runs only for non-empty values that do not contain the
                // GetString295 marker. When another program owns the combination, the status line
                // names it and offers an alternative that avoids every other binding in _hotkeys.
                // This message replaces the duplicate text UpdateHotkeyStatus set just before.
                if (!string.IsNullOrEmpty(value) && !value.Contains(GetString295()) && !_app.IsHotkeyAvailable(value) && _hotkeyStatus != null)
                {
                    // The current key is excluded, so the suggestion may repeat the value being
                    // replaced but never one held by another action.
                    string? alternative = _app.SuggestAlternativeHotkey(value, _hotkeys.Where(pair => pair.Key != key).Select(pair => pair.Value));
                    _hotkeyStatus.Text = string.Concat(HotkeyManager.ToDisplayString(value), SelectByDirection(GetString2357(), GetString2358()),
                        alternative == null ? GetString0() : string.Concat(SelectByDirection(GetString2359(), GetString2360()), HotkeyManager.ToDisplayString(alternative)));
                }
                // Moving focus off the box fires Leave, which resumes hotkeys and redraws the box
                // with the stored value in place of the prompt text.
                _currentPage!.Focus();
            }

            box.Enter += (_, _) =>
            {
                // Global hotkeys are paused while a box has focus, so pressing an existing binding
                // records it here instead of firing the action. Leave, and ShowPage when it moves
                // focus away, undo the pause. Every path that drops focus from a box must keep
                // resuming it.
                _app.SetHotkeysPaused(true);
                box.BackColor = ThemeManager.PrimarySubtleColor;
                box.ForeColor = ThemeManager.TextColor;
                // While capturing, the box shows a prompt instead of the current binding.
                box.Text = SelectByDirection(GetString2361(), GetString2362());
            };
            box.Leave += (_, _) =>
            {
                // The box is restored to the stored binding, replacing the prompt text.
                _app.SetHotkeysPaused(false);
                box.BackColor = ThemeManager.HoverColor;
                RefreshBox();
            };
            // Marking every key as an input key stops Tab, arrows and Enter from moving focus or
            // reaching dialog handling. Every keystroke therefore arrives in KeyDown, where it can
            // be captured as a binding.
            box.PreviewKeyDown += (_, e) => e.IsInputKey = true;
            box.KeyDown += (_, e) =>
            {
                // Both flags are set before any branch, so the read-only box never echoes a
                // character or beeps, even for keys that FormatKey rejects.
                e.SuppressKeyPress = true;
                e.Handled = true;
                if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                {
                    // Backspace or Delete unbinds the action by storing the empty value.
                    Assign(GetString0());
                    return;
                }
                if (e.KeyCode == Keys.Escape)
                {
                    // Escape only releases focus. The binding is unchanged.
                    _currentPage!.Focus();
                    return;
                }
                string? formatted = HotkeyManager.FormatKey(e.KeyData);
                // Keys that FormatKey rejects, such as lone modifiers, leave the binding as it
                // was.
                if (formatted != null)
                    Assign(formatted);
            };
            box.KeyUp += (_, e) =>
            {
                if (e.KeyCode != Keys.PrintScreen || !box.Focused)
                    return;
                // PrintScreen is assigned on key-up rather than key-down, and only while this box
                // still has focus. Its modifiers are folded back in by OR-ing Keys.PrintScreen
                // into KeyData. If FormatKey rejects the combination, the bare GetString295 value
                // is stored instead. That value is later shown through HotkeyDisplayText's
                // replacement and is skipped by the availability check in Assign.
                Assign(HotkeyManager.FormatKey(e.KeyData | Keys.PrintScreen) ?? GetString295());
            };

            var reset = new RoundedButton();
            reset.SetIconKey(GetString1044());
            reset.SetBorderColor(ThemeManager.BorderColor);
            reset.BackColor = ThemeManager.ControlBackground;
            reset.AccessibleName = SelectByDirection(GetString1256(), GetString1257());
            // The reset button is kept square and centred on the row.
            reset.Bounds = Mirror(new Rectangle(right - resetWidth, y + LogicalToDeviceUnits(4), resetWidth, LogicalToDeviceUnits(28)));
            reset.Click += (_, _) =>
            {
                // Restores only this key from the defaults. The key must exist in DefaultHotkeys.
                _hotkeys[key] = AppSettings.DefaultHotkeys[key];
                RefreshBox();
                UpdateHotkeyStatus();
            };
            // The box is registered so focus checks in ShowPage and ProcessCmdKey can find it.
            _hotkeyBoxes[key] = box;
            LayoutTarget.Controls.Add(box);
            LayoutTarget.Controls.Add(reset);
            y += rowHeight;
        }

        /// <summary>
        /// The shared label factory.
        /// </summary>
        private Label CreateLabel(string text, Rectangle bounds, Color color, float size = 10F, FontStyle style = FontStyle.Regular)
        {
            return new Label
            {
                Text = text,
                Bounds = bounds,
                ForeColor = color,
                Font = UiFont(size, style),
                AutoSize = false,
                RightToLeft = RightToLeft,
                TextAlign = ContentAlignment.MiddleLeft,
                BackColor = ThemeManager.ControlBackground,
                AutoEllipsis = true
            };
        }

        /// <summary>
        /// A larger titled section header.
        /// </summary>
        private void AddSectionTitle(string text, Color color)
        {
            // A 4-unit accent bar sits beside a 15-point title, and the block advances 48 units.
            LayoutTarget.Controls.Add(new Panel
            {
                Bounds = Mirror(new Rectangle(SideMargin, _y + LogicalToDeviceUnits(6), LogicalToDeviceUnits(4), LogicalToDeviceUnits(22))),
                BackColor = color
            });
            LayoutTarget.Controls.Add(CreateLabel(text,
                Mirror(new Rectangle(SideMargin + LogicalToDeviceUnits(12), _y, ContentWidth - LogicalToDeviceUnits(12), LogicalToDeviceUnits(34))),
                ThemeManager.TextColor, 15F, FontStyle.Bold));
            _y += LogicalToDeviceUnits(48);
        }

        /// <summary>
        /// A note row.
        /// </summary>
        private Label AddNote(string text, Color? color = null)
        {
            // Notes are not mirrored, because the label spans the whole content width.
            var label = CreateLabel(text, new Rectangle(SideMargin, _y, ContentWidth, LogicalToDeviceUnits(28)), color ?? MutedColor, 9F);
            LayoutTarget.Controls.Add(label);
            _y += LogicalToDeviceUnits(32);
            return label;
        }

        /// <summary>
        /// Standard row.
        /// </summary>
        private void AddRow(string label, string? description, Control control, bool compact = false)
        {
            // Rows with a description are 54 units tall instead of 46. Compact rows give a 56-unit
            // slot to toggles and a 380-unit label.
            int rowHeight = LogicalToDeviceUnits(description == null ? 46 : 54);
            int labelWidth = LogicalToDeviceUnits(compact ? 380 : 170);
            int controlWidth = compact ? LogicalToDeviceUnits(56) : ContentWidth - labelWidth - LogicalToDeviceUnits(12);
            // A non-wrapping flow wider than its slot takes width from the label, never below 100
            // units. Example: a 500 slot with a 560 preferred width cuts a 170 label to 110.
            if (!compact && control is FlowLayoutPanel flow && !flow.WrapContents)
            {
                int preferred = flow.GetPreferredSize(Size.Empty).Width;
                if (preferred > controlWidth)
                {
                    // The label is never narrower than 100 units.
                    labelWidth = Math.Max(LogicalToDeviceUnits(100), labelWidth - (preferred - controlWidth));
                    controlWidth = ContentWidth - labelWidth - LogicalToDeviceUnits(12);
                }
            }
            if (description == null)
            {
                LayoutTarget.Controls.Add(CreateLabel(label, Mirror(new Rectangle(SideMargin, _y, labelWidth, rowHeight)), ThemeManager.TextColor, 10F));
            }
            else
            {
                LayoutTarget.Controls.Add(CreateLabel(label,
                    Mirror(new Rectangle(SideMargin, _y + LogicalToDeviceUnits(4), labelWidth, LogicalToDeviceUnits(24))), ThemeManager.TextColor, 10F));
                LayoutTarget.Controls.Add(CreateLabel(description,
                    Mirror(new Rectangle(SideMargin, _y + LogicalToDeviceUnits(27), labelWidth, LogicalToDeviceUnits(20))), MutedColor, 8.5F));
            }
            // The control is capped at 34 units and centred vertically within the row.
            int controlHeight = Math.Min(rowHeight - LogicalToDeviceUnits(10), LogicalToDeviceUnits(34));
            control.Bounds = Mirror(new Rectangle(SideMargin + ContentWidth - controlWidth, _y + (rowHeight - controlHeight) / 2, controlWidth, controlHeight));
            control.RightToLeft = RightToLeft;
            // Flow panels and transparent controls are given the page background, because they
            // would otherwise show the default parent colour.
            if (control.BackColor == Color.Transparent || control is FlowLayoutPanel)
                control.BackColor = ThemeManager.ControlBackground;
            LayoutTarget.Controls.Add(control);
            _y += rowHeight;
            // Each row ends with a 1 px divider, left unmirrored because it spans the full content
            // width.
            LayoutTarget.Controls.Add(new Panel { Bounds = new Rectangle(SideMargin, _y, ContentWidth, 1), BackColor = ThemeManager.BorderColor });
            _y += LogicalToDeviceUnits(4);
        }

        /// <summary>
        /// Action row.
        /// </summary>
        private void AddActionRow(string iconKey, string title, string description, string buttonText, Color accent, Action onClick)
        {
            int rowHeight = LogicalToDeviceUnits(58);
            // The action button is measured first, since its width sets how wide the text can be.
            var button = CreateActionButton(iconKey, buttonText, accent, onClick);
            int buttonWidth = button.Width;
            // 16 units separate the text from the button.
            int textWidth = ContentWidth - buttonWidth - LogicalToDeviceUnits(16);
            LayoutTarget.Controls.Add(CreateLabel(title,
                Mirror(new Rectangle(SideMargin, _y + LogicalToDeviceUnits(4), textWidth, LogicalToDeviceUnits(24))),
                ThemeManager.TextColor, 10F, FontStyle.Bold));
            var descriptionLabel = CreateLabel(description,
                Mirror(new Rectangle(SideMargin, _y + LogicalToDeviceUnits(25), textWidth, LogicalToDeviceUnits(32))),
                MutedColor, 8.5F);
            descriptionLabel.TextAlign = ContentAlignment.TopLeft;
            LayoutTarget.Controls.Add(descriptionLabel);
            button.Bounds = Mirror(new Rectangle(SideMargin + ContentWidth - buttonWidth, _y + (rowHeight - LogicalToDeviceUnits(34)) / 2, buttonWidth, LogicalToDeviceUnits(34)));
            // The button is sized from its text, and the title and description take what remains,
            // less 16.
            LayoutTarget.Controls.Add(button);
            _y += rowHeight;
            LayoutTarget.Controls.Add(new Panel { Bounds = new Rectangle(SideMargin, _y, ContentWidth, 1), BackColor = ThemeManager.BorderColor });
            _y += LogicalToDeviceUnits(4);
        }

        /// <summary>
        /// Selects a page, now or on show.
        /// </summary>
        public void SetSelectedCategory(string key)
        {
            // Before the form is visible, only the key is stored, and OnFormShown later opens it.
            // When visible, the page opens at once.
            _currentPageKey = key;
            if (Visible)
                ShowPage(key);
        }

        /// <summary>
        /// Tabs factory.
        /// </summary>
        private SegmentedTabs CreateSegmented((string, string)[] items, string selected, Action<string> onChange, Color? accent = null)
        {
            // The accent is applied only when given, otherwise the control keeps its own default.
            var tabs = new SegmentedTabs(items, selected) { BackColor = ThemeManager.ControlBackground, Font = UiFont(9.5F) };
            if (accent.HasValue)
                tabs.SetAccentColor(accent.Value);
            // Each selection is forwarded as the tab's value string.
            tabs.AddSelectionChanged((_, _) => onChange(tabs.GetSelectedValue()));
            return tabs;
        }

        /// <summary>
        /// Toggle factory.
        /// </summary>
        private ToggleSwitch CreateToggle(bool value, Action<bool> onChange, Color? accent = null)
        {
            var toggle = new ToggleSwitch();
            toggle.SetChecked(value);
            toggle.BackColor = ThemeManager.ControlBackground;
            if (accent.HasValue)
                toggle.SetOnColor(accent.Value);
            // The callback fires on each change and stores into the form field only, never into
            // the settings directly.
            toggle.AddCheckedChanged((_, _) => onChange(toggle.GetChecked()));
            return toggle;
        }

        /// <summary>
        /// Slider factory.
        /// </summary>
        private Slider CreateSlider(int min, int max, int value, Action<int> onChange, int step, string suffix, Color fill)
        {
            var slider = new Slider();
            slider.SetMinimum(min);
            slider.SetMaximum(max);
            slider.SetStep(step);
            slider.SetValueSuffix(suffix);
            slider.SetFillColor(fill);
            slider.BackColor = ThemeManager.ControlBackground;
            slider.Font = UiFont(9.5F, FontStyle.Bold);
            // The value is set after the range, so it lands inside min to max.
            slider.SetValue(value);
            slider.AddValueChanged((_, _) => onChange(slider.GetValue()));
            return slider;
        }

        /// <summary>
        /// Action button factory.
        /// </summary>
        private RoundedButton CreateActionButton(string iconKey, string text, Color accent, Action onClick)
        {
            var button = new RoundedButton();
            button.SetIconKey(iconKey);
            button.Text = text;
            button.SetAccentColor(accent);
            button.SetBorderColor(ThemeManager.BorderColor);
            button.BackColor = ThemeManager.ControlBackground;
            button.RightToLeft = RightToLeft;
            button.Height = LogicalToDeviceUnits(34);
            button.Margin = new Padding(0, 0, LogicalToDeviceUnits(8), 0);
            button.Font = UiFont(9.5F);
            using (var graphics = CreateGraphics())
                button.Width = TextRenderer.MeasureText(graphics, text, button.Font).Width + LogicalToDeviceUnits(58);
            button.Click += (_, _) =>
            {
                // Handler exceptions are reported instead of escaping the click and ending the
                // message loop.
                try
                {
                    onClick();
                }
                catch (Exception ex)
                {
                    TrayApplicationContext.ReportError(ex);
                }
            };
            return button;
        }

        /// <summary>
        /// A path label plus a browse button. The setter runs only on OK.
        /// </summary>
        private void AddFolderRow(string title, Func<string> getPath, Action<string> setPath)
        {
            var row = new Panel { BackColor = ThemeManager.ControlBackground };
            var browse = new RoundedButton();
            browse.SetIconKey(GetString1258());
            browse.Text = SelectByDirection(GetString1259(), GetString1260());
            browse.SetAccentColor(Color.FromArgb(245, 158, 11));
            browse.SetBorderColor(ThemeManager.BorderColor);
            browse.BackColor = ThemeManager.ControlBackground;
            browse.RightToLeft = RightToLeft;
            // The browse button docks to the trailing edge. In RTL that is the left side, with the
            // path filling the rest.
            browse.Dock = IsRtl ? DockStyle.Left : DockStyle.Right;
            browse.Width = LogicalToDeviceUnits(104);
            browse.Font = UiFont(9.5F);
            var pathLabel = new Label
            {
                Text = getPath(),
                Dock = DockStyle.Fill,
                ForeColor = MutedColor,
                Font = UiFont(9F),
                AutoEllipsis = true,
                BackColor = ThemeManager.ControlBackground,
                TextAlign = ContentAlignment.MiddleLeft,
                RightToLeft = RightToLeft.No
            };
            // The tooltip holds the path at build time. It is not updated after browsing.
            new ToolTip().SetToolTip(pathLabel, getPath());
            row.Controls.Add(pathLabel);
            row.Controls.Add(browse);
            browse.Click += (_, _) =>
            {
                using var dialog = new FolderBrowserDialog
                {
                    SelectedPath = getPath(),
                    UseDescriptionForTitle = true,
                    Description = title
                };
                // Cancelling leaves both the field and the label unchanged.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                setPath(dialog.SelectedPath);
                pathLabel.Text = dialog.SelectedPath;
            };
            // The folder row is laid out like any other non-compact row.
            AddRow(title, null, row, false);
        }

        /// <summary>
        /// The list begins with the default entry, followed by cached devices and a retained
        /// missing one.
        /// </summary>
        private ComboBox CreateAudioDeviceCombo(bool speakers, string? selected, Action<string?> onChange)
        {
            // The first entry is the default device, with an empty value.
            var items = new List<ListItem> { new(GetString0(), SelectByDirection(GetString1261(), GetString1262())) };
            try
            {
                // The device list is cached per kind for the life of the form, so rebuilds do not
                // enumerate devices again. A failure leaves only the default entry and is not
                // cached.
                if (!_deviceCache.TryGetValue(speakers, out var devices))
                    _deviceCache[speakers] = devices = Recorder.ListAudioDevices(speakers).ToList();
                foreach (string[] device in devices)
                    items.Add(new ListItem(device[0], device[1]));
            }
            catch (Exception ex)
            {
                Logger.LogError(GetString1263() + ex.Message);
            }
            // A saved device that is no longer listed is kept as an extra entry, so the setting is
            // not silently replaced.
            if (!string.IsNullOrEmpty(selected) && !items.Any(item => item.Value == selected))
                items.Add(new ListItem(selected, SelectByDirection(GetString1264(), GetString1265())));
            var combo = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                FlatStyle = FlatStyle.Flat,
                BackColor = ThemeManager.HoverColor,
                ForeColor = ThemeManager.TextColor,
                Font = UiFont(10F),
                IntegralHeight = false,
                MaxDropDownItems = 10
            };
            combo.Items.AddRange(items.ToArray());
            // An unmatched selection falls back to the default entry.
            combo.SelectedItem = items.FirstOrDefault(item => item.Value == (selected ?? GetString0())) ?? items[0];
            combo.SelectedIndexChanged += (_, _) =>
            {
                string value = ((ListItem)combo.SelectedItem!).Value;
                // The default entry's empty value is reported as null, matching how a missing
                // device is stored.
                onChange(string.IsNullOrEmpty(value) ? null : value);
            };
            return combo;
        }

        /// <summary>
        /// The camera list.
        /// </summary>
        private ComboBox CreateCameraCombo()
        {
            var items = new List<ListItem> { new(GetString0(), SelectByDirection(GetString1266(), GetString1267())) };
            try
            {
                // Duplicate camera names are collapsed to one entry.
                foreach (string name in CameraGrabber.EnumerateDeviceNames().Distinct())
                    items.Add(new ListItem(name, name));
            }
            catch (Exception ex)
            {
                Logger.LogError(GetString1268() + ex.Message);
            }
            // A saved camera absent from the current list is kept and labelled, so reopening does
            // not switch to another camera.
            if (!string.IsNullOrEmpty(_cameraDevice) && !items.Any(item => item.Value == _cameraDevice))
                items.Add(new ListItem(_cameraDevice, _cameraDevice + SelectByDirection(GetString1269(), GetString1270())));
            var combo = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                FlatStyle = FlatStyle.Flat,
                BackColor = ThemeManager.HoverColor,
                ForeColor = ThemeManager.TextColor,
                Font = UiFont(10F),
                IntegralHeight = false,
                MaxDropDownItems = 10
            };
            combo.Items.AddRange(items.ToArray());
            // An unmatched camera falls back to the "none" entry.
            combo.SelectedItem = items.FirstOrDefault(item => item.Value == _cameraDevice) ?? items[0];
            // Cameras are stored by name. The empty value means none.
            combo.SelectedIndexChanged += (_, _) => _cameraDevice = ((ListItem)combo.SelectedItem!).Value;
            return combo;
        }

        /// <summary>
        /// Conflict finder.
        /// </summary>
        private string? FindHotkeyConflict()
        {
            // Conflicts are found case-insensitively via ToLowerInvariant, and empty (unbound)
            // values are ignored, so any number of actions may be unbound. Only the first
            // duplicate group is reported. Its first value names the clash.
            var duplicate = _hotkeys
                .Where(pair => !string.IsNullOrEmpty(pair.Value))
                .GroupBy(pair => pair.Value.ToLowerInvariant())
                .FirstOrDefault(group => group.Count() > 1);
            if (duplicate != null)
                return SelectByDirection(GetString1271(), GetString1272()) + HotkeyManager.ToDisplayString(duplicate.First().Value);
            return null;
        }

        /// <summary>
        /// Status refresh.
        /// </summary>
        private void UpdateHotkeyStatus()
        {
            // A status label from a disposed page is ignored.
            if (_hotkeyStatus != null && !_hotkeyStatus.IsDisposed)
                _hotkeyStatus.Text = FindHotkeyConflict() ?? GetString0();
        }

        /// <summary>
        /// Plain save.
        /// </summary>
        private void SaveAndClose() => Save(null);

        /// <summary>
        /// Reset everything.
        /// </summary>
        private void ResetToDefaults()
        {
            // Defaults to No (Button2), so an accidental Enter does not wipe settings. RTL reading
            // and alignment are requested only in right-to-left layouts.
            if (MessageBox.Show(this, SelectByDirection(GetString1273(), GetString1274()), GetString134(),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2,
                    LocalizationHelper.IsRightToLeft() ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign : default) != DialogResult.Yes)
                return;
            // Defaults are written through _settings directly, bypassing this form's fields. The
            // form closes without Save and reopens on the GetString979 page at the same position,
            // so every page is rebuilt from the reset values.
            _settings.ResetToDefaults();
            Point location = Location;
            Close();
            _app.ApplySettings(true);
            _app.OpenSettings(GetString979(), location);
        }

        /// <summary>
        /// Full save.
        /// </summary>
        private void Save(string? reopenPage)
        {
            // Spinners are committed first, on every page built so far, so values typed but not
            // yet confirmed reach their setters before fields are read below. Pages never opened
            // have no spinners, and their fields still hold the loaded values.
            foreach (var page in _pages.Values.ToArray())
                foreach (var spinner in DescendantControls(page).OfType<NumericSpinner>().ToArray())
                    spinner.CommitValue();
            // Save refuses to proceed while any two actions share a binding. It shows the conflict
            // and returns before anything is written, so nothing is persisted or closed.
            string? conflict = FindHotkeyConflict();
            if (conflict != null)
            {
                MessageBox.Show(this, conflict, GetString134(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Computed before any setter runs, because it compares the edited fields against the
            // stored ones. Null accent or surface colours are normalised with GetString0 exactly
            // as in the constructor, so an untouched null does not count as a change.
            bool themeChanged = _language != _settings.GetLanguage()
                || _tileCaption != _settings.GetTileCaption()
                || _themeName != _settings.GetThemeName()
                || _accentColor != (_settings.GetAccentColor() ?? GetString0())
                || _themeMode != _settings.GetThemeMode()
                || _surfaceColor != (_settings.GetSurfaceColor() ?? GetString0());
            _settings.SetThemeName(_themeName);
            _settings.SetAccentColor(_accentColor);
            _settings.SetThemeMode(_themeMode);
            _settings.SetSurfaceColor(_surfaceColor);
            _settings.SetCursorStyle(_cursorStyle);
            _settings.SetDrawingTextEnglish(_drawingTextEnglish);
            _settings.SetLaunchAtStartup(_launchAtStartup);
            _settings.SetVideoQuality(_videoQuality);
            _settings.SetAudioQuality(_audioQuality);
            _settings.SetVideoCodec(_videoCodec);
            _settings.SetScreenshotToClipboard(_screenshotToClipboard);
            _settings.SetLanguage(_language);
            _settings.SetTileCaption(_tileCaption);
            _settings.SetScreenshotFolder(_screenshotFolder);
            _settings.SetVideoFolder(_videoFolder);
            _settings.SetDrawingMode(_drawingMode);
            _settings.SetAudioFormat(_audioFormat);
            _settings.SetVideoSpeakerDevice(_videoSpeakerDevice);
            _settings.SetVideoMicDevice(_videoMicDevice);
            _settings.SetVideoFrameRate(_videoFrameRate);
            _settings.SetVideoScale(_videoScale);
            _settings.SetVideoSpeakerVolume(_videoSpeakerVolume);
            _settings.SetVideoMicVolume(_videoMicVolume);
            _settings.SetVideoCaptureCursor(_videoCaptureCursor);
            _settings.SetCameraEnabled(_cameraEnabled);
            // Null is normalised again before storing.
            _settings.SetCameraDevice(_cameraDevice ?? GetString0());
            _settings.SetVideoSystemAudio(_videoSystemAudio);
            _settings.SetVideoMicAudio(_videoMicAudio);
            _settings.SetVideoMixedAudio(_videoMixedAudio);
            _settings.SetVideoShowTimer(_videoShowTimer);
            _settings.SetAudioSystemAudio(_audioSystemAudio);
            _settings.SetAudioMicAudio(_audioMicAudio);
            _settings.SetAudioSpeakerDevice(_audioSpeakerDevice);
            _settings.SetAudioMicDevice(_audioMicDevice);
            _settings.SetAudioSpeakerVolume(_audioSpeakerVolume);
            _settings.SetAudioMicVolume(_audioMicVolume);
            _settings.SetPrimarySoundEnabled(_primarySoundEnabled);
            _settings.SetSecondarySoundEnabled(_secondarySoundEnabled);
            _settings.SetLoopSoundEnabled(_loopSoundEnabled);
            _settings.SetPrimarySoundVolume(_primarySoundVolume);
            _settings.SetSecondarySoundVolume(_secondarySoundVolume);
            _settings.SetLoopSoundVolume(_loopSoundVolume);
            _settings.SetExcludeFromCapture(_excludeFromCapture);
            _settings.SetBrushSize(_brushSize);
            _settings.SetLineWidth(_lineWidth);
            _settings.SetBlurStrength(_blurStrength);
            _settings.SetArrowWidth(_arrowWidth);
            _settings.SetShapeWidth(_shapeWidth);
            // Only tool sizes edited in this session are copied back, writing into the dictionary
            // the settings object returns. Keys never touched keep whatever the store holds, even
            // if the local copy differs.
            foreach (string key in _changedToolSizes)
                _settings.GetToolSizes()[key] = _toolSizes[key];
            _settings.SetTextSize(_textSize);
            _settings.SetHighlighterSize(_highlighterSize);
            // Every hotkey is written, not just changed ones. Keys present in the store but absent
            // from _hotkeys are left as they are.
            foreach (var pair in _hotkeys)
                _settings.GetHotkeys()[pair.Key] = pair.Value;
            // Order matters here. Persist, remember the window position, close, then apply.
            // ApplySettings runs after this form is closed, and a requested reopen appears at the
            // same location.
            _settings.Save();
            // The save is logged after writing.
            Logger.LogInfo(GetString1275());
            Point location = Location;
            Close();
            _app.ApplySettings(themeChanged);
            if (reopenPage != null)
                _app.OpenSettings(reopenPage, location);
        }

        // ── اختصارات الكيبرد ──────────────────────────────
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // While a capture box has focus, base processing runs before any Escape handling. The
            // box's own KeyDown handler then sees Escape and only drops focus, without closing the
            // form.
            if (_hotkeyBoxes.Values.Any(box => box.Focused))
                return base.ProcessCmdKey(ref msg, keyData);
            // Only combos placed directly on the page are checked. An Escape that closes an open
            // drop-down must not also close the form.
            bool dropDownOpen = _currentPage != null && _currentPage.Controls.OfType<ComboBox>().Any(combo => combo.DroppedDown);
            if (keyData == Keys.Escape && !dropDownOpen)
            {
                // Escape closes the form only when focus is not in a hex colour box or in the text
                // box of a NumericSpinner. In those controls Escape goes on to base processing
                // instead.
                if (!_hotkeyBoxes.Values.Any(box => box.Focused)
                    && !(Control.FromHandle(GetFocusedHandle()) is HexColorTextBox))
                {
                    // The native focused handle is used because focus may sit on a child inside a
                    // composite control, which ContainsFocus-style checks on this form would not
                    // single out.
                    Control? focused = Control.FromHandle(GetFocusedHandle());
                    if (!(focused is TextBox) || !(focused.Parent is NumericSpinner))
                    {
                        // Closing this way discards edits. Fields are written only by Save.
                        Close();
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Nav order follows this array. The colour supplies each page's header accent, and keys
        /// hidden through SecondaryKeys are left out.
        /// </summary>
        internal static readonly (string Key, string Icon, Color Color)[] Categories =
        {
            (GetString980(), GetString1276(), Color.FromArgb(168, 85, 247)),
            (GetString981(), GetString351(), Color.FromArgb(59, 130, 246)),
            (GetString287(), GetString1250(), Color.FromArgb(236, 72, 153)),
            (GetString288(), GetString1277(), Color.FromArgb(239, 68, 68)),
            (GetString289(), GetString404(), Color.FromArgb(34, 197, 94)),
            (GetString992(), GetString1278(), Color.FromArgb(245, 158, 11)),
            (GetString979(), GetString1279(), Color.FromArgb(100, 116, 139)),
            (GetString141(), GetString1280(), Color.FromArgb(14, 165, 233)),
        };

        // ── الأحداث ─────────────────────────────────────────
        private void OnNavPaint(object? sender, PaintEventArgs e)
        {
            using var pen = new Pen(ThemeManager.BorderColor);
            // The divider is drawn on the edge that faces the content, which in RTL is the left
            // edge.
            int x = IsRtl ? 0 : _navPanel.Width - 1;
            e.Graphics.DrawLine(pen, x, 0, x, _navPanel.Height);
        }
        /// <summary>
        /// The bottom border.
        /// </summary>
        private void OnHeaderPaint(object? sender, PaintEventArgs e)
        {
            using var pen = new Pen(ThemeManager.BorderColor);
            // A one-pixel line is drawn along the header's bottom edge.
            e.Graphics.DrawLine(pen, 0, _header.Height - 1, _header.Width, _header.Height - 1);
        }
        /// <summary>
        /// Re-lays the header.
        /// </summary>
        private void OnHeaderResize(object? sender, EventArgs e) => LayoutHeader();
        /// <summary>
        /// First show.
        /// </summary>
        private void OnFormShown(object? sender, EventArgs e)
        {
            // The first page is built only here, not in the constructor, so layout uses the final
            // client size and DPI. _shown becomes true only after this build, so resizes during
            // startup do not queue rebuilds.
            ShowPage(_currentPageKey);
            _shown = true;
        }
        /// <summary>
        /// Resize tick.
        /// </summary>
        private void OnResizeTimerTick(object? sender, EventArgs e)
        {
            _resizeTimer.Stop();
            // Re-checked on the tick: the form may have closed, or returned to its built size, in
            // the meantime.
            if (_shown && !IsDisposed && ClientSize != _builtSize)
                RebuildPages();
        }
        /// <summary>
        /// DPI rebuild.
        /// </summary>
        private void ApplyDpiChange()
        {
            // Skipped when this DPI was already built for, so repeated notifications rebuild only
            // once. Pages are rebuilt only after the first show. Before that, OnFormShown builds
            // them.
            if (IsDisposed || DeviceDpi == _builtDpi) return;
            using var freeze = RedrawHelper.SuspendDrawing(this);
            BuildNavigation();
            if (_shown) RebuildPages();
        }

        /// <summary>
        /// Caption tabs.
        /// </summary>
        private void OnHeaderTabsChanged(object? sender, EventArgs e)
        {
            // The caption is copied to every tile and each is repainted immediately. The value is
            // saved later with everything else.
            _tileCaption = _headerTabs!.GetSelectedValue();
            foreach (var tile in _tiles)
            {
                tile.SetCaption(_tileCaption);
                tile.Invalidate();
            }
        }

        /// <summary>
        /// Saves, then reopens the settings on the GetString980 page at the same position.
        /// </summary>
        private void SaveAndShowAppearance() => Save(GetString980());
        /// <summary>
        /// Applied on save.
        /// </summary>
        private void SetLanguage(string value) => _language = value;
        private void SetLaunchAtStartup(bool value) => _launchAtStartup = value;
        /// <summary>
        /// Opens the region picker.
        /// </summary>
        private void OpenRegionPicker() => _app.RegionPickerForm();
        /// <summary>
        /// The folder getters and setters only touch fields.
        /// </summary>
        private string GetScreenshotFolder() => _screenshotFolder;
        private void SetScreenshotFolder(string value) => _screenshotFolder = value;
        private void SetScreenshotToClipboard(bool value) => _screenshotToClipboard = value;
        private void SetExcludeFromCapture(bool value) => _excludeFromCapture = value;
        private void SetPrimarySoundEnabled(bool value) => _primarySoundEnabled = value;
        private void SetPrimarySoundVolume(int value) => _primarySoundVolume = value;
        private void SetSecondarySoundEnabled(bool value) => _secondarySoundEnabled = value;
        private void SetSecondarySoundVolume(int value) => _secondarySoundVolume = value;

        /// <summary>
        /// Tool size row.
        /// </summary>
        private void AddToolSizeRow(string key, string label, string suffix = "")
        {
            var (min, max) = AppSettings.GetToolSizeRange(key);
            AddSpinnerRow(label, min, max,
                _toolSizes.TryGetValue(key, out int size) ? size : AppSettings.DefaultToolSizes[key],
                value =>
                {
                    // Edited keys are recorded so Save writes back only these.
                    _toolSizes[key] = value;
                    _changedToolSizes.Add(key);
                }, suffix);
        }

        /// <summary>
        /// Setters only store values until Save.
        /// </summary>
        private string GetVideoFolder() => _videoFolder;
        private void SetVideoFolder(string value) => _videoFolder = value;
        private void SetVideoQuality(string value) => _videoQuality = value;
        private void SetVideoCodec(string value) => _videoCodec = value;
        /// <summary>
        /// Segment values must be integer strings, since int.Parse throws on anything else.
        /// </summary>
        private void SetVideoFrameRate(string value) => _videoFrameRate = int.Parse(value);
        private void SetVideoCaptureCursor(bool value) => _videoCaptureCursor = value;
        private void SetVideoShowTimer(bool value) => _videoShowTimer = value;
        private void SetVideoSystemAudio(bool value) => _videoSystemAudio = value;
        private void SetVideoSpeakerDevice(string? value) => _videoSpeakerDevice = value;
        private void SetVideoSpeakerVolume(int value) => _videoSpeakerVolume = value;
        private void SetVideoMicAudio(bool value) => _videoMicAudio = value;
        private void SetVideoMicDevice(string? value) => _videoMicDevice = value;
        private void SetVideoMicVolume(int value) => _videoMicVolume = value;
        /// <summary>
        /// Mixed audio is true only for the GetString1172 value.
        /// </summary>
        private void SetVideoAudioMode(string value) => _videoMixedAudio = value == GetString1172();
        private void SetCameraEnabled(bool value) => _cameraEnabled = value;
        private void SetVideoScale(string value) => _videoScale = int.Parse(value);
        private void SetAudioFormat(string value) => _audioFormat = value;
        private void SetAudioQuality(string value) => _audioQuality = value;
        private void SetAudioSystemAudio(bool value) => _audioSystemAudio = value;
        private void SetAudioSpeakerDevice(string? value) => _audioSpeakerDevice = value;
        private void SetAudioSpeakerVolume(int value) => _audioSpeakerVolume = value;
        private void SetAudioMicAudio(bool value) => _audioMicAudio = value;
        private void SetAudioMicDevice(string? value) => _audioMicDevice = value;
        private void SetAudioMicVolume(int value) => _audioMicVolume = value;
        private void SetDrawingMode(string value) => _drawingMode = value;
        private void SetBrushSize(int value) => _brushSize = value;
        private void SetLineWidth(int value) => _lineWidth = value;
        private void SetBlurStrength(int value) => _blurStrength = value;
        private void SetArrowWidth(int value) => _arrowWidth = value;
        private void SetShapeWidth(int value) => _shapeWidth = value;
        private void SetTextSize(int value) => _textSize = value;
        private void SetHighlighterSize(int value) => _highlighterSize = value;
        /// <summary>
        /// English drawing text is true only for the GetString893 value.
        /// </summary>
        private void SetDrawingTextLanguage(string value) => _drawingTextEnglish = value == GetString893();
        private void SetLoopSoundEnabled(bool value) => _loopSoundEnabled = value;
        private void SetLoopSoundVolume(int value) => _loopSoundVolume = value;

        /// <summary>
        /// Reset all hotkeys.
        /// </summary>
        private void RestoreDefaultHotkeys()
        {
            foreach (string key in AppSettings.DefaultHotkeys.Keys.ToArray())
                _hotkeys[key] = AppSettings.DefaultHotkeys[key];
            // All defaults are copied in and the hotkey page is rebuilt with scroll kept, so every
            // box shows its new value.
            ShowPage(GetString992(), true, true);
        }

        /// <summary>
        /// Walks every nested control depth-first.
        /// </summary>
        internal static IEnumerable<Control> DescendantControls(Control root)
        {
            // Depth-first, so a parent is yielded before its children. Every nested control is
            // reached, including spinners inside row panels.
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (var descendant in DescendantControls(child)) yield return descendant;
            }
        }

        /// <summary>
        /// List item record.
        /// </summary>
        private sealed record ListItem(string Value, string Text)
        {
            /// <summary>
            /// Combo boxes display the text, while Value holds what is stored.
            /// </summary>
            public override string ToString() => Text;
        }
    }
}
