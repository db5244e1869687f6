/*
 * Custom-drawn button whose appearance comes from many private fields, exposed through getter and
 * setter pairs and alias setters; the setters never repaint. OnPaint first tints a selected
 * Secondary-variant button. It then either hands all further drawing to ButtonPainter, when a
 * custom theme is active and the icon key is a known symbol, or fills and outlines its own rounded
 * frame. Vertical mode stacks the glyph, optionally on a tinted tile, over a caption. Horizontal
 * mode measures the glyph, text and badge, shrinks the text if needed, centres the group and draws
 * each piece through the nested PaintState. Mouse handlers only set the hover and pressed flags
 * and invalidate.
 */
#nullable disable

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Access;
using App.Flyout;

namespace App.Settings;

internal sealed class RoundedButton : Control
{
	private string glyph;

	private bool useIconFont = true;

	private bool vertical;

	private bool selected;

	private Color normalBackColor = ThemeManager.HoverColor;

	private Color hoverBackColor = ThemeManager.PressedColor;

	private Color selectedBackColor = ThemeManager.PrimarySubtleColor;

	/// <summary>
	/// OnPaint uses this as the foreground colour of the caption and badge while the button is
	/// enabled, not as a background.
	/// </summary>
	private Color selectedHoverColor = ThemeManager.TextColor;

	/// <summary>
	/// Color.Empty means the glyph uses the same foreground colour as the caption.
	/// </summary>
	private Color textColor = Color.Empty;

	private Color borderColor = Color.Empty;

	private string badgeText;

	private string tagText;

	/// <summary>
	/// When empty, no icon tile is drawn. Any colour switches on the tinted tile and enlarges the
	/// vertical icon from 28 to 32 logical units.
	/// </summary>
	private Color iconColor = Color.Empty;

	private bool isChecked;

	private string iconKey;

	/// <summary>
	/// Variant None skips the hover animator, the theme scale factor and the ButtonPainter path.
	/// </summary>
	private AccessLevel variant;

	private float uiScale = 1f;

	/// <summary>
	/// A value of zero or less selects the default glyph size. With the icon font this is 12 for
	/// horizontal and 14 for vertical buttons; with the fallback font it is 12 and 15.
	/// </summary>
	private float fontSize;

	/// <summary>
	/// OnPaint clears this flag and CheckTextOverflow may set it, so it only describes the most
	/// recent paint.
	/// </summary>
	internal bool TextOverflow;

	private bool hovered;

	private bool pressed;

	/// <summary>
	/// The animator is created at most once, in OnHandleCreated; AnimationValue reports 0 until it
	/// exists.
	/// </summary>
	private HoverFadeAnimator animator;

	private bool mutable;

	/// <summary>
	/// This is a logical size: it is truncated to an int and then scaled to device units when the
	/// frame is built.
	/// </summary>
	private float cornerRadius = 9f;

	/// <summary>
	/// Color.Empty keeps a solid fill.
	/// </summary>
	private Color gradientColor = Color.Empty;

	/// <summary>
	/// Color.Empty keeps BorderColor while hovered.
	/// </summary>
	private Color hoverBorderColor = Color.Empty;

	public string Glyph()
	{
		return glyph;
	}

	public void SetGlyph(string value)
	{
		glyph = value;
	}

	public bool UseIconFont()
	{
		return useIconFont;
	}

	public void SetUseIconFont(bool value)
	{
		useIconFont = value;
	}

	public bool IsVertical()
	{
		return vertical;
	}

	public void SetVertical(bool value)
	{
		vertical = value;
	}

	public bool IsSelected()
	{
		return selected;
	}

	public void SetSelected(bool value)
	{
		selected = value;
	}

	public Color NormalBackColor()
	{
		return normalBackColor;
	}

	public void SetNormalBackColor(Color value)
	{
		normalBackColor = value;
	}

	public Color HoverBackColor()
	{
		return hoverBackColor;
	}

	public void SetHoverBackColor(Color value)
	{
		hoverBackColor = value;
	}

	public Color SelectedBackColor()
	{
		return selectedBackColor;
	}

	public void SetSelectedBackColor(Color value)
	{
		selectedBackColor = value;
	}

	public Color SelectedHoverColor()
	{
		return selectedHoverColor;
	}

	public void SetSelectedHoverColor(Color value)
	{
		selectedHoverColor = value;
	}

	public Color TextColor()
	{
		return textColor;
	}

	public void SetTextColor(Color value)
	{
		textColor = value;
	}

