/*
 * Draws a round, hoverable button: a theme-coloured filled circle with an outline and a centred
 * symbol from SymbolRenderer. Its accessible name is set once at construction from
 * LocalizationHelper. Hovering only flips a flag and repaints, which swaps the fill to the pressed
 * colour and the outline to the muted text colour.
 */
#nullable disable

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Access;
using App.Flyout;
using Resources;

namespace App.Settings;

internal sealed class StatusIndicator : Control
{
	private bool hovered;

	public StatusIndicator()
	{
		SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
		BackColor = Color.Transparent;
		Cursor = Cursors.Hand;
		base.AccessibleName = LocalizationHelper.SelectByDirection(LazyStringTable.GetString483(), LazyStringTable.GetString484());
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
		int inset = LogicalToDeviceUnits(4);
		// A 4-unit inset matches the swatch layout. A 40-unit control at 96 DPI gets a 31x31
		// circle at 4,4.
		Rectangle rect = new Rectangle(inset, inset, base.Width - 2 * inset - 1, base.Height - 2 * inset - 1);
		using (SolidBrush brush = new SolidBrush(hovered ? ThemeManager.PressedColor : ThemeManager.HoverColor))
		{
			graphics.FillEllipse(brush, rect);
		}
		using (Pen pen = new Pen(hovered ? ThemeManager.MutedTextColor : ThemeManager.BorderColor))
		{
			graphics.DrawEllipse(pen, rect);
		}
		// Each side shrinks by 20% of the circle's size, so the symbol uses the middle 60%: a
		// 31-wide circle gives an 18.6-wide symbol area.
		RectangleF layout = RectangleF.Inflate(rect, -rect.Width * 0.2f, -rect.Height * 0.2f);
		SymbolRenderer.DrawSymbol(graphics, LazyStringTable.GetString549(), layout, ThemeManager.TextColor, 2.4f);
	}
}
