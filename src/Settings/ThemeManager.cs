using System;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using App.Access;
using App.Flyout;
using Resources;

namespace App.Settings
{
    // Single source of truth for the app palette so every form shares one look.
    internal static class ThemeManager
    {
        public static Color ControlBackground;
        public static Color SurfaceColor;
        public static Color SurfaceAltColor;
        public static Color BorderColor;
        public static Color HoverColor;
        public static Color PressedColor;
        public static Color TextColor;
        public static Color MutedTextColor;
        public static Color PrimaryColor;
        public static Color PrimarySubtleColor;
        public static Color DangerColor;
        public static Color DangerSubtleColor;
        public static Color HeaderColor;
        public static Color OverlayColor;
        public static Color SuccessColor;
        public static Color DangerLightColor;
        public static Color DangerDarkColor;
        public static Color InfoColor;
        public static Color OnPrimaryColor;
        public static Color OnSurfaceColor;

        private static bool isDarkMode = true;

        public static bool IsDarkMode() => isDarkMode;

        // The custom theme chosen by name. Null for the built-in palette.
        private static ThemePalette customTheme;

        public static ThemePalette CustomTheme() => customTheme;

        private static float scaleFactor = 0.85f;

        public static float ScaleFactor() => scaleFactor;

        // The selectable scale values, in picker order.
        public static readonly float[] ScaleSteps = new float[] { 0.85f, 1.0f, 1.2f, 1.4f, };

        // True while the static constructor applies the first palette, before any form exists.
        private static bool initializing = true;

        [DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attribute, ref int value, int size);

        static ThemeManager()
        {
            ApplyMode(true);
            initializing = false;
        }

        public static float SoftScale()
        {
            // Halves the distance from 1.0: ScaleFactor 1.4 gives 1.2 and 0.85 gives 0.925.
            return 1.0f + ((scaleFactor - 1.0f) * 0.5f);
        }

        public static void ApplyMode(bool dark)
        {
            ApplyPalette(dark ? LazyStringTable.GetString286() : LazyStringTable.JN(), LazyStringTable.QE(), LazyStringTable.GetString0(), 1, LazyStringTable.GetString0());
        }