	public Color BorderColor()
	{
		return borderColor;
	}

	public void SetBorderColor(Color value)
	{
		borderColor = value;
	}

	public string BadgeText()
	{
		return badgeText;
	}

	public void SetBadgeText(string value)
	{
		badgeText = value;
	}

	public string TagText()
	{
		return tagText;
	}

	public void SetTagText(string value)
	{
		tagText = value;
	}

	public Color IconColor()
	{
		return iconColor;
	}

	public void SetIconColor(Color value)
	{
		iconColor = value;
	}

	public bool IsChecked()
	{
		return isChecked;
	}

	public void SetChecked(bool value)
	{
		isChecked = value;
	}

	public string IconKey()
	{
		return iconKey;
	}

	public void SetIconKey(string value)
	{
		iconKey = value;
	}

	public AccessLevel Variant()
	{
		return variant;
	}

	public void SetVariant(AccessLevel value)
	{
		variant = value;
	}

	public float UiScale()
	{
		return uiScale;
	}

	public void SetUiScale(float value)
	{
		uiScale = value;
	}

	public float FontSize()
	{
		return fontSize;
	}

	public void SetFontSize(float value)
	{
		fontSize = value;
	}

	// The names the forms use for the properties above.
	public void SetFillColor(Color value) => SetNormalBackColor(value);

	public void SetBaseColor(Color value) => SetNormalBackColor(value);

	public void SetBackgroundColor(Color value) => SetNormalBackColor(value);

	public void SetContentColor(Color value) => SetNormalBackColor(value);

	public void SetHoverColor(Color value) => SetHoverBackColor(value);

	public void SetCheckedColor(Color value) => SetSelectedBackColor(value);

	// The glyph is drawn in the text colour.
	public void SetGlyphColor(Color value) => SetTextColor(value);

	public Color GlyphColor() => TextColor();

	public void SetAccentColor(Color value) => SetIconColor(value);

	public void SetIconTint(Color value) => SetIconColor(value);

	// An emphasized button shows its icon highlighted, as a checked one does.
	public void SetEmphasis(bool value) => SetChecked(value);

	public void SetEmphasized(bool value) => SetChecked(value);

	public void SetIconOnly(bool value) => SetVertical(value);

	public void SetShortcutText(string value) => SetBadgeText(value);

	public void SetHintText(string value) => AccessibleDescription = value;

	// Whether the user may pick this button's tool; only those count as results.
	public bool Mutable() => mutable;

	public void SetMutable(bool value)
	{
		mutable = value;
	}

	public void SetCornerRadius(float value)
	{
		cornerRadius = value;
	}

	public void SetGradientColor(Color value)
	{
		gradientColor = value;
	}

	public void SetHoverBorderColor(Color value)
	{
		hoverBorderColor = value;
	}

	public float GetDpiScale()
	{
		// Scaling 1000 and dividing keeps three decimals of the device scale. At 144 DPI this
		// gives 1.5, and with theme scale 1 and UiScale 1.2 the result is 1.8.
		return LogicalToDeviceUnits(1000) / 1000f * ThemeManager.ScaleFactor() * this.UiScale();
	}

	public float AnimationValue()
	{
		return animator?.GetLevel() ?? 0f;
	}

	internal void CheckTextOverflow(float needed, float available)
	{
		// The 1.5-pixel tolerance absorbs measuring round-off. Needing 101.4 in 100 is not
		// flagged, but 101.6 is. Once set, the flag stays set until the next paint clears it.
		if (needed > available + 1.5f)
		{
			TextOverflow = true;
		}
	}

	public RoundedButton()
	{
		SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
		BackColor = Color.Transparent;
		Cursor = Cursors.Hand;
		Font = FontScaling.CreateTrackedFont(10f, FontStyle.Regular);
	}

	protected override void OnHandleCreated(EventArgs e)
	{
		base.OnHandleCreated(e);
		// The null check stops a recreated handle from adding a second animator. The variant must
		// be set before the handle exists, because setting it later never creates one.
		if (animator == null && this.Variant() != AccessLevel.None)
		{
			animator = new HoverFadeAnimator(this);
		}
	}

	protected override void OnMouseEnter(EventArgs e)
	{
		hovered = true;
		Invalidate();
		base.OnMouseEnter(e);
	}

	protected override void OnMouseLeave(EventArgs e)
	{
		hovered = false;
		// Leaving also clears pressed, so a button released outside its bounds does not stay
		// darkened.
		pressed = false;
		Invalidate();
		base.OnMouseLeave(e);
	}

