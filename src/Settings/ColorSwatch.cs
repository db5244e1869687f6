/*
 * Draws a clickable circular colour sample for one colour that is fixed at construction. The
 * circle is filled with that colour, or, in gradient mode, with a fixed red-to-blue diagonal
 * gradient and a white label. A border is added for very dark or very light colours, and a ring
 * for the selected or hovered state. Pointer enter and leave repaint the control. SetSelected and
 * SetUseGradient do not call Invalidate, so the caller must trigger a repaint to show the change.
 */
#nullable disable

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Resources;

namespace App.Settings;

internal sealed class ColorSwatch : Control
{
	private readonly Color color;

	private bool selected;

	private bool useGradient;

	private bool hovered;

	public Color SwatchColor()
	{
		return color;
	}

	public bool IsSelected()
	{
		return selected;
	}

	public void SetSelected(bool value)
	{
		selected = value;
	}

	public bool UseGradient()
	{
		return useGradient;
	}

	public void SetUseGradient(bool value)
	{
		useGradient = value;
	}

	// The names the forms use: a custom swatch draws the gradient.
	public Color GetColor() => SwatchColor();

	public void SetCustom(bool value) => SetUseGradient(value);

	public ColorSwatch(Color value)
	{
		color = value;
		// UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer give flicker-free owner
		// drawing, and SupportsTransparentBackColor is required before BackColor can be set to
		// Transparent on the next line.
		SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
		BackColor = Color.Transparent;
		Cursor = Cursors.Hand;
	}

	protected override void OnMouseEnter(EventArgs e)
	{
		hovered = true;
		Invalidate();
	}

	protected override void OnMouseLeave(EventArgs e)
	{
		hovered = false;
		Invalidate();
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		Graphics graphics = e.Graphics;
		graphics.SmoothingMode = SmoothingMode.AntiAlias;
		// The inset keeps the fill clear of the outer ring drawn at 1,1. At 150% scaling the inset
		// becomes 6, so a 40x40 swatch gets an ellipse at 6,6 that is 27x27.
		int inset = LogicalToDeviceUnits(4);
		Rectangle bounds = new Rectangle(inset, inset, base.Width - 2 * inset - 1, base.Height - 2 * inset - 1);
		if (UseGradient())
		{
			using LinearGradientBrush brush = new LinearGradientBrush(bounds, Color.FromArgb(239, 68, 68), Color.FromArgb(59, 130, 246), 45f);
			graphics.FillEllipse(brush, bounds);
			using Font font = FontScaling.CreateFontForControl(this, 11f, FontStyle.Bold);
			TextRenderer.DrawText(graphics, LazyStringTable.GetString307(), font, bounds, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
		else
		{
			using SolidBrush fillBrush = new SolidBrush(SwatchColor());
			graphics.FillEllipse(fillBrush, bounds);
		}
		// Colours with lightness below 0.15 or above 0.92 get a theme border so they stay visible
		// against the background. The check reads the stored colour even in gradient mode.
		if (SwatchColor().GetBrightness() < 0.15f || SwatchColor().GetBrightness() > 0.92f)
		{
			using Pen pen = new Pen(ThemeManager.BorderColor);
			graphics.DrawEllipse(pen, bounds);
		}
		// A selected swatch gets a 2.2-wide ring that is white in dark mode and the text colour
		// otherwise. A swatch that is only hovered gets a thinner ring in the muted colour.
		if (IsSelected() || hovered)
		{
			using Pen ringPen = new Pen(IsSelected() ? (ThemeManager.IsDarkMode() ? Color.White : ThemeManager.TextColor) : ThemeManager.MutedTextColor, IsSelected() ? 2.2f : 1.2f);
			graphics.DrawEllipse(ringPen, 1, 1, base.Width - 3, base.Height - 3);
		}
	}
}
