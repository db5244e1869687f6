/*
 * Holds one integer clamped to [minimum, maximum] that changes through typing, arrow keys, the
 * mouse wheel or the two SpinButton children; ApplyValue and OnValueTextChanged set the value and
 * raise ValueChanged. Changes are bracketed by ChangeBegan and ChangeEnded, and the changing flag
 * lets each fire at most once per bracket. A bracket closes on commit, focus loss, stepper
 * release, or when settleTimer fires 500 ms after the last nudge or typed value. The updatingText
 * flag keeps RefreshText's own writes from being read back as user input.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Access;
using App.Flyout;
using Resources;

namespace App.Settings;

// Numeric input with spinner buttons: [-] [value%] [+]. Type a number then Enter
// or leave the field to apply; focusing selects all so the value is overwritten. [-] and [+] nudge by 1
// (Shift = 10); hold either to accelerate.
internal sealed class NumericSpinner : Panel
{
    private readonly TextBox valueBox; // the value entry
    private readonly SpinButton minusButton; // [-] minus stepper
    private readonly SpinButton plusButton; // [+] plus stepper
    private readonly string suffix; // text shown after the number, e.g. "%"
    private int currentValue; // the committed value
    private int stepDirection; // direction of the held stepper
    private int repeatCount;
    /// <summary>
    /// True between BeginChange and the matching EndChange.
    /// </summary>
    private bool changing;
    private readonly int minimum; // absolute minimum
    private readonly int maximum; // absolute maximum

    public int Minimum => minimum;
    public int Maximum => maximum;
    public int Value() => currentValue;

    // fire once when a change of the value begins / once when it ends.
    public event Action ChangeBegan;
    public event Action<int> ValueChanged;
    public event Action ChangeEnded;

    private readonly System.Windows.Forms.Timer repeatTimer = new(); // stepper hold-to-repeat
    /// <summary>
    /// Restarted on every nudge or typed value, so a burst of them yields a single ChangeEnded once
    /// input pauses.
    /// </summary>
    private readonly System.Windows.Forms.Timer settleTimer = new() { Interval = 500 };
    /// <summary>
    /// RepeatMultiplier reads the hold time from this to grow the step.
    /// </summary>
    private readonly Stopwatch holdWatch = new();
    private bool updatingText; // programmatic text write, not a user edit

    public NumericSpinner(int minimum, int maximum, int value, string suffix = "")
    {
        // Maximum is raised to at least minimum because Math.Clamp throws when min exceeds max;
        // e.g. (10, 5, 7) gives the range 10..10 and the value 10.
        this.minimum = minimum; this.maximum = Math.Max(minimum, maximum); currentValue = Math.Clamp(value, Minimum, Maximum); this.suffix = suffix; BackColor = ThemeManager.SurfaceAltColor;

        valueBox = new TextBox { BorderStyle = BorderStyle.FixedSingle, BackColor = ThemeManager.HoverColor, ForeColor = ThemeManager.TextColor, Font = FontScaling.CreateTrackedFont(11f, FontStyle.Regular), TextAlign = HorizontalAlignment.Center, RightToLeft = RightToLeft.No, MaxLength = 7 };

        minusButton = new(this, -1) { AccessibleName = LocalizationHelper.SelectByDirection(LazyStringTable.Qf(), LazyStringTable.QG()) }; // [-]
        plusButton = new(this, +1) { AccessibleName = LocalizationHelper.SelectByDirection(LazyStringTable.Qg(), LazyStringTable.QH()) }; // [+]
        Controls.Add(minusButton);
        Controls.Add(valueBox);
        Controls.Add(plusButton);

        valueBox.KeyDown += OnValueKeyDown;
        valueBox.Leave += OnValueLeave;
        valueBox.TextChanged += OnValueTextChanged;
        valueBox.MouseWheel += OnValueMouseWheel;
        // The two Leave handlers run in subscription order: OnValueLeave commits the typed text
        // first, then this one stops the settle timer and closes the bracket.
        valueBox.Leave += OnValueLeaveEnd;
        settleTimer.Tick += OnSettleTick;
        // Selection is deferred with BeginInvoke so it runs after the focusing message has been
        // handled, rather than being undone by a click's caret placement.
        valueBox.GotFocus += OnValueGotFocus;

        repeatTimer.Tick += OnRepeatTick;

        RefreshText();
        // Set once the parts exist: Mono lays the panel out as soon as its direction is set.
        RightToLeft = RightToLeft.No;
    }

    public void ApplyAccessibleName(string name) { AccessibleName = name; valueBox.AccessibleName = name; }

    public TextBox ValueBox() => valueBox;

    public void AddChangeBegan(Action handler) => ChangeBegan += handler;

    public void AddValueChanged(Action<int> handler) => ValueChanged += handler;

    public void AddChangeEnded(Action handler) => ChangeEnded += handler;

    protected override void OnLayout(LayoutEventArgs e)
    {
        base.OnLayout(e);

        // Buttons are square up to a quarter of the width and at least 16 wide. E.g. a 120×24
        // panel gives gap 3, buttons 24 wide at x=0 and x=96, and a 66-wide box at x=27.
        int height = ClientSize.Height;
        int gap = Math.Max(2, height / 8);
        int buttonWidth = Math.Max(16, Math.Min(height, ClientSize.Width / 4));

        minusButton.Bounds = new(0, 0, buttonWidth, height);
        plusButton.Bounds = new(ClientSize.Width - buttonWidth, 0, buttonWidth, height);

        int boxWidth = Math.Max(20, ClientSize.Width - (2 * (buttonWidth + gap)));
        valueBox.Width = boxWidth;
        valueBox.Location = new Point(buttonWidth + gap, Math.Max(0, (height - valueBox.Height) / 2));
    }

    /// <summary>
    /// The finally block clears the flag even if the write throws, so later user edits are not
    /// ignored.
    /// </summary>
    private void RefreshText() { updatingText = true; try { valueBox.Text = NumberFormatting.ToLocalizedDigits(currentValue) + suffix; } finally { updatingText = false; } }

    private void OnValueKeyDown(object sender, KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            // Enter commits and reselects, so the next keystrokes replace the value. The disposed
            // check covers listeners that dispose the spinner from ValueChanged or ChangeEnded.
            case Keys.Enter: e.Handled = e.SuppressKeyPress = true; CommitValue(); if (!valueBox.IsDisposed) valueBox.SelectAll(); break;
            // Escape rewrites the text from currentValue.
            case Keys.Escape: e.Handled = e.SuppressKeyPress = true; RefreshText(); valueBox.SelectAll(); break;
            case Keys.Up: e.Handled = e.SuppressKeyPress = true; Nudge(e.Shift ? 10 : 1); break;
            case Keys.Down: e.Handled = e.SuppressKeyPress = true; Nudge(e.Shift ? -10 : -1); break;
        }
    }

    // Accepts ASCII, Arabic-Indic and Extended Arabic-Indic digits, ignoring spaces and percent signs,
    // e.g. "12%"; any other character fails, so pasting and IME input behave.
    public static bool TryParseValue(string text, out int value)
    {
        // Each accepted digit is shifted by its distance from its own block's zero, so
        // int.TryParse sees only ASCII digits; e.g. "۱۲ %" becomes "12".
        var digits = new System.Text.StringBuilder();
        foreach (char c in text ?? LazyStringTable.GetString0())
        {
            if (c is >= '0' and <= '9') { digits.Append(c); continue; }

            if (c is >= '٠' and <= '٩') { digits.Append((char)('0' + (c - '٠'))); continue; }

            if (c is >= '۰' and <= '۹') { digits.Append((char)('0' + (c - '۰'))); continue; }

            if (c is ' ' or '%' or '٪') continue;

            value = 0; return false;
        }

        value = 0;
        // The limit of six digits keeps the parse from overflowing int. Digitless input such as
        // "%" or "" fails.
        return digits.Length is > 0 and <= 6 && int.TryParse(digits.ToString(), out value);
    }

    public void CommitValue()
    {
        if (Disposing || IsDisposed) return;
        // Out-of-range input is clamped rather than rejected; e.g. 150 with maximum 100 applies
        // 100. Comparing the clamped value means a commit that changes nothing raises no events.
        if (TryParseValue(valueBox.Text, out int typed) && Math.Clamp(typed, Minimum, Maximum) != currentValue) { BeginChange(); ApplyValue(typed); }
        // Whether or not a value was applied, any open bracket, including one opened by live
        // typing or a nudge, is closed and the text is rewritten in canonical form.
        settleTimer.Stop();
        EndChange(); RefreshText();
    }

    private void Nudge(int delta)
    {
        // Returns before opening a bracket when clamping would leave the value unchanged, e.g.
        // scrolling up while already at the maximum.
        if (delta == 0 || Math.Clamp(currentValue + delta, Minimum, Maximum) == currentValue) return;
        BeginChange(); ApplyValue(currentValue + delta);
        // wheel and arrow nudges arrive as bursts; settle once after the burst.
        settleTimer.Stop();
        settleTimer.Start();
    }

    private void BeginChange() { if (!changing) { changing = true; ChangeBegan?.Invoke(); } }

    private void EndChange() { if (changing) { changing = false; ChangeEnded?.Invoke(); } }

    // lets callers bracket changes made through SetValue.
    public void StartChange() => BeginChange();

    /// <summary>
    /// Raises ValueChanged only when the clamped value differs and leaves the settle timer
    /// untouched.
    /// </summary>
    public void SetValue(int value) { ApplyValue(value); }

    public void FinishChange() => EndChange();

    // Stepper press: ends any pending change, then begins a new one and steps once;
    // holding the button repeats through the repeat timer.
    private void StartStepping(int direction)
    {
        // Closing any pending bracket first keeps a stepper press from merging with an earlier
        // wheel or typing burst.
        settleTimer.Stop();
        EndChange();

        // At a bound no bracket opens and the repeat timer never starts.
        if (Math.Clamp(currentValue + direction, Minimum, Maximum) == currentValue) return;

        BeginChange();
        // Shift is read once at press time for the first step; repeat steps use RepeatMultiplier
        // instead.
        stepDirection = direction; repeatCount = 0; holdWatch.Restart(); Step(direction * (ModifierKeys.HasFlag(Keys.Shift) ? 10 : 1));
        // The first repeat waits 400 ms; OnRepeatTick then drops the interval to 50 ms.
        repeatTimer.Interval = 400;
        repeatTimer.Start();
    }

    private void StopStepping() { repeatTimer.Stop(); EndChange(); }

    // Hold-to-repeat step size: grows with hold time and with the size of the range.
    private int RepeatMultiplier()
    {
        // E.g. a range of 0..500 held for 2.5 s steps 20 per tick, while 0..50 held for 1.5 s
        // steps 1.
        int range = Maximum - Minimum;
        long held = holdWatch.ElapsedMilliseconds;

        if (held > 3000) return range >= 400 ? 50 : range >= 100 ? 10 : 2;

        if (held > 2000) return range >= 400 ? 20 : range >= 100 ? 5 : 1;

        return held > 1000 ? (range >= 100 ? 5 : 1) : 1;
    }

    // one stepper step; stops repeating at either bound.
    private void Step(int delta)
    {
        if (delta == 0) return;
        ApplyValue(currentValue + delta);

        // Repeating stops at a bound, but the bracket stays open until the button is released and
        // StopStepping runs.
        if (currentValue == Minimum || currentValue == Maximum) repeatTimer.Stop();
    }

    // one value event: clamp, set, refresh the text, notify listeners
    private void ApplyValue(int value)
    {
        value = Math.Clamp(value, Minimum, Maximum);
        // An unchanged value raises no event but still rewrites the text, so the field shows the
        // clamped number instead of what was typed.
        if (value == currentValue) { RefreshText(); return; }
        currentValue = value; RefreshText(); ValueChanged?.Invoke(value);
    }

    protected override void Dispose(bool disposing)
    {
        // Timers stop before disposal so no tick reaches a disposed spinner, and an open bracket
        // is closed so listeners still get ChangeEnded.
        if (disposing) { repeatTimer.Stop(); repeatTimer.Dispose(); settleTimer.Stop(); settleTimer.Dispose(); EndChange(); }
        base.Dispose(disposing);
    }

    private void OnValueLeave(object sender, EventArgs e) => CommitValue();

    private void OnValueTextChanged(object sender, EventArgs e)
    {
        // Live typing applies only values already in range and different from the current one, and
        // the text is left as typed. Out-of-range text waits for CommitValue to clamp it.
        if (updatingText || !TryParseValue(valueBox.Text, out int typed) || typed < Minimum || typed > Maximum || typed == currentValue) return;
        BeginChange();
        currentValue = typed; ValueChanged?.Invoke(typed);
        settleTimer.Stop();
        settleTimer.Start();
    }

    private void OnValueMouseWheel(object sender, MouseEventArgs e)
    {
        // Marking the event handled keeps the wheel from also scrolling a parent container.
        if (e is HandledMouseEventArgs handled) handled.Handled = true;

        // Math.Sign turns any wheel delta into one notch; e.g. a delta of 240 steps by 1, or by 10
        // with Shift.
        Nudge(Math.Sign(e.Delta) * (ModifierKeys.HasFlag(Keys.Shift) ? 10 : 1));
    }

    private void OnValueLeaveEnd(object sender, EventArgs e) { settleTimer.Stop(); EndChange(); }

    private void OnSettleTick(object sender, EventArgs e) { settleTimer.Stop(); EndChange(); }

    private void OnValueGotFocus(object sender, EventArgs e) => BeginInvoke(new Action(SelectAllText));

    private void SelectAllText() { if (!valueBox.IsDisposed) valueBox.SelectAll(); }

    private void OnRepeatTick(object sender, EventArgs e)
    {
        repeatTimer.Interval = 50;
        repeatCount++;
        Step(stepDirection * RepeatMultiplier());
    }

    /// <summary>
    /// Stepper drawn by the control itself that cannot take focus, so clicks leave focus in the
    /// value box. Pressing starts the owner's stepping and Release stops it.
    /// </summary>
    private sealed class SpinButton : Control
    {
        private readonly NumericSpinner owner;
        private readonly int direction;
        private bool hovered;
        private bool pressed;

        public SpinButton(NumericSpinner owner, int direction)
        {
            this.owner = owner;
            this.direction = direction;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, false);
            Cursor = Cursors.Hand;
            AccessibleRole = AccessibleRole.PushButton;
        }

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); hovered = true; Invalidate(); }

        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); hovered = false; Invalidate(); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            pressed = true;
            Invalidate();
            owner.StartStepping(direction);
        }

        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); Release(); }

        /// <summary>
        /// Losing capture without a mouse-up also releases. The pressed flag turns the second
        /// Release after OnMouseUp into a no-op.
        /// </summary>
        protected override void OnMouseCaptureChanged(EventArgs e) { base.OnMouseCaptureChanged(e); Release(); }

        private void Release()
        {
            if (!pressed) return;
            pressed = false;
            Invalidate();
            owner.StopStepping();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Clearing to the owner's color fills the corners outside the rounded path so they
            // match the panel.
            g.Clear(owner.BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The half-pixel inset centres the one-pixel anti-aliased border on whole pixels.
            using (GraphicsPath path = GraphicsHelpers.CreateRoundedRectPath(new RectangleF(0.5f, 0.5f, Width - 1.5f, Height - 1.5f), Math.Max(3f, Height / 5f)))
            {
                using (SolidBrush fill = new(pressed ? ThemeManager.Blend(ThemeManager.PressedColor, ThemeManager.PrimaryColor, 0.35f) : hovered ? ThemeManager.PressedColor : ThemeManager.HoverColor)) g.FillPath(fill, path);
                using Pen border = new(ThemeManager.BorderColor);
                g.DrawPath(border, path);
            }

            float centerX = Width / 2f;
            float centerY = Height / 2f;
            float arm = Math.Max(3f, Height * 0.22f);
            using Pen glyph = new(ThemeManager.TextColor, Math.Max(1.6f, Height / 14f)) { StartCap = LineCap.Round, EndCap = LineCap.Round };
            g.DrawLine(glyph, centerX - arm, centerY, centerX + arm, centerY);
            // Both buttons draw the horizontal bar; only the plus button adds the vertical one.
            if (direction > 0) g.DrawLine(glyph, centerX, centerY - arm, centerX, centerY + arm);
        }
    }
}