	protected override void OnMouseDown(MouseEventArgs e)
	{
		pressed = true;
		Invalidate();
		base.OnMouseDown(e);
	}

	protected override void OnMouseUp(MouseEventArgs e)
	{
		pressed = false;
		Invalidate();
		base.OnMouseUp(e);
	}

	private void PaintSelectionTint(Graphics graphics)
	{
		if (this.Variant() != AccessLevel.Secondary || !this.IsSelected() || !base.Enabled)
		{
			return;
		}
		// With a custom theme the accent comes from the palette for the icon key. Otherwise it is
		// the icon colour, or the primary colour when no icon colour is set.
		Color accent = ((ThemeManager.CustomTheme() != null) ? ThemePalette.GetAccentColor(this.IconKey()) : (this.IconColor().IsEmpty ? ThemeManager.PrimaryColor : this.IconColor()));
		GraphicsPath path = GraphicsHelpers.CreateRoundedRectPath(new RectangleF(1f, 1f, base.Width - 3, base.Height - 3), LogicalToDeviceUnits(12));
		try
		{
			using (SolidBrush brush = new SolidBrush(Color.FromArgb(ThemeManager.IsDarkMode() ? 44 : 32, accent)))
			{
				graphics.FillPath(brush, path);
			}
			using Pen pen = new Pen(Color.FromArgb(ThemeManager.IsDarkMode() ? 120 : 105, accent), Math.Max(1f, LogicalToDeviceUnits(1)));
			graphics.DrawPath(pen, path);
		}
		finally
		{
			path?.Dispose();
		}
	}

