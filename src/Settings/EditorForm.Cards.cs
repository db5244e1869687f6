/*
 * Paints the editor's property panel: rounded cards with titles and optional shortcut text, then
 * an optional snapshot block with an icon, heading, description and action button. Static helpers
 * derive card colors from the theme, so fill and stroke follow dark mode. PaintCards reads
 * cardItems and cachedSnapshot and shifts their stored bounds by the panel's scroll. ResolveLabel
 * maps a key to a display title and accent color, and FindKeyName does a reverse lookup in
 * KeyBindings.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Access;
using App.Flyout;
using Resources;

namespace App.Settings {

    internal sealed partial class EditorForm : Form {

        internal static Color GetHighlightTint() {
            // Mixes only 3.5% of the primary color into the alternate surface, giving a faint
            // tint.
            return ThemeManager.Blend(ThemeManager.SurfaceAltColor, ThemeManager.PrimaryColor, 0.035f);
        }

        internal static Color GetCardFill() {
            // Light mode moves the fill 85% toward white, while dark mode moves it only 6%, so
            // cards stay dark but still stand off the surface.
            return !ThemeManager.IsDarkMode() ? ThemeManager.Blend(ThemeManager.SurfaceAltColor, Color.White, 0.85F) : ThemeManager.Blend(ThemeManager.SurfaceAltColor, Color.White, 0.06F);
        }

        private static Color GetCardStroke() {
            // The stroke is derived from the fill, moved 13% toward the text color in dark mode
            // and 10% in light mode.
            return ThemeManager.Blend(GetCardFill(), ThemeManager.TextColor, ThemeManager.IsDarkMode() ? 0.13F : 0.1F);
        }

        private void PaintCards(Graphics graphics) {
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // AutoScrollPosition.Y is zero or negative once scrolled, so adding it moves stored
            // content coordinates up; for example, a card stored at Y=300 with scroll -120 and
            // scrollOffset2 of 0 is drawn at 180.
            var scrollY = propertyPanel.AutoScrollPosition.Y - scrollOffset2;
            var rightToLeft = LocalizationHelper.IsRightToLeft();
            // Right-to-left layouts get right-aligned, mirrored text, and the same flags are
            // reused for card titles and snapshot text.
            var textFlags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding | (rightToLeft ? TextFormatFlags.RightToLeft | TextFormatFlags.Right : 0);
            //           Card title font
            using var titleFont = FontScaling.CreateFontForControl(this, 9.5F * ThemeManager.SoftScale(), FontStyle.Bold);
            using var bodyFont = FontScaling.CreateFontForControl(this, 8.25F * ThemeManager.SoftScale(), FontStyle.Regular);
            using var badgeFont = FontScaling.CreateFontForControl(this, 8F * ThemeManager.SoftScale(), FontStyle.Bold);
            var padding = LogicalToDeviceUnits(12);
            var headerHeight = LogicalToDeviceUnits(28);
            // Two passes: ordinary cards first, then highlighted ones, so a highlighted card is
            // painted over its neighbours.
            foreach (var highlighted in new[] { false, true }) {
                foreach (var item in cardItems) {
                    var (bounds, title, shortcut) = item;
                    // A card counts as highlighted only when its title equals the table's first
                    // string, and each pass skips cards of the other kind.
                    if ((title == LazyStringTable.GetString0()) != highlighted) {
                        continue;
                    }
                    var cardBounds = new Rectangle(bounds.X, bounds.Y + scrollY, bounds.Width, bounds.Height);
                    // Cards lying wholly above the client area, or (below) starting past its
                    // bottom, are skipped.
                    if (cardBounds.Bottom < 0) {
                        continue;
                    }
                    var cardTop = cardBounds.Top;
                    var panelSize = propertyPanel.ClientSize;
                    if (cardTop > panelSize.Height) {
                        continue;
                    }
                    // A highlighted card gets a radius of 10 instead of 12 and a fill nudged
                    // toward the text color.
                    using (var cardPath = GraphicsHelpers.CreateRoundedRectPath(cardBounds, LogicalToDeviceUnits(highlighted ? 10 : 12))) {
                        using (var cardBrush = new SolidBrush(highlighted ? ThemeManager.Blend(GetCardFill(), ThemeManager.TextColor, ThemeManager.IsDarkMode() ? 0.07F : 0.045F) : GetCardFill())) {
                            graphics.FillPath(cardBrush, cardPath);
                        }
                        using (var cardPen = new Pen(GetCardStroke())) {
                            graphics.DrawPath(cardPen, cardPath);
                        }
                    }
                    // A card with no title is drawn as an empty frame.
                    if (String.IsNullOrEmpty(title)) {
                        continue;
                    }
                    var headerBounds = new Rectangle(cardBounds.X + padding, cardBounds.Y + LogicalToDeviceUnits(5), cardBounds.Width - (2 * padding), headerHeight);
                    TextRenderer.DrawText(graphics, title, titleFont, headerBounds, ThemeManager.TextColor, textFlags);
                    if (String.IsNullOrEmpty(shortcut)) {
                        continue;
                    }
                    // Shortcuts of four characters or fewer become a bold pill badge, padded by 16
                    // logical units; for example, "Ctrl" qualifies. Longer text is drawn muted,
                    // with only 2 extra pixels.
                    var isKey = shortcut.Length <= 4;
                    var textSize = TextRenderer.MeasureText(graphics, shortcut, isKey ? badgeFont : bodyFont, Size.Empty, TextFormatFlags.NoPadding);
                    var badgeWidth = textSize.Width + (isKey ? LogicalToDeviceUnits(16) : 2);
                    var badgeHeight = LogicalToDeviceUnits(20);
                    // The badge sits at the leading edge in right-to-left layouts and at the
                    // trailing edge otherwise; it is centered vertically, at (28 - 20) / 2 = 4
                    // logical units below the header top.
                    var badgeBounds = new Rectangle(rightToLeft ? headerBounds.X : headerBounds.Right - badgeWidth, headerBounds.Y + ((headerHeight - badgeHeight) / 2), badgeWidth, badgeHeight);
                    if (isKey) {
                        // A radius of half the height gives the badge fully rounded ends.
                        using var badgePath = GraphicsHelpers.CreateRoundedRectPath(badgeBounds, badgeHeight / 2F);
                        using var badgeBrush = new SolidBrush(ThemeManager.Blend(GetCardFill(), ThemeManager.PrimaryColor, ThemeManager.IsDarkMode() ? 0.32F : 0.14F));
                        graphics.FillPath(badgeBrush, badgePath);
                        TextRenderer.DrawText(graphics, shortcut, badgeFont, badgeBounds, ThemeManager.TextColor, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
                    } else {
                        TextRenderer.DrawText(graphics, shortcut, bodyFont, badgeBounds, ThemeManager.MutedTextColor, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
                    }
                }
            }
            // The snapshot block is drawn only when a snapshot is cached.
            if (!cachedSnapshot.HasValue) {
                return;
            }
            var snapshot = cachedSnapshot.GetValueOrDefault();
            var iconBounds = snapshot.Item6;
            iconBounds.Offset(0, scrollY);
            using (var iconPath = GraphicsHelpers.CreateRoundedRectPath(iconBounds, LogicalToDeviceUnits(11))) {
                // A 90-degree gradient runs from the accent lightened by 14% to the accent
                // darkened by 14%.
                using var iconBrush = new LinearGradientBrush(iconBounds, ThemeManager.Blend(snapshot.Item2, Color.White, 0.14F), ThemeManager.Blend(snapshot.Item2, Color.Black, 0.14F), 90F);
                graphics.FillPath(iconBrush, iconPath);
            }
            // The symbol is inset 22% on each side; a 50-pixel icon loses 11 pixels per side,
            // leaving a 28-pixel symbol.
            SymbolRenderer.DrawSymbol(graphics, snapshot.Item1, RectangleF.Inflate(iconBounds, -(iconBounds.Width * 0.22F), -(iconBounds.Height * 0.22F)), Color.White, 2.4F);
            var contentBounds = snapshot.Item7;
            contentBounds.Offset(0, scrollY);
            using (var headingFont = FontScaling.CreateFontForControl(this, 12F * ThemeManager.SoftScale(), FontStyle.Bold)) {
                // The heading takes 11/20 of the content height, and the description gets the
                // rest; a height of 60 splits into 33 and 27.
                var headingBounds = new Rectangle(contentBounds.X, contentBounds.Y, contentBounds.Width, (contentBounds.Height * 11) / 20);
                TextRenderer.DrawText(graphics, snapshot.Item3, headingFont, headingBounds, ThemeManager.TextColor, textFlags);
                TextRenderer.DrawText(graphics, snapshot.Item4, bodyFont, new Rectangle(contentBounds.X, headingBounds.Bottom, contentBounds.Width, contentBounds.Height - headingBounds.Height), ThemeManager.MutedTextColor, textFlags);
            }
            // The action button is drawn only when its label is non-empty.
            if (String.IsNullOrEmpty(snapshot.Item5)) {
                return;
            }
            // Rest.Item1 is the tuple's eighth element and holds the button bounds, which get the
            // same scroll offset as the rest of the block.
            var actionBounds = snapshot.Rest.Item1;
            actionBounds.Offset(0, scrollY);
            using (var actionPath = GraphicsHelpers.CreateRoundedRectPath(actionBounds, LogicalToDeviceUnits(7))) {
                using (var actionBrush = new SolidBrush(GetCardFill())) {
                    graphics.FillPath(actionBrush, actionPath);
                }
                using (var actionPen = new Pen(GetCardStroke())) {
                    graphics.DrawPath(actionPen, actionPath);
                }
            }
            TextRenderer.DrawText(graphics, snapshot.Item5, badgeFont, actionBounds, ThemeManager.TextColor, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }

        private (string Title, Color Accent) ResolveLabel(string key) {
            string title;
            // The first key comparison runs before the KeyLabels lookup, so it wins even when
            // KeyLabels has that key. The later comparisons apply only to keys absent from
            // KeyLabels, and anything unmatched gets the final fallback string.
            title = key == LazyStringTable.GetString1652() ? LazyStringTable.GetString1640() : KeyLabels.TryGetValue(key, out var label) ? label : key == LazyStringTable.GetString1660() ? LazyStringTable.GetString268() : key == LazyStringTable.GetString1730() ? LazyStringTable.GetString1731() : key == LazyStringTable.GetString198() ? LazyStringTable.GetString1728() : LazyStringTable.GetString1735();
            // This check runs after the whole chain, so it overrides even a KeyLabels entry.
            if (key == LazyStringTable.GetString489()) {
                title = LazyStringTable.GetString1771();
            }
            // With a custom theme, the accent is chosen from the resolved title; otherwise it is
            // chosen from the raw key.
            return (title, ThemeManager.CustomTheme() != null ? ThemePalette.GetAccentColor(title) : ColorPalette.ColorForName(key));
        }

        private static string FindKeyName(string key) {
            // One key is aliased to another before the search, so both resolve to the same
            // binding.
            if (key == LazyStringTable.GetString489()) {
                key = LazyStringTable.GetString894();
            }
            // Returns the first binding whose value matches, or null when none does.
            foreach (var binding in KeyBindings) {
                if (binding.Value == key) {
                    var keys = binding.Key;
                    return keys.ToString();
                }
            }
            return null;
        }
    }
}