        public static void ApplyPalette(string mode, string themeName, string surfaceHex, int scaleIndex, string headerHex = "")
        {
            // An out-of-range index is clamped to the nearest step instead of throwing.
            scaleFactor = ScaleSteps[Math.Clamp(scaleIndex, 0, ScaleSteps.Length - 1)];
            bool dark = mode != LazyStringTable.JN();
            customTheme = themeName == null || themeName == LazyStringTable.QE() ? null : ThemePalette.FindTheme(themeName)?.GetVariant(dark);
            isDarkMode = dark;

            if (dark)
            {
                ControlBackground = Color.FromArgb(63, 67, 80);
                SurfaceColor = Color.FromArgb(76, 80, 95);
                SurfaceAltColor = Color.FromArgb(76, 80, 95);
                BorderColor = Color.FromArgb(100, 105, 122);
                HoverColor = Color.FromArgb(90, 95, 112);
                PressedColor = Color.FromArgb(106, 112, 130);
                TextColor = Color.FromArgb(240, 243, 248);
                MutedTextColor = Color.FromArgb(196, 202, 214);
                PrimaryColor = Color.FromArgb(59, 130, 246);
                PrimarySubtleColor = Color.FromArgb(30, 58, 110);
                DangerColor = Color.FromArgb(239, 68, 68);
                DangerSubtleColor = Color.FromArgb(88, 34, 42);
                DangerDarkColor = Color.FromArgb(254, 202, 202);
                HeaderColor = Color.FromArgb(14, 17, 23);
                OverlayColor = Color.FromArgb(30, 255, 255, 255);
                SuccessColor = Color.FromArgb(134, 239, 172);
                DangerLightColor = Color.FromArgb(252, 165, 165);
                InfoColor = Color.FromArgb(240, 244, 250);
                OnPrimaryColor = Color.White;
                OnSurfaceColor = Color.FromArgb(15, 23, 42);
            }
            else
            {
                ControlBackground = Color.FromArgb(241, 244, 249);
                SurfaceColor = Color.White;
                SurfaceAltColor = Color.FromArgb(250, 251, 253);
                BorderColor = Color.FromArgb(222, 228, 237);
                HoverColor = Color.FromArgb(243, 246, 250);
                PressedColor = Color.FromArgb(229, 235, 243);
                TextColor = Color.FromArgb(15, 23, 42);
                MutedTextColor = Color.FromArgb(71, 85, 105);
                PrimaryColor = Color.FromArgb(37, 99, 235);
                PrimarySubtleColor = Color.FromArgb(219, 234, 254);
                DangerColor = Color.FromArgb(220, 38, 38);
                DangerSubtleColor = Color.FromArgb(254, 226, 226);
                DangerDarkColor = Color.FromArgb(153, 27, 27);
                HeaderColor = Color.FromArgb(232, 236, 242);
                OverlayColor = Color.FromArgb(40, 15, 23, 42);
                SuccessColor = Color.FromArgb(21, 128, 61);
                DangerLightColor = Color.FromArgb(220, 38, 38);
                InfoColor = Color.FromArgb(37, 99, 235);
                OnPrimaryColor = Color.FromArgb(29, 78, 216);
                OnSurfaceColor = Color.White;
            }

            // A custom theme drives the surfaces, text and accent; the remaining tones are blended from its background.
            if (customTheme != null)
            {
                // Surface and alt surface both take the theme background, so the two are identical
                // under a custom theme.
                SurfaceColor = SurfaceAltColor = customTheme.Background;
                BorderColor = customTheme.Border;
                HeaderColor = customTheme.Surface;
                TextColor = customTheme.Text;
                MutedTextColor = customTheme.TextMuted;
                PrimaryColor = customTheme.Accent;
                ControlBackground = Blend(customTheme.Background, dark ? Color.Black : Color.White, 0.12f);
                HoverColor = Blend(customTheme.Background, dark ? Color.White : Color.Black, dark ? 0.08f : 0.05f);
                PressedColor = Blend(customTheme.Background, dark ? Color.White : Color.Black, dark ? 0.15f : 0.1f);
                PrimarySubtleColor = Blend(customTheme.Background, customTheme.Accent, dark ? 0.35f : 0.2f);
            }

            // A custom surface colour is pulled toward the mode's tone (at most 12 steps) until its
            // brightness matches the mode; the other surfaces are then derived from it.
            if (TryParseHexColor(surfaceHex, out Color surface))
            {
                // Each step blends a quarter of the way toward the target tone, so twelve steps
                // cover nearly the whole distance; a colour that still misses the 0.55 brightness
                // line after that is kept as it is.
                for (int step = 0; step < 12 && (surface.GetBrightness() < 0.55f) != dark; step++)
                {
                    surface = dark ? Blend(surface, Color.FromArgb(18, 20, 26), 0.25f) : Blend(surface, Color.White, 0.25f);
                }
                bool surfaceDark = surface.GetBrightness() < 0.55f;
                SurfaceColor = SurfaceAltColor = surface;
                ControlBackground = Blend(surface, surfaceDark ? Color.Black : Color.White, 0.12f);
                BorderColor = Blend(surface, surfaceDark ? Color.White : Color.Black, 0.16f);
                HoverColor = Blend(surface, surfaceDark ? Color.White : Color.Black, surfaceDark ? 0.09f : 0.05f);
                PressedColor = Blend(surface, surfaceDark ? Color.White : Color.Black, surfaceDark ? 0.16f : 0.1f);
                // A custom theme's text colours stay only when the surface still agrees with the
                // mode; otherwise fixed light or dark text keeps contrast on the new surface.
                if (surfaceDark != dark || customTheme == null)
                {
                    TextColor = surfaceDark ? Color.FromArgb(240, 243, 248) : Color.FromArgb(15, 23, 42);
                    MutedTextColor = surfaceDark ? Blend(surface, Color.White, 0.7f) : Blend(surface, Color.Black, 0.55f);
                }
                PrimarySubtleColor = Blend(surface, PrimaryColor, surfaceDark ? 0.35f : 0.2f);
                // The mode reported afterwards follows the adjusted surface, not the requested
                // mode, because the loop may stop before the brightness crosses over.
                isDarkMode = surfaceDark;
            }
            if (TryParseHexColor(headerHex, out Color header))
            {
                HeaderColor = header;
                OverlayColor = header.GetBrightness() < 0.5f ? Color.FromArgb(30, 255, 255, 255) : Color.FromArgb(40, 15, 23, 42);
            }

            // During the static constructor there are no forms yet, and creating the renderer or
            // touching window frames is left until later calls.
            if (initializing)
            {
                return;
            }
            ToolStripManager.Renderer = new ThemedMenuRenderer();
            // The open forms are copied to an array first, because applying a frame can change
            // Application.OpenForms while it is being enumerated.
            foreach (Form openForm in Application.OpenForms.Cast<Form>().ToArray())
            {
                ApplyWindowFrame(openForm);
            }
        }

        public static void HookForm(Form form)
        {
            // The frame is applied both on HandleCreated and right now, so hooking works before
            // and after the handle exists and again when the handle is recreated.
            form.HandleCreated += delegate { ApplyWindowFrame(form); };
            if (form.IsHandleCreated)
            {
                ApplyWindowFrame(form);
            }
            // Scaling runs on both Load and Shown, since layout can still change between the two.
            form.Load += delegate { FontScaling.ApplyScaling(form); };
            form.Shown += delegate { FontScaling.ApplyScaling(form); };
#if !MONO
            form.DpiChanged += delegate
            {
                try
                {
                    if (form.IsHandleCreated)
                    {
                        // Scaling is posted with BeginInvoke so it runs after the DPI change
                        // finishes; exceptions from a closing form are swallowed.
                        form.BeginInvoke(new Action(() => FontScaling.ApplyScaling(form)));
                    }
                }
                catch
                {
                }
            };
#endif

            try
            {
                CustomTitleBar.Attach(form);
            }
            catch (Exception ex)
            {
                Logger.LogError(LazyStringTable.Qe() + ex.Message);
            }
        }