	private void PaintTag(Graphics graphics)
	{
		// Tags are skipped on buttons narrower than 40 logical units.
		if (string.IsNullOrEmpty(this.TagText()) || base.Width < LogicalToDeviceUnits(40))
		{
			return;
		}
		using Font font = FontScaling.CreateFontForControl(this, 7f * ThemeManager.SoftScale(), FontStyle.Bold);
		Size size = TextRenderer.MeasureText(graphics, this.TagText(), font, Size.Empty, TextFormatFlags.NoPadding);
		int inset = LogicalToDeviceUnits(4);
		// In right-to-left layout the tag sits at the left inset. Otherwise it is right-aligned:
		// at width 100, inset 4 and a 20-wide tag, x is 76.
		int x = (LocalizationHelper.IsRightToLeft() ? inset : (base.Width - inset - size.Width));
		TextRenderer.DrawText(graphics, this.TagText(), font, new Point(x, inset), this.IsSelected() ? ThemeManager.TextColor : ThemeManager.MutedTextColor, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
	}

	public bool IsHighlighted()
	{
		if (!this.IsChecked())
		{
			return this.IsSelected();
		}
		return true;
	}

	private Color GetIconGlyphColor()
	{
		if (base.Enabled)
		{
			if (!this.IsHighlighted())
			{
				if (!ThemeManager.IsDarkMode())
				{
					// Unhighlighted glyphs in light mode use the icon colour scaled to 52%, so
					// 200,100,50 becomes 104,52,26. Highlighted glyphs are white over the solid
					// tile.
					return Color.FromArgb((int)(this.IconColor().R * 0.52), (int)(this.IconColor().G * 0.52), (int)(this.IconColor().B * 0.52));
				}
				return this.IconColor();
			}
			return Color.White;
		}
		return ThemeManager.MutedTextColor;
	}

	private void PaintIconBackground(Graphics graphics, Rectangle bounds)
	{
		using GraphicsPath path = GraphicsHelpers.CreateRoundedRectPath(bounds, LogicalToDeviceUnits(8));
		// A highlighted tile uses the opaque icon colour, and an unhighlighted one a translucent
		// version of it. Pressed is checked after hover, so its stronger alpha wins when both are
		// set.
		Color fill = (base.Enabled ? (this.IsHighlighted() ? this.IconColor() : Color.FromArgb(ThemeManager.IsDarkMode() ? 46 : 58, this.IconColor())) : ThemeManager.HoverColor);
		if (hovered && base.Enabled && !this.IsHighlighted())
		{
			fill = Color.FromArgb(ThemeManager.IsDarkMode() ? 70 : 66, this.IconColor());
		}
		if (pressed && base.Enabled && !this.IsHighlighted())
		{
			fill = Color.FromArgb(ThemeManager.IsDarkMode() ? 90 : 86, this.IconColor());
		}
		using SolidBrush brush = new SolidBrush(fill);
		graphics.FillPath(brush, path);
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		Color outlineColor = default(Color);
		PaintState state = new PaintState();
		state.Owner = this;
		state.Canvas = e.Graphics;
		state.Canvas.SmoothingMode = SmoothingMode.AntiAlias;
		// The flag is cleared before layout, so only overflow found in this paint is reported.
		TextOverflow = false;
		this.PaintSelectionTint(state.Canvas);
		// This branch returns before the frame and text code, so only the selection tint and the
		// tag are drawn here besides ButtonPainter's output.
		if (ThemeManager.CustomTheme() != null && this.Variant() != AccessLevel.None && SymbolRenderer.IsKnownSymbol(this.IconKey()))
		{
			ButtonPainter.PaintWithIcon(this, state.Canvas, hovered, pressed);
			this.PaintTag(state.Canvas);
			return;
		}
		// The back colour is chosen in this order: disabled, then selected, then hovered, then
		// normal. Pressing then darkens whichever colour was chosen by 5%.
		Color backColor = (base.Enabled ? (this.IsSelected() ? this.SelectedBackColor() : (hovered ? this.HoverBackColor() : this.NormalBackColor())) : ThemeManager.HoverColor);
		if (pressed && base.Enabled)
		{
			backColor = ControlPaint.Dark(backColor, 0.05f);
		}
		// Offsetting by half a pixel puts a 1-pixel pen on pixel centres so the outline stays
		// sharp inside the bounds.
		using (GraphicsPath frame = GraphicsHelpers.CreateRoundedRectPath(new RectangleF(0.5f, 0.5f, base.Width - 1.5f, base.Height - 1.5f), LogicalToDeviceUnits((int)cornerRadius)))
		{
			// A fully transparent back colour skips the fill and leaves the parent showing
			// through.
			if (backColor.A > 0)
			{
				// A gradient colour blends the fill into it from top to bottom.
				using Brush brush = gradientColor.IsEmpty ? new SolidBrush(backColor) : new LinearGradientBrush(ClientRectangle, backColor, gradientColor, 90f);
				state.Canvas.FillPath(brush, frame);
			}
			// Selection forces the primary colour at width 1.6. Otherwise a hover border, if set,
			// wins over BorderColor. An empty or transparent result draws no outline.
			outlineColor = (this.IsSelected() ? ThemeManager.PrimaryColor : (hovered && !hoverBorderColor.IsEmpty ? hoverBorderColor : this.BorderColor()));
			if (outlineColor != Color.Empty && outlineColor.A > 0)
			{
				using Pen pen = new Pen(outlineColor, this.IsSelected() ? 1.6f : 1f);
				state.Canvas.DrawPath(pen, frame);
			}
		}
		state.ForeColor = (base.Enabled ? this.SelectedHoverColor() : ThemeManager.MutedTextColor);
		state.ResolvedTextColor = ((this.TextColor() == Color.Empty) ? state.ForeColor : this.TextColor());
		state.IsRightToLeft = RightToLeft == RightToLeft.Yes;
		state.TextFlags = TextFormatFlags.NoPadding | TextFormatFlags.VerticalCenter | (state.IsRightToLeft ? TextFormatFlags.RightToLeft : TextFormatFlags.Default);
		// Variant None ignores the theme scale factor, but UiScale still applies.
		float scale = ((this.Variant() == AccessLevel.None) ? 1f : ThemeManager.ScaleFactor()) * this.UiScale();
		float glyphSize = ((this.FontSize() > 0f) ? this.FontSize() : (this.IsVertical() ? 14f : 12f));
		// TextFont stays null when there is no glyph, and the later layout uses that to leave out
		// the icon slot.
		state.TextFont = (string.IsNullOrEmpty(this.Glyph()) ? null : (this.UseIconFont() ? ThemeManager.CreateFontFor(this, glyphSize * scale) : ThemeManager.CreateFallbackFontFor(this, ((this.FontSize() > 0f) ? this.FontSize() : (this.IsVertical() ? 15f : 12f)) * scale)));
		try
		{
			if (this.IsVertical())
			{
				// At 96 DPI with a tile, scale 1, height 64 and a caption, the icon is 32, which
				// is the smaller of 32 and 64-18-4. Top is then (64-32-18)/2, which is 7. The
				// 14-unit floor applies even if the button is shorter.
				int iconSize = (int)(LogicalToDeviceUnits(this.IconColor().IsEmpty ? 28 : 32) * scale);
				iconSize = Math.Max(LogicalToDeviceUnits(14), Math.Min(iconSize, base.Height - (string.IsNullOrEmpty(Text) ? 0 : LogicalToDeviceUnits(18)) - LogicalToDeviceUnits(4)));
				int top = (base.Height - iconSize - (string.IsNullOrEmpty(Text) ? 0 : LogicalToDeviceUnits(18))) / 2;
				Rectangle glyphRect = new Rectangle(0, top, base.Width, iconSize);
				// With a tile, the glyph is centred in the square tile instead of across the full
				// width.
				if (!this.IconColor().IsEmpty)
				{
					Rectangle iconRect = new Rectangle((base.Width - iconSize) / 2, top, iconSize, iconSize);
					this.PaintIconBackground(state.Canvas, iconRect);
					glyphRect = iconRect;
				}
				if (state.TextFont != null)
				{
					TextRenderer.DrawText(state.Canvas, this.Glyph(), state.TextFont, glyphRect, this.IconColor().IsEmpty ? state.ResolvedTextColor : this.GetIconGlyphColor(), TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				}
				if (!string.IsNullOrEmpty(Text))
				{
					// Only the caption is checked against the width. It is drawn in an 18-unit row
					// directly under the icon.
					this.CheckTextOverflow(TextRenderer.MeasureText(state.Canvas, Text, Font, Size.Empty, TextFormatFlags.NoPadding).Width, base.Width);
					TextRenderer.DrawText(state.Canvas, Text, Font, new Rectangle(0, top + iconSize, base.Width, LogicalToDeviceUnits(18)), state.ForeColor, TextFormatFlags.HorizontalCenter);
				}
				this.PaintTag(state.Canvas);
				return;
			}
			// The side margin only decides whether the content is plainly centred. The smaller
			// padding is the real minimum gap on the left.
			int sideMargin = LogicalToDeviceUnits(12);
			state.Spacing = LogicalToDeviceUnits(8);
			state.IconSize = ((state.TextFont == null) ? Size.Empty : TextRenderer.MeasureText(state.Canvas, this.Glyph(), state.TextFont, Size.Empty, TextFormatFlags.NoPadding));
			state.IconDiameter = base.Height - LogicalToDeviceUnits(14);
			if (!this.IconColor().IsEmpty && state.TextFont != null)
			{
				// With a tile, the icon slot becomes a square as tall as the button less 14
				// logical units, whatever the glyph measures.
				state.IconSize = new Size(state.IconDiameter, state.IconDiameter);
			}
			state.TextSize = (string.IsNullOrEmpty(Text) ? Size.Empty : TextRenderer.MeasureText(state.Canvas, Text, Font, Size.Empty, TextFormatFlags.NoPadding));
			// The badge font is created here and disposed in the enclosing finally block, after
			// the badge has been measured and drawn.
			state.TagFont = FontScaling.CreateFontForControl(this, 7.5f, FontStyle.Bold);
			try
			{
				state.BadgeSize = (string.IsNullOrEmpty(this.BadgeText()) ? Size.Empty : TextRenderer.MeasureText(state.Canvas, this.BadgeText(), state.TagFont, Size.Empty, TextFormatFlags.NoPadding));
				int contentWidth = state.MeasureContent();
				int padding = LogicalToDeviceUnits(4);
				state.ActiveFont = Font;
				// Text is shrunk only when it exists and the content exceeds the width less twice
				// the padding. At width 120, padding 4, content 140 and text 80, the factor
				// (112-60)/80 is 0.65, which is raised to the 0.72 floor, so a size-10 font
				// becomes 7.2.
				Font shrunkFont = ((state.TextSize.Width > 0 && contentWidth > base.Width - 2 * padding) ? new Font(Font.FontFamily, Font.Size * Math.Max(0.72f, (float)(base.Width - 2 * padding - (contentWidth - state.TextSize.Width)) / state.TextSize.Width), Font.Style, Font.Unit) : null);
				try
				{
					if (shrunkFont != null)
					{
						state.ActiveFont = shrunkFont;
						state.TextSize = TextRenderer.MeasureText(state.Canvas, Text, shrunkFont, Size.Empty, TextFormatFlags.NoPadding);
						contentWidth = state.MeasureContent();
					}
					// Content that fits inside the side margins is centred. Wider content is still
					// centred but never starts left of the padding: width 120 with content 130
					// gives 4, not -5.
					state.CursorX = ((contentWidth <= base.Width - 2 * sideMargin) ? ((base.Width - contentWidth) / 2) : Math.Max(padding, (base.Width - contentWidth) / 2));
					if (state.TextSize.Width > 0)
					{
						// Overflow is judged by where the content ends, which includes its
						// starting offset.
						this.CheckTextOverflow(state.CursorX + contentWidth, base.Width);
					}
					// Segments are laid out in the order icon, text, badge, and each one advances
					// CursorX. Empty segments take no space.
					state.LayoutSegment(state.IconSize, state.DrawContent);
					state.LayoutSegment(state.TextSize, state.DrawText);
					if (!state.BadgeSize.IsEmpty)
					{
						// The 8 extra units match the horizontal padding of the badge pill and the
						// 8 that MeasureContent adds.
						state.LayoutSegment(new Size(state.BadgeSize.Width + 8, state.BadgeSize.Height), state.DrawBadge);
					}
				}
				finally
				{
					// ActiveFont may point at this font, so the font is only disposed after all
					// drawing has finished.
					if (shrunkFont != null)
					{
						shrunkFont.Dispose();
					}
				}
			}
			finally
			{
				if (state.TagFont != null)
				{
					state.TagFont.Dispose();
				}
			}
		}
		finally
		{
			if (state.TextFont != null)
			{
				state.TextFont.Dispose();
			}
		}
	}

	/// <summary>
	/// Holds the layout values of one paint so that OnPaint and the segment callbacks can share
	/// them. A new instance is made per paint.
	/// </summary>
	private sealed class PaintState
	{
		public Size IconSize;

		public Size TextSize;

		public Size BadgeSize;

		public int Spacing;

		public bool IsRightToLeft;

		public RoundedButton Owner;

		public int CursorX;

		public Graphics Canvas;

		public Font TextFont;

		public Color ResolvedTextColor;

		public TextFormatFlags TextFlags;

		public int IconDiameter;

		public Font ActiveFont;

		public Color ForeColor;

		public Font TagFont;

		internal int MeasureContent()
		{
			// Spacing is counted between the icon and the text only when both exist. A badge adds
			// spacing plus 8. Icon 20, text 60, badge 16 and spacing 8 total 120.
			return IconSize.Width + TextSize.Width + BadgeSize.Width + ((IconSize.Width > 0 && TextSize.Width > 0) ? Spacing : 0) + ((BadgeSize.Width > 0) ? (Spacing + 8) : 0);
		}

		internal void LayoutSegment(Size size, Action<Rectangle> draw)
		{
			if (size.IsEmpty)
			{
				return;
			}
			// In right-to-left layout the position is mirrored from the right edge. The slot is
			// full height so the vertical-centre flags can centre within it.
			int x = (IsRightToLeft ? (Owner.Width - CursorX - size.Width) : CursorX);
			draw(new Rectangle(x, 0, size.Width + 2, Owner.Height));
			CursorX += size.Width + Spacing;
		}

		internal void DrawContent(Rectangle bounds)
		{
			// Without a tile, the glyph is drawn like text in its full-height slot.
			if (Owner.IconColor().IsEmpty)
			{
				TextRenderer.DrawText(Canvas, Owner.Glyph(), TextFont, bounds, ResolvedTextColor, TextFlags);
				return;
			}
			Rectangle iconRect = new Rectangle(bounds.X, (Owner.Height - IconDiameter) / 2, IconDiameter, IconDiameter);
			Owner.PaintIconBackground(Canvas, iconRect);
			TextRenderer.DrawText(Canvas, Owner.Glyph(), TextFont, iconRect, Owner.GetIconGlyphColor(), TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}

		internal void DrawText(Rectangle bounds)
		{
			TextRenderer.DrawText(Canvas, Owner.Text, ActiveFont, bounds, ForeColor, TextFlags);
		}

		internal void DrawBadge(Rectangle bounds)
		{
			// The pill is 8 wider and 4 taller than the badge text, centred vertically, and filled
			// with translucent white.
			RectangleF badge = new RectangleF(bounds.X, (Owner.Height - BadgeSize.Height - 4) / 2f, BadgeSize.Width + 8, BadgeSize.Height + 4);
			using GraphicsPath path = GraphicsHelpers.CreateRoundedRectPath(badge, 4f);
			using SolidBrush brush = new SolidBrush(Color.FromArgb(60, 255, 255, 255));
			Canvas.FillPath(brush, path);
			TextRenderer.DrawText(Canvas, Owner.BadgeText(), TagFont, Rectangle.Round(badge), ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}
}
