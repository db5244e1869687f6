/*
 * Draws a clickable tile with a rounded body, an icon at the top, a title and a caption badge, and
 * raises Click from the mouse or from Enter and Space. The mouse and focus handlers only set the
 * hovered and pressed flags and call Invalidate. OnPaint reads those flags every time it paints,
 * along with the enabled state, the filled or outline style, dark mode and any custom theme. The
 * property setters only store values, so new values appear on the next paint. All sizes go through
 * Scale, so the layout follows the DPI.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Access;
using App.Settings;
using Resources;

namespace App.Flyout
{
internal sealed class IconTileButton : Control
{
private string glyphText;
private string title;
private string caption;
private Color accentColor;
private bool isFilled;
private string icon;
private bool hovered;
private bool pressed;
public string GlyphText
{
get
{
return glyphText;
}
set
{
glyphText=value;
}
}
public string Title
{
get
{
return title;
}
set
{
title=value;
}
}
public string Caption
{
get
{
return caption;
}
set
{
caption=value;
}
}
public Color AccentColor
{
get
{
return accentColor;
}
set
{
accentColor=value;
}
}
public bool IsFilled
{
get
{
return isFilled;
}
set
{
isFilled=value;
}
}
public string Icon
{
get
{
return icon;
}
set
{
icon=value;
}
}
public IconTileButton()
{
// UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer lets OnPaint draw the whole tile
// off-screen; ResizeRedraw repaints on resize because every position depends on Width.
SetStyle(ControlStyles.UserPaint|ControlStyles.ResizeRedraw|ControlStyles.Selectable|ControlStyles.AllPaintingInWmPaint|ControlStyles.OptimizedDoubleBuffer,true);
Cursor=Cursors.Hand;
TabStop=true;
Font=FontScaling.CreateTrackedFont(9f,FontStyle.Bold);
}
protected override void OnMouseEnter(global::System.EventArgs e)
{
hovered=true;
Invalidate();
base.OnMouseEnter(e);
}
protected override void OnMouseLeave(global::System.EventArgs e)
{
hovered=false;
// Clearing pressed here means the tile does not stay darkened if the button is released outside
// it.
pressed=false;
Invalidate();
base.OnMouseLeave(e);
}
protected override void OnMouseDown(MouseEventArgs e)
{
pressed=true;
Focus();
Invalidate();
base.OnMouseDown(e);
}
protected override void OnMouseUp(MouseEventArgs e)
{
pressed=false;
Invalidate();
base.OnMouseUp(e);
}
protected override void OnEnabledChanged(global::System.EventArgs e)
{
Cursor=base.Enabled?Cursors.Hand:Cursors.Default;
Invalidate();
base.OnEnabledChanged(e);
}
protected override void OnGotFocus(global::System.EventArgs e)
{
Invalidate();
base.OnGotFocus(e);
}
protected override void OnLostFocus(global::System.EventArgs e)
{
Invalidate();
base.OnLostFocus(e);
}
protected override void OnKeyDown(KeyEventArgs e)
{
global::System.Windows.Forms.Keys key=e.KeyCode;
bool activate;
// Enter and Space act like a click, and Handled stops the key from being processed further.
if(key==Keys.Enter||key==Keys.Space)
{
activate=true;
}
else
{
activate=false;
}
if(activate)
{
e.Handled=true;
OnClick(global::System.EventArgs.Empty);
}
base.OnKeyDown(e);
}
private static bool IsDark
{
get
{
return ThemeManager.IsDarkMode();
}
}
private static Color Blend(Color from,Color to,float amount)
{
// Mixes each channel linearly and drops alpha, so the result is opaque; for example, red 200
// toward black at 0.38 gives 200 - 76 = 124.
return Color.FromArgb((int)(from.R+(to.R-from.R)*amount),(int)(from.G+(to.G-from.G)*amount),(int)(from.B+(to.B-from.B)*amount));
}
private Color MutedAccent
{
get
{
return Blend(AccentColor,Color.Black,0.38f);
}
}
private Color FillColor
{
get
{
// Light mode darkens the fill by 12% for contrast, while dark mode uses the accent unchanged.
if(!IsDark)
{
return Blend(AccentColor,Color.Black,0.12f);
}
return AccentColor;
}
}
protected override void OnPaint(PaintEventArgs e)
{
Graphics g=e.Graphics;
g.SmoothingMode=SmoothingMode.AntiAlias;
// Clearing with the parent's color makes the area outside the rounded corners match the
// surroundings.
Color backColor=Parent?.BackColor??BackColor;
g.Clear(backColor);
// The half-pixel inset and the 1.5 trim put 1-pixel strokes on pixel centers inside the client
// area.
RectangleF bounds=new RectangleF(0.5f,0.5f,base.Width-1.5f,base.Height-1.5f);
Color bodyColor;
Color borderColor;
Color titleColor;
Color iconBackColor;
Color iconForeColor;
if(!base.Enabled)
{
bodyColor=Blend(backColor,Color.Gray,0.1f);
borderColor=Blend(backColor,Color.Gray,0.3f);
titleColor=Color.Gray;
iconBackColor=Blend(backColor,Color.Gray,0.35f);
iconForeColor=Color.White;
}
else if(IsFilled)
{
// Pressed darkens and hover lightens; pressed wins when both are set.
bodyColor=(pressed?Blend(FillColor,Color.Black,0.12f):(hovered?Blend(FillColor,Color.White,0.1f):FillColor));
borderColor=bodyColor;
titleColor=Color.White;
iconBackColor=Color.FromArgb(52,255,255,255);
iconForeColor=Color.White;
}
else
{
// The outline style tints the accent only through alpha: in dark mode it is 36 idle, 54 hovered
// and 68 hovered and pressed; in light mode it is 18 idle.
bodyColor=Color.FromArgb((IsDark?36:18)+(hovered?IsDark?18:14:0)+(pressed?14:0),AccentColor);
borderColor=Color.FromArgb(IsDark?115:90,AccentColor);
titleColor=(IsDark?ThemeManager.TextColor:MutedAccent);
iconBackColor=FillColor;
iconForeColor=Color.White;
}
// The corner radius is the custom theme's radius with a floor of 6, or 12 without a theme, scaled
// for DPI.
using(GraphicsPath bodyPath=GraphicsHelpers.CreateRoundedRectPath(bounds,Scale(ThemeManager.CustomTheme()==null?12:Math.Max(6,ThemeManager.CustomTheme().Radius))))
{
using(SolidBrush bodyBrush=new SolidBrush(bodyColor))
{
g.FillPath(bodyBrush,bodyPath);
}
// The border thickens only when the tile is focused and the system asks for focus cues.
using(Pen borderPen=new Pen(borderColor,Focused&&ShowFocusCues?2.2f:1f))
{
g.DrawPath(borderPen,bodyPath);
}
}
int iconSize=Scale(26);
int iconTop=Scale(6);
Rectangle iconRect=new Rectangle((base.Width-iconSize)/2,iconTop,iconSize,iconSize);
ThemePalette theme=ThemeManager.CustomTheme();
// A custom theme with an Icon name gets a rounded square and a symbol; every other case gets a
// circle with GlyphText.
if(theme!=null&&Icon!=null)
{
using(GraphicsPath iconPath=GraphicsHelpers.CreateRoundedRectPath(iconRect,iconSize*theme.Scale))
{
using(SolidBrush iconBrush=new SolidBrush(iconBackColor))
{
g.FillPath(iconBrush,iconPath);
}
}
// The symbol takes 66% of the icon box and is centered, so at 26 px it is about 17 px with 4.4 px
// margins.
float symbolSize=iconSize*0.66f;
SymbolRenderer.DrawSymbol(g,Icon,new RectangleF(iconRect.X+(iconSize-symbolSize)/2f,iconRect.Y+(iconSize-symbolSize)/2f,symbolSize,symbolSize),iconForeColor,2.6f);
}
else
{
using(SolidBrush circleBrush=new SolidBrush(iconBackColor))
{
g.FillEllipse(circleBrush,iconRect);
}
using Font glyphFont=ThemeManager.CreateFontFor(this,10.5f);
TextRenderer.DrawText(g,GlyphText,glyphFont,iconRect,iconForeColor,TextFormatFlags.NoPadding|TextFormatFlags.HorizontalCenter|TextFormatFlags.VerticalCenter);
}
Rectangle titleRect=new Rectangle(Scale(3),iconRect.Bottom+Scale(2),base.Width-Scale(6),Scale(18));
using Font smallTitleFont=FontScaling.CreateNamedFontForControl(this,Font.FontFamily.Name,8f,FontStyle.Bold);
// The title is measured in the normal font and switches to the 8pt font if it would overflow;
// EndEllipsis trims whatever still does not fit.
Font titleFont=((TextRenderer.MeasureText(g,Title,Font).Width>titleRect.Width)?smallTitleFont:Font);
TextRenderer.DrawText(g,Title,titleFont,titleRect,titleColor,TextFormatFlags.EndEllipsis|TextFormatFlags.HorizontalCenter|TextFormatFlags.VerticalCenter|((RightToLeft==RightToLeft.Yes)?TextFormatFlags.RightToLeft:TextFormatFlags.Default));
using Font captionFont=FontScaling.CreateNamedFontForControl(this,LazyStringTable.dw(),7f,FontStyle.Bold);
int captionTop=titleRect.Bottom+Scale(1);
// With no caption, a placeholder chosen by text direction replaces the badge, and painting stops
// here.
if(string.IsNullOrEmpty(Caption))
{
using Font placeholderFont=FontScaling.CreateNamedFontForControl(this,LazyStringTable.GetString21(),7f,FontStyle.Regular);
TextRenderer.DrawText(g,LocalizationHelper.SelectByDirection(LazyStringTable.dX(),LazyStringTable.dx()),placeholderFont,new Rectangle(0,captionTop,base.Width,Scale(16)),(IsFilled?Color.FromArgb(220,255,255,255):(IsDark?Color.FromArgb(151,163,184):Color.FromArgb(91,107,130))),TextFormatFlags.HorizontalCenter|TextFormatFlags.VerticalCenter);
return;
}
Size captionSize=TextRenderer.MeasureText(g,Caption,captionFont,global::System.Drawing.Size.Empty,TextFormatFlags.NoPadding);
// The badge width is the caption width plus 12, capped at the tile width minus 8; on an 80 px
// tile, a 40 px caption gives 52 and a 90 px caption gives 72.
int badgeWidth=Math.Min(base.Width-Scale(8),captionSize.Width+Scale(12));
int badgeHeight=Scale(16);
RectangleF badgeRect=new RectangleF((base.Width-badgeWidth)/2f,captionTop,badgeWidth,badgeHeight);
using(GraphicsPath badgePath=GraphicsHelpers.CreateRoundedRectPath(badgeRect,Scale(5)))
{
Color badgeFill=(IsFilled?Color.FromArgb(52,255,255,255):ThemeManager.HoverColor);
Color badgeBorder=(IsFilled?Color.FromArgb(90,255,255,255):ThemeManager.BorderColor);
using(SolidBrush badgeBrush=new SolidBrush(badgeFill))
{
g.FillPath(badgeBrush,badgePath);
}
using(Pen badgePen=new Pen(badgeBorder))
{
g.DrawPath(badgePen,badgePath);
}
using Pen underlinePen=new Pen(badgeBorder,2f);
g.DrawLine(underlinePen,badgeRect.Left+Scale(4),badgeRect.Bottom-0.5f,badgeRect.Right-Scale(4),badgeRect.Bottom-0.5f);
}
TextRenderer.DrawText(g,Caption,captionFont,Rectangle.Round(badgeRect),IsFilled?Color.White:ThemeManager.TextColor,TextFormatFlags.NoPadding|TextFormatFlags.HorizontalCenter|TextFormatFlags.VerticalCenter);
}
protected override void Dispose(bool disposing)
{
if(disposing)
{
// Disposes whatever Font the control currently holds, which starts as the one created in the
// constructor.
Font?.Dispose();
}
base.Dispose(disposing);
}
private int Scale(int value)
{
// Converts 96-DPI logical pixels to device pixels; for example, 26 becomes 39 at 150% scaling.
return LogicalToDeviceUnits(value);
}
}
}