        // Keeps the form's client height fitted to the preferred height of the given content.
        public static void BindFormSizing(Form form, Control content)
        {
            form.Load += delegate { FitHeight(form, content); };
#if !MONO
            form.DpiChanged += delegate
            {
                try
                {
                    if (form.IsHandleCreated)
                    {
                        form.BeginInvoke(new Action(() => FitHeight(form, content)));
                    }
                }
                catch
                {
                }
            };
#endif
        }

        private static void FitHeight(Form form, Control content)
        {
            try
            {
                if (form.IsDisposed)
                {
                    return;
                }
                // The preferred height is measured at the usable width inside the padding, then
                // the vertical padding is added back; a zero or unchanged height leaves the form
                // alone.
                int height = content.GetPreferredSize(new Size(form.ClientSize.Width - form.Padding.Horizontal, 0)).Height + form.Padding.Vertical;
                if (height > 0 && height != form.ClientSize.Height)
                {
                    form.ClientSize = new Size(form.ClientSize.Width, height);
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(LazyStringTable.xC() + ex.Message);
            }
        }

        private static void ApplyWindowFrame(Form form)
        {
            try
            {
                // Borderless forms have no title bar to tint, and a form without a handle is
                // tinted later by the HandleCreated hook.
                if (form.IsDisposed || !form.IsHandleCreated || form.FormBorderStyle == FormBorderStyle.None)
                {
                    return;
                }
                int useDark = isDarkMode ? 1 : 0;
                // Attribute 20 is tried first and 19 only when it fails, so the dark title bar is
                // also set where only the older attribute number is accepted.
                if (DwmSetWindowAttribute(form.Handle, 20, ref useDark, sizeof(int)) != 0)
                {
                    DwmSetWindowAttribute(form.Handle, 19, ref useDark, sizeof(int));
                }
                // The colourref is 0x00BBGGRR.
                int captionColor = SurfaceColor.R | (SurfaceColor.G << 8) | (SurfaceColor.B << 16);
                int captionTextColor = TextColor.R | (TextColor.G << 8) | (TextColor.B << 16);
                DwmSetWindowAttribute(form.Handle, 35, ref captionColor, sizeof(int));
                DwmSetWindowAttribute(form.Handle, 36, ref captionTextColor, sizeof(int));
            }
            catch (Exception ex)
            {
                Logger.LogError(LazyStringTable.QF() + ex.Message);
            }
        }

        public static Color Blend(Color from, Color to, float amount)
        {
            // Linear interpolation per channel, truncated toward zero and always opaque:
            // Blend(black, white, 0.25) gives (63, 63, 63).
            return Color.FromArgb((int)(from.R + ((to.R - from.R) * amount)), (int)(from.G + ((to.G - from.G) * amount)), (int)(from.B + ((to.B - from.B) * amount)));
        }

        public static bool TryParseHexColor(string text, out Color color)
        {
            color = Color.Empty;
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }
            // Only six hex digits after an optional leading '#' are accepted; three-digit and
            // alpha forms return false with Color.Empty.
            string hex = text.Trim().TrimStart('#');
            if (hex.Length != 6 || !int.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out int value))
            {
                return false;
            }
            color = Color.FromArgb((value >> 16) & 0xFF, (value >> 8) & 0xFF, value & 0xFF);
            return true;
        }

        public static Font CreateDefaultFont(float size)
        {
            return new Font(LazyStringTable.dl(), size, FontStyle.Regular);
        }

        public static Font CreateFallbackFont(float size)
        {
            return new Font(LazyStringTable.GetString23(), size, FontStyle.Regular);
        }

        // DPI-aware fonts: sized in pixels against the control's DPI when it differs from the system DPI.
        public static Font CreateFontFor(Control control, float size)
        {
            return CreateScaledFont(control, LazyStringTable.dl(), size);
        }

        public static Font CreateFallbackFontFor(Control control, float size)
        {
            return CreateScaledFont(control, LazyStringTable.GetString23(), size);
        }

        private static Font CreateScaledFont(Control control, string family, float size)
        {
            int dpi = FontScaling.GetControlDpi(control);
            if (dpi != FontScaling.SystemDpi())
            {
                // Converting points to pixels at the control's DPI: 9pt at 144 DPI becomes 18px,
                // so the font does not depend on the system DPI.
                return new Font(family, (size * dpi) / 72.0f, FontStyle.Regular, GraphicsUnit.Pixel);
            }
            return new Font(family, size, FontStyle.Regular);
        }
    }
}
