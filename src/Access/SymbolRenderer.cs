/*
 * Draws named icons as one-color vector shapes, scaled and centered into a caller's rectangle.
 * Each name maps, through a standard table and a detailed table, to path strings on a 24-unit
 * canvas, each with a flag saying whether it is filled. GetPaths turns those strings into
 * GraphicsPath objects with ParsePath, or builds a gear with CreateGearPath for one name, and
 * caches the result per variant under a lock. DrawSymbol checks the name, picks the variant, sets
 * a centering and scaling transform, fills or strokes each path, and then restores the graphics
 * state. The name checks must run before GetPaths, because GetPaths indexes the table directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using App.Settings;
using Resources;

namespace App.Access;

/// <summary>아이콘 이름을 24px 캔버스의 선/채움 경로로 매핑</summary>
internal static class SymbolRenderer
{
    /// <summary>
    /// Standard variant: each name maps to one or more path strings in 24-unit canvas coordinates,
    /// with a flag that marks filled shapes. Some path strings are reused under several names;
    /// GetString2116 appears under three keys. Indexer-style initializers let a later duplicate key
    /// overwrite an earlier one instead of throwing.
    /// </summary>
    private static readonly Dictionary<string, (string Path, bool Filled)[]> StandardShapes = new()
    {
        [LazyStringTable.GetString405()] = [(LazyStringTable.GetString2109(), false), (LazyStringTable.GetString2110(), true)],
        [LazyStringTable.GetString1642()] = [(LazyStringTable.GetString2111(), false), (LazyStringTable.GetString2112(), false)],
        [LazyStringTable.GetString277()] = [(LazyStringTable.GetString2113(), false), (LazyStringTable.GetString2114(), false)],
        [LazyStringTable.GetString406()] = [(LazyStringTable.GetString2115(), false)],
        [LazyStringTable.GetString303()] = [(LazyStringTable.GetString2116(), false), (LazyStringTable.GetString2117(), false)],
        [LazyStringTable.GetString248()] = [(LazyStringTable.GetString2118(), false), (LazyStringTable.GetString2119(), true)],
        [LazyStringTable.GetString263()] = [(LazyStringTable.GetString2120(), false), (LazyStringTable.GetString2121(), false)],
        [LazyStringTable.GetString437()] = [(LazyStringTable.GetString2122(), false), (LazyStringTable.GetString2123(), false)],
        [LazyStringTable.GetString1739()] = [(LazyStringTable.GetString2124(), false), (LazyStringTable.GetString2125(), false)],
        [LazyStringTable.GetString1644()] = [(LazyStringTable.GetString2126(), false), (LazyStringTable.GetString2127(), false)],
        [LazyStringTable.GetString253()] = [(LazyStringTable.GetString2128(), false), (LazyStringTable.GetString2129(), false)],
        [LazyStringTable.GetString417()] = [(LazyStringTable.GetString2130(), false), (LazyStringTable.GetString2131(), false)],
        [LazyStringTable.GetString1927()] = [(LazyStringTable.GetString2132(), false)],
        [LazyStringTable.GetString492()] = [(LazyStringTable.GetString2116(), false)],
        [LazyStringTable.GetString494()] = [(LazyStringTable.GetString2133(), false)],
        [LazyStringTable.GetString490()] = [(LazyStringTable.GetString2134(), false), (LazyStringTable.GetString2135(), true)],
        [LazyStringTable.GetString425()] = [(LazyStringTable.GetString2136(), false)],
        [LazyStringTable.GetString1771()] = [(LazyStringTable.GetString2137(), false), (LazyStringTable.GetString2138(), true), (LazyStringTable.GetString2139(), true)],
        [LazyStringTable.GetString445()] = [(LazyStringTable.GetString2140(), true), (LazyStringTable.GetString2141(), false), (LazyStringTable.GetString2142(), false)],
        [LazyStringTable.GetString1646()] = [(LazyStringTable.GetString2143(), false), (LazyStringTable.GetString2144(), true), (LazyStringTable.GetString2145(), true)],
        [LazyStringTable.GetString497()] = [(LazyStringTable.GetString2146(), true)],
        [LazyStringTable.GetString1928()] = [(LazyStringTable.GetString2147(), false), (LazyStringTable.GetString2148(), false)],
        [LazyStringTable.GetString496()] = [(LazyStringTable.GetString2149(), false), (LazyStringTable.GetString2150(), true)],
        [LazyStringTable.GetString271()] = [(LazyStringTable.GetString2113(), false), (LazyStringTable.GetString2151(), false)],
        [LazyStringTable.GetString268()] = [(LazyStringTable.GetString2152(), false), (LazyStringTable.GetString2153(), false)],
        [LazyStringTable.GetString1731()] = [(LazyStringTable.GetString2116(), false), (LazyStringTable.GetString2154(), false), (LazyStringTable.GetString2155(), false)],
        [LazyStringTable.GetString258()] = [(LazyStringTable.GetString2156(), false), (LazyStringTable.GetString2157(), false)],
        [LazyStringTable.GetString274()] = [(LazyStringTable.GetString2158(), false), (LazyStringTable.GetString2159(), false), (LazyStringTable.GetString2160(), false), (LazyStringTable.GetString2161(), false)],
        [LazyStringTable.GetString1735()] = [(LazyStringTable.GetString2162(), true)],
        [LazyStringTable.GetString498()] = [(LazyStringTable.GetString2163(), false), (LazyStringTable.GetString2164(), false), (LazyStringTable.GetString2165(), false)],
        [LazyStringTable.GetString441()] = [(LazyStringTable.GetString2166(), false), (LazyStringTable.GetString2167(), false), (LazyStringTable.GetString2168(), false), (LazyStringTable.GetString2169(), false)],
        [LazyStringTable.GetString1661()] = [(LazyStringTable.GetString2143(), false), (LazyStringTable.GetString2170(), true)],
        [LazyStringTable.GetString420()] = [(LazyStringTable.GetString2171(), false), (LazyStringTable.GetString2172(), false)],
        [LazyStringTable.GetString1640()] = [(LazyStringTable.GetString2173(), false), (LazyStringTable.GetString2174(), true)],
        [LazyStringTable.GetString1728()] = [(LazyStringTable.GetString2175(), false), (LazyStringTable.GetString2176(), true)],
        [LazyStringTable.GetString1846()] = [(LazyStringTable.GetString2177(), false), (LazyStringTable.GetString2178(), true)],
        [LazyStringTable.GetString1847()] = [(LazyStringTable.GetString2177(), false), (LazyStringTable.GetString2179(), false)],
        [LazyStringTable.GetString1848()] = [(LazyStringTable.GetString2180(), false), (LazyStringTable.GetString2181(), false)],
        [LazyStringTable.GetString1858()] = [(LazyStringTable.GetString2182(), false), (LazyStringTable.GetString2183(), false)],
        [LazyStringTable.GetString1852()] = [(LazyStringTable.GetString2182(), false), (LazyStringTable.GetString2184(), false)],
        [LazyStringTable.GetString1860()] = [(LazyStringTable.GetString2185(), false)],
        [LazyStringTable.GetString1865()] = [(LazyStringTable.GetString2186(), false), (LazyStringTable.GetString2187(), true)],
        [LazyStringTable.GetString2188()] = [(LazyStringTable.GetString2189(), false), (LazyStringTable.GetString2190(), false)],
        [LazyStringTable.GetString2191()] = [(LazyStringTable.GetString2192(), true), (LazyStringTable.GetString2193(), false)],
        [LazyStringTable.GetString2194()] = [(LazyStringTable.GetString2195(), false)],
        [LazyStringTable.GetString2196()] = [(LazyStringTable.GetString2197(), false)],
        [LazyStringTable.GetString1654()] = [(LazyStringTable.GetString2198(), false), (LazyStringTable.GetString2199(), false), (LazyStringTable.GetString2200(), false)],
    };

    /// <summary>
    /// Detailed variant, read only when detailed drawing is requested. Names missing here fall back
    /// to StandardShapes in DrawSymbol. The name from GetString417 is never looked up here, because
    /// GetPaths generates its shape with CreateGearPath.
    /// </summary>
    private static readonly Dictionary<string, (string Path, bool Filled)[]> DetailedShapes = new()
    {
        [LazyStringTable.GetString405()] = [(LazyStringTable.GetString2201(), true)],
        [LazyStringTable.GetString303()] = [(LazyStringTable.GetString2202(), true)],
        [LazyStringTable.GetString406()] = [(LazyStringTable.GetString2203(), true)],
        [LazyStringTable.GetString277()] = [(LazyStringTable.GetString2204(), false), (LazyStringTable.GetString2205(), true)],
        [LazyStringTable.GetString1642()] = [(LazyStringTable.GetString2206(), false), (LazyStringTable.GetString2207(), false)],
        [LazyStringTable.GetString420()] = [(LazyStringTable.GetString2171(), true), (LazyStringTable.GetString2172(), true)],
        [LazyStringTable.GetString248()] = [(LazyStringTable.GetString2208(), true)],
        [LazyStringTable.GetString263()] = [(LazyStringTable.GetString2209(), true), (LazyStringTable.GetString2210(), false)],
        [LazyStringTable.GetString268()] = [(LazyStringTable.GetString2211(), false), (LazyStringTable.GetString2212(), true)],
        [LazyStringTable.GetString1728()] = [(LazyStringTable.GetString2175(), true), (LazyStringTable.GetString2176(), true), (LazyStringTable.GetString2213(), true)],
        [LazyStringTable.GetString1731()] = [(LazyStringTable.GetString2214(), false), (LazyStringTable.GetString2215(), true), (LazyStringTable.GetString2216(), true)],
        [LazyStringTable.GetString1640()] = [(LazyStringTable.GetString2173(), false), (LazyStringTable.GetString2217(), true)],
        [LazyStringTable.GetString437()] = [(LazyStringTable.GetString2218(), false), (LazyStringTable.GetString2219(), true)],
        [LazyStringTable.GetString1739()] = [(LazyStringTable.GetString2220(), false), (LazyStringTable.GetString2221(), true)],
        [LazyStringTable.GetString1644()] = [(LazyStringTable.GetString2198(), false), (LazyStringTable.GetString2199(), true)],
        [LazyStringTable.GetString1654()] = [(LazyStringTable.GetString2198(), false), (LazyStringTable.GetString2222(), true)],
        [LazyStringTable.GetString253()] = [(LazyStringTable.GetString2223(), true)],
        [LazyStringTable.GetString1771()] = [(LazyStringTable.GetString2224(), false), (LazyStringTable.GetString2225(), true), (LazyStringTable.GetString2226(), true)],
        [LazyStringTable.GetString490()] = [(LazyStringTable.GetString2227(), false), (LazyStringTable.GetString2228(), true)],
        [LazyStringTable.GetString492()] = [(LazyStringTable.GetString2229(), false)],
        [LazyStringTable.GetString494()] = [(LazyStringTable.GetString2230(), false)],
        [LazyStringTable.GetString497()] = [(LazyStringTable.GetString2231(), true)],
        [LazyStringTable.GetString1928()] = [(LazyStringTable.GetString2232(), true)],
        [LazyStringTable.GetString496()] = [(LazyStringTable.GetString2233(), true), (LazyStringTable.GetString2234(), true)],
        [LazyStringTable.GetString271()] = [(LazyStringTable.GetString2235(), true)],
        [LazyStringTable.GetString441()] = [(LazyStringTable.GetString2236(), false), (LazyStringTable.GetString2237(), true)],
        [LazyStringTable.GetString258()] = [(LazyStringTable.GetString2180(), true), (LazyStringTable.GetString2238(), false)],
        [LazyStringTable.GetString1848()] = [(LazyStringTable.GetString2180(), true), (LazyStringTable.GetString2181(), false)],
        [LazyStringTable.GetString1846()] = [(LazyStringTable.GetString2239(), true)],
        [LazyStringTable.GetString2188()] = [(LazyStringTable.GetString2240(), true)],
    };

    /// <summary>
    /// Parsed shapes keyed by variant prefix plus name. Each entry is built once and then handed to
    /// every later draw, so callers must not change or dispose the returned paths.
    /// </summary>
    private static readonly Dictionary<string, (GraphicsPath Path, bool Filled)[]> PathCache = new();
    /// <summary>
    /// The whole lookup-and-build step in GetPaths runs under this lock, so two threads never build
    /// or insert the same key at the same time.
    /// </summary>
    private static readonly object CacheLock = new();

    /// <summary>사용자 지정 테마가 있어 정밀 아이콘을 쓸 수 있는지</summary>
    public static bool IsAvailable() => ThemeManager.CustomTheme() != null;

    /// <summary>
    /// A null name returns false without a lookup. A name found only in DetailedShapes is not
    /// accepted here.
    /// </summary>
    public static bool IsKnownSymbol(string name) => name != null && (StandardShapes.ContainsKey(name) || name == LazyStringTable.GetString417());

    /// <summary>
    /// Precondition: name must be a key of the chosen table, or the GetString417 name in detailed
    /// mode, otherwise source[name] throws KeyNotFoundException; DrawSymbol checks this before
    /// calling.
    /// </summary>
    private static (GraphicsPath Path, bool Filled)[] GetPaths(string name, bool detailed)
    {
        // The two prefixes differ, so the standard and detailed shapes for the same name sit in
        // separate cache entries.
        var key = (detailed ? LazyStringTable.GetString2103() : LazyStringTable.GetString2102()) + name;
        lock (CacheLock)
        {
            if (PathCache.TryGetValue(key, out var cached)) return cached;
            var result = new List<(GraphicsPath P, bool F)>();
            // This test comes before the table lookup because DetailedShapes has no entry for this
            // name.
            if (detailed && name == LazyStringTable.GetString417())
            {
                result.Add((CreateGearPath(), true));
            }
            else
            {
                var source = detailed ? DetailedShapes : StandardShapes;
                foreach (var entry in source[name])
                {
                    var data = entry.Path;
                    var filled = entry.Filled;
                    result.Add((ParsePath(data), filled));
                }
            }
            // The same array is stored and returned, so later calls get this exact instance back.
            return PathCache[key] = result.ToArray();
        }
    }

    /// <summary>톱니 기어 — 24px 캔버스, 가운데 원은 채우지 않는 구멍으로 남김</summary>
    private static GraphicsPath CreateGearPath()
    {
        // Eight teeth with four points each give a 32-vertex polygon centered at (12,12), stepping
        // 2π/8 ≈ 0.785 rad per tooth. Each tooth spans ±0.30 rad at root radius 7.4 and ±0.19 rad
        // at tip radius 10.2, so its flanks slant inward. For i=0 the first point is
        // (12+7.4·cos(−0.30), 12+7.4·sin(−0.30)) ≈ (19.07, 9.81) and the first tip point is about
        // (22.02, 10.07).
        var points = new List<PointF>();
        const int teeth = 8; // 톱니 수
        for (var i = 0; i < teeth; i++)
        {
            var angle = i * System.Math.PI * 2.0 / teeth;
            // 톱니 프로필: (각도 오프셋, 반지름)
            (double da, double r)[] pts = [(-0.30, 7.4), (-0.19, 10.2), (0.19, 10.2), (0.30, 7.4)];
            foreach (var (da, r) in pts)
                points.Add(new PointF(12f + (float)(r * System.Math.Cos(angle + da)), 12f + (float)(r * System.Math.Sin(angle + da))));
        }
        var path = new GraphicsPath();
        path.AddPolygon(points.ToArray());
        // This circle has center (12,12) and radius 3.4. GraphicsPath fills in alternate mode by
        // default, so when the path is filled the circle inside the polygon stays empty and forms
        // the hole.
        path.AddEllipse(8.6f, 8.6f, 6.8f, 6.8f);
        return path;
    }

    /// <summary>
    /// Reads a space-separated string in which each recognized command token is followed by a fixed
    /// count of numbers. It tracks the current point for connected segments and the figure start
    /// for closing. Any other token, including a stray number, is skipped one at a time. Too few
    /// numbers after a command throws IndexOutOfRangeException, and a non-numeric argument throws
    /// FormatException.
    /// </summary>
    private static GraphicsPath ParsePath(string data)
    {
        var path = new GraphicsPath();
        var tokens = data.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        var current = PointF.Empty;
        var start = PointF.Empty;
        // Tells whether a figure begun by a start command is still open. Commands that begin new
        // geometry call StartFigure first, so their segments are not joined to the previous
        // figure.
        var open = false;

        // Invariant culture makes "7.4" parse the same way under locales that use a comma as the
        // decimal separator.
        float Num(int index) => float.Parse(tokens[index], System.Globalization.CultureInfo.InvariantCulture);

        for (var pos = 0; pos < tokens.Length;)
        {
            var cmd = tokens[pos];
            // Takes two numbers. It sets both the figure start and the current point and draws
            // nothing.
            if (cmd == LazyStringTable.GetString2104())
            {
                if (open) path.StartFigure();
                start = new PointF(Num(pos + 1), Num(pos + 2));
                current = start;
                pos += 3;
                open = true;
            }
            else if (cmd == LazyStringTable.GetString2105())
            {
                // Takes two numbers and adds a straight segment from the current point, which then
                // moves to the new point.
                var p = new PointF(Num(pos + 1), Num(pos + 2));
                path.AddLine(current, p);
                current = p;
                pos += 3;
            }
            else if (cmd == LazyStringTable.GetString1747())
            {
                // Takes six numbers: two control points and the end point of a cubic Bézier that
                // starts at the current point.
                var p = new PointF(Num(pos + 1), Num(pos + 2));
                var q = new PointF(Num(pos + 3), Num(pos + 4));
                var r = new PointF(Num(pos + 5), Num(pos + 6));
                path.AddBezier(current, p, q, r);
                current = r;
                pos += 7;
            }
            else if (cmd == LazyStringTable.GetString2106())
            {
                // Closing draws a line from the last point back to the figure start. Resetting
                // current to start makes a following line or curve continue from there.
                path.CloseFigure();
                current = start;
                open = false;
                pos++;
            }
            else if (cmd == LazyStringTable.GetString2107())
            {
                if (open) path.StartFigure();
                // Takes three numbers: center x, center y and radius, turned into a bounding box.
                // For example, 12 12 3 gives the box (9, 9, 6, 6). The current point does not
                // move.
                var radius = Num(pos + 3);
                path.AddEllipse(Num(pos + 1) - radius, Num(pos + 2) - radius, 2f * radius, 2f * radius);
                open = false;
                pos += 4;
            }
            else if (cmd == LazyStringTable.GetString2108())
            {
                if (open) path.StartFigure();
                // Takes five numbers: x, y, width, height and corner radius, with the radius
                // raised to at least 0.1. The path is added with connect false, and the temporary
                // path is disposed when this branch ends.
                using var rounded = GraphicsHelpers.CreateRoundedRectPath(new RectangleF(Num(pos + 1), Num(pos + 2), Num(pos + 3), Num(pos + 4)), System.Math.Max(0.1f, Num(pos + 5)));
                path.AddPath(rounded, false);
                path.CloseFigure();
                open = false;
                pos += 6;
            }
            else
            {
                pos++;
            }
        }
        return path;
    }

    /// <summary>사각 영역(rect)에 아이콘을 단색으로 그림 (아이콘 자체 색은 무시)</summary>
    public static void DrawSymbol(Graphics graphics, string name, RectangleF bounds, Color color, float strokeWidth = 2.6f) =>
        DrawSymbol(graphics, name, bounds, color, strokeWidth, IsAvailable());

    /// <summary>detailed가 true이고 정밀 도형이 있으면 채움 도형은 불투명 단색으로 채우고 선 도형만 외곽선으로 그림</summary>
    public static void DrawSymbol(Graphics graphics, string name, RectangleF bounds, Color color, float strokeWidth, bool detailed)
    {
        // Unknown names draw nothing, and so do rectangles 2 units wide or narrower. Height is not
        // checked here.
        if (!IsKnownSymbol(name) || bounds.Width <= 2f) return;
        // A detailed request is honored only when a detailed shape exists for the name; otherwise
        // drawing falls back to the standard shapes.
        detailed = detailed && (DetailedShapes.ContainsKey(name) || name == LazyStringTable.GetString417());

        // This check keeps GetPaths from indexing StandardShapes with a name it lacks.
        if (!detailed && !StandardShapes.ContainsKey(name)) return;

        // The icon fits the shorter side and is centered on the longer one. For example, bounds
        // 48×32 at (0,0) give scale 32/24 ≈ 1.333, a 32×32 icon and an offset of ((48−32)/2, 0) =
        // (8, 0).
        var scale = System.Math.Min(bounds.Width, bounds.Height) / 24f;
        // Saves the transform and smoothing mode so the Restore at the end gives the Graphics back
        // unchanged to the caller.
        var state = graphics.Save();
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        graphics.TranslateTransform(bounds.X + (bounds.Width - 24f * scale) / 2f, bounds.Y + (bounds.Height - 24f * scale) / 2f);
        graphics.ScaleTransform(scale, scale);

        // Pen width is in canvas units and is scaled by the transform, so 2.6 at scale 1.333 draws
        // about 3.47 pixels wide. Detailed mode raises the width to at least 3.3.
        using var pen = new Pen(color, detailed ? System.Math.Max(strokeWidth, 3.3f) : strokeWidth)
        {
            StartCap = LineCap.Round,
            EndCap = LineCap.Round,
            LineJoin = LineJoin.Round,
        };
        using var brush = new SolidBrush(color);

        // Shapes are drawn in table order, so a later shape paints over an earlier one.
        foreach (var (path, filled) in GetPaths(name, detailed))
        {
            if (filled) graphics.FillPath(brush, path); // 채움은 항상 단색(불투명) — 반투명 겹침 방지
            // Standard mode also strokes filled shapes, which outlines them with round joins.
            // Detailed mode only fills them.
            if (!filled || !detailed) graphics.DrawPath(pen, path);
        }
        graphics.Restore(state);
    }
}
