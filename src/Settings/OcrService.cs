/*
 * Runs Windows OCR over a GDI+ bitmap with up to two recognizer languages and turns the output
 * into per-language line groups of word boxes, then into plain page text. RecognizeAsync copies
 * the image and runs the pipeline on the thread pool. The pipeline picks a scale, detects a dark
 * background and splits oversized images into overlapping horizontal slices. It converts each
 * piece to a SoftwareBitmap and feeds it to every engine. Word boxes are mapped back to
 * source-pixel coordinates, and lines the GetString331-prefixed engine found but the other engine
 * missed are re-read from cropped tiles. BuildPageText merges the layouts into rows and orders
 * each row's words by script.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using App.Flyout;
using Resources;
using Windows.Graphics.Imaging;
using Windows.Media.Ocr;
using Windows.Storage.Streams;

namespace App.Settings
{
    internal static class OcrService
    {
        /// <summary>
        /// Ceiling on the scaled area (width × height × scale²) of one OCR pass; BuildSlices slices
        /// the image when the scaled area exceeds it and sizes slices to stay under it.
        /// </summary>
        private const double MaxSlicePixels = 3.6e+07;

        /// <summary>
        /// Rows shared by consecutive slices, so a text line cut at one slice's bottom edge appears
        /// whole in the next slice.
        /// </summary>
        private const int SliceOverlap = 200;

        /// <summary>
        /// Matches installed recognizer tags against the GetString331 prefix, ignoring case;
        /// returns false when listing failed, because the fallback list is empty.
        /// </summary>
        public static bool HasPreferredLanguage()
        {
            return GetAvailableLanguages().Any(l => l.StartsWith(LazyStringTable.GetString331(), StringComparison.OrdinalIgnoreCase));
        }

        private static IEnumerable<string> GetAvailableLanguages()
        {
            // ToList forces enumeration inside the try, so a failure while reading the recognizer
            // list is logged and becomes an empty list instead of escaping to callers.
            try
            {
                return OcrEngine.AvailableRecognizerLanguages.Select(l => l.LanguageTag).ToList();
            }
            catch (Exception ex)
            {
                Logger.LogError(LazyStringTable.fU() + ex.Message);
                return Array.Empty<string>();
            }
        }

        /// <summary>
        /// The clone fixes the pixel format to 32bpp ARGB and gives the background task its own
        /// image, so later Clone, GetPixel and DrawImage calls all see one format. The using
        /// declaration disposes the copy only after the awaited task finishes.
        /// </summary>
        public static async Task<List<ScreenLayout>> RecognizeAsync(Bitmap bitmap, float scale = 3f)
        {
            using Bitmap copy = bitmap.Clone(new Rectangle(Point.Empty, bitmap.Size), PixelFormat.Format32bppArgb);
            return await Task.Run(() => RecognizeTiledAsync(copy, scale));
        }

        private static async Task<List<ScreenLayout>> RecognizeTiledAsync(Bitmap bitmap, float requestedScale)
        {
            List<ScreenLayout> result = new List<ScreenLayout>();
            // Scale is first sized from the longest side; when slicing is needed it is replaced by
            // the slice scale, which is sized from width only, so all slices share one scale.
            float scale = ComputeScale(bitmap.Size, requestedScale);
            bool isDark = IsDark(bitmap);
            // A null list means the whole image is read in one pass.
            List<(Rectangle Slice, int RegionTop, int RegionBottom)> slices = BuildSlices(bitmap.Size, requestedScale, out float sliceScale);
            if (slices != null)
            {
                scale = sliceScale;
            }
            List<string> languages = GetAvailableLanguages().ToList();
            List<(string Lang, OcrEngine Engine)> engines = new List<(string Lang, OcrEngine Engine)>();
            // The GetString331 prefix is tried first, then ie(); each prefix takes the first
            // matching tag, so at most two engines are created here.
            string[] prefixes = new string[2]
            {
                LazyStringTable.GetString331(),
                LazyStringTable.ie()
            };
            foreach (string prefix in prefixes)
            {
                string tag = languages.FirstOrDefault((string l) => l.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
                if (tag != null)
                {
                    // TryCreateFromLanguage yields null for a language it cannot recognize, and
                    // such tags are skipped.
                    OcrEngine engine = OcrEngine.TryCreateFromLanguage(new Windows.Globalization.Language(tag));
                    if (engine != null)
                    {
                        engines.Add((tag, engine));
                    }
                }
            }
            Logger.LogInfo(string.Concat(LazyStringTable.wa(), string.Join(LazyStringTable.GetString117(), languages), LazyStringTable.wB(), scale.ToString(LazyStringTable.wb()), isDark ? LazyStringTable.wC() : LazyStringTable.GetString0(), (slices == null) ? LazyStringTable.GetString0() : (LazyStringTable.GetString117() + slices.Count + LazyStringTable.wc()), LazyStringTable.GetString105()));
            // Falls back to the user-profile languages only when neither prefix produced an
            // engine; if that also fails, no pass runs and the returned list is empty.
            if (engines.Count == 0)
            {
                OcrEngine profileEngine = OcrEngine.TryCreateFromUserProfileLanguages();
                if (profileEngine != null)
                {
                    engines.Add((profileEngine.RecognizerLanguage.LanguageTag, profileEngine));
                }
            }
            // One line list per engine, index-aligned with engines, so lineSets[k] collects engine
            // k's lines across every slice.
            List<List<RegionGroup>> lineSets = engines.Select(_ => new List<RegionGroup>()).ToList();
            if (slices == null)
            {
                SoftwareBitmap softwareBitmap = await PreprocessAsync(bitmap, scale, isDark);
                try
                {
                    for (int k = 0; k < engines.Count; k++)
                    {
                        List<RegionGroup> target = lineSets[k];
                        // Single pass: no vertical offset and an unbounded band, so every
                        // recognized line is kept.
                        AddLines(target, await engines[k].Engine.RecognizeAsync(softwareBitmap), scale, 0, int.MinValue, int.MaxValue);
                    }
                }
                finally
                {
                    softwareBitmap?.Dispose();
                }
            }
            else
            {
                // Each slice is cloned and preprocessed once and then read by every engine. rect.Y
                // shifts word boxes back to full-image rows, and the slice's band drops lines
                // owned by a neighbouring slice in the overlap.
                foreach ((Rectangle rect, int regionTop, int regionBottom) in slices)
                {
                    using Bitmap sliceBitmap = bitmap.Clone(rect, bitmap.PixelFormat);
                    SoftwareBitmap sliceImage = await PreprocessAsync(sliceBitmap, scale, isDark);
                    try
                    {
                        for (int j = 0; j < engines.Count; j++)
                        {
                            List<RegionGroup> target = lineSets[j];
                            AddLines(target, await engines[j].Engine.RecognizeAsync(sliceImage), scale, rect.Y, regionTop, regionBottom);
                        }
                    }
                    finally
                    {
                        sliceImage?.Dispose();
                    }
                }
            }
            for (int i = 0; i < engines.Count; i++)
            {
                result.Add(new ScreenLayout(engines[i].Lang, lineSets[i]));
                Logger.LogInfo(string.Concat(LazyStringTable.wD(), engines[i].Lang, LazyStringTable.GetString103(), lineSets[i].Count.ToString(), LazyStringTable.wd()));
            }
            (string Lang, OcrEngine Engine) otherEngine = engines.FirstOrDefault(e => !e.Lang.StartsWith(LazyStringTable.GetString331(), StringComparison.OrdinalIgnoreCase));
            ScreenLayout primaryLayout = result.FirstOrDefault((ScreenLayout s) => s.GetName().StartsWith(LazyStringTable.GetString331(), StringComparison.OrdinalIgnoreCase));
            ScreenLayout otherLayout = (otherEngine.Engine == null) ? null : result.FirstOrDefault((ScreenLayout s) => s.GetName() == otherEngine.Lang);
            // The re-read pass runs only when both a prefixed layout and another layout exist.
            if (primaryLayout != null && otherLayout != null)
            {
                List<RegionGroup> otherGroups = (List<RegionGroup>)otherLayout.GetGroups();
                int rereadCount = 0;
                foreach (RegionGroup group in primaryLayout.GetGroups())
                {
                    // Lines with no words are skipped. So is any line holding a character in
                    // U+0600–U+06FF, so only lines without such characters are offered to the
                    // other engine.
                    if (group.GetRegions().Count == 0 || group.GetRegions().Any((NamedRegion w) => w.GetName().Any(IsArabic)))
                    {
                        continue;
                    }
                    RectangleF bounds = group.GetRegions().Select((NamedRegion w) => w.GetBounds()).Aggregate(RectangleF.Union);
                    // Skipped when the other engine already has a line in the same vertical band
                    // (Overlaps ignores X), or once 20 tiles have been re-read, which caps the
                    // extra OCR work.
                    if (otherGroups.Any((RegionGroup g) => g.GetRegions().Count > 0 && Overlaps(g.GetRegions().Select((NamedRegion w) => w.GetBounds()).Aggregate(RectangleF.Union), bounds)) || rereadCount >= 20)
                    {
                        continue;
                    }
                    // The line box is padded by 1.2× its height on each side and 0.8× above and
                    // below, then clipped to the image. Example: bounds (50,50,100×20) inflate to
                    // (26,34,148×52).
                    Rectangle tileRect = Rectangle.Intersect(Rectangle.Round(RectangleF.Inflate(bounds, bounds.Height * 1.2f, bounds.Height * 0.8f)), new Rectangle(Point.Empty, bitmap.Size));
                    // Drops tiles too small to read, including an empty intersection when the box
                    // lies outside the image.
                    if (tileRect.Width < 4 || tileRect.Height < 4)
                    {
                        continue;
                    }
                    using Bitmap tile = bitmap.Clone(tileRect, bitmap.PixelFormat);
                    OcrResult tileResult = null;
                    float tileScale = 1f;
                    // Tries scales 2, requestedScale+1 and 1.5 in that order, each capped by
                    // ComputeScale, and stops at the first that yields lines. tileScale keeps the
                    // scale actually used for the mapping below. If all three yield nothing, no
                    // group is added but the tile still counts toward the cap.
                    float[] tileScales = new float[3] { 2f, requestedScale + 1f, 1.5f };
                    for (int k = 0; k < tileScales.Length; k++)
                    {
                        tileScale = ComputeScale(tile.Size, tileScales[k]);
                        SoftwareBitmap tileImage = await PreprocessAsync(tile, tileScale, isDark);
                        tileResult = await otherEngine.Engine.RecognizeAsync(tileImage);
                        if (tileResult.Lines.Count > 0)
                        {
                            break;
                        }
                    }
                    foreach (OcrLine line in tileResult.Lines)
                    {
                        // Tile coordinates are divided by tileScale and shifted by the tile's
                        // origin to land in source-image pixels.
                        List<NamedRegion> words = line.Words.Select((OcrWord w) => new NamedRegion(w.Text, new RectangleF(tileRect.X + (float)w.BoundingRect.X / tileScale, tileRect.Y + (float)w.BoundingRect.Y / tileScale, (float)w.BoundingRect.Width / tileScale, (float)w.BoundingRect.Height / tileScale))).ToList();
                        if (words.Count > 0)
                        {
                            otherGroups.Add(new RegionGroup(line.Text, words));
                        }
                    }
                    rereadCount++;
                }
                if (rereadCount > 0)
                {
                    Logger.LogInfo(string.Concat(LazyStringTable.wE(), rereadCount.ToString(), LazyStringTable.we()));
                }
            }
            return result;
        }

        /// <summary>
        /// Caps the scale so the longest side fits MaxImageDimension, then raises it by one when
        /// the result is still under 2400 px. Example: a 500×300 image with request 3 gives 1500 px
        /// &lt; 2400, so scale becomes 4 (2000 px), unless the cap is lower.
        /// </summary>
        private static float ComputeScale(Size size, float requestedScale)
        {
            int longest = Math.Max(1, Math.Max(size.Width, size.Height));
            float maxDimension = (float)OcrEngine.MaxImageDimension;
            float scale = Math.Min(requestedScale, maxDimension / longest);
            if ((float)longest * scale < 2400f)
            {
                scale = Math.Min(requestedScale + 1f, maxDimension / longest);
            }
            return scale;
        }

        /// <summary>
        /// Sizes the scale from width alone because every slice keeps the full width. Returns null
        /// when the whole image fits: scaled height within MaxImageDimension and scaled area within
        /// MaxSlicePixels.
        /// </summary>
        private static List<(Rectangle Slice, int RegionTop, int RegionBottom)> BuildSlices(Size size, float requestedScale, out float sliceScale)
        {
            float maxDimension = (float)OcrEngine.MaxImageDimension;
            int width = Math.Max(1, size.Width);
            sliceScale = Math.Min(requestedScale, maxDimension / width);
            if ((float)width * sliceScale < 2400f)
            {
                sliceScale = Math.Min(requestedScale + 1f, maxDimension / width);
            }
            bool tooTall = (float)size.Height * sliceScale > maxDimension;
            bool tooLarge = (double)width * (double)size.Height * sliceScale * sliceScale > MaxSlicePixels;
            if (!tooTall && !tooLarge)
            {
                return null;
            }
            // Slice height is the tighter of the height cap and the area cap, in source rows,
            // floored at 600. If that covers the whole image, slicing is pointless and null is
            // returned.
            int sliceHeight = (int)Math.Min((double)(maxDimension / sliceScale), MaxSlicePixels / ((double)width * (double)sliceScale * sliceScale));
            sliceHeight = Math.Max(sliceHeight, 600);
            if (sliceHeight >= size.Height)
            {
                return null;
            }
            List<(Rectangle Slice, int RegionTop, int RegionBottom)> list = new List<(Rectangle Slice, int RegionTop, int RegionBottom)>();
            int top = 0;
            // Slices step by sliceHeight − SliceOverlap. The 600 floor keeps that step positive,
            // so the loop always ends. Example: height 2500 and sliceHeight 1000 give rows
            // [0,1000), [800,1800) and [1600,2500).
            while (true)
            {
                int bottom = Math.Min(size.Height, top + sliceHeight);
                list.Add((new Rectangle(0, top, size.Width, bottom - top), 0, 0));
                if (bottom >= size.Height)
                {
                    break;
                }
                top = bottom - SliceOverlap;
            }
            // Each slice owns line centres from its own top + 100 up to the next slice's top +
            // 100, which is the middle of each 200-row overlap. The first band is open above and
            // the last open below. For the example above the bands are (−∞,900), [900,1700) and
            // [1700,+∞), so each centre falls in exactly one slice.
            for (int i = 0; i < list.Count; i++)
            {
                int regionTop = ((i != 0) ? (list[i].Slice.Top + 100) : int.MinValue);
                int regionBottom = ((i != list.Count - 1) ? (list[i + 1].Slice.Top + 100) : int.MaxValue);
                list[i] = (list[i].Slice, regionTop, regionBottom);
            }
            return list;
        }

        /// <summary>
        /// Divides engine coordinates by scale and adds offsetY to return to source pixels. A line
        /// with no words skips the band test and is added with an empty word list.
        /// </summary>
        private static void AddLines(List<RegionGroup> target, OcrResult result, float scale, int offsetY, int regionTop, int regionBottom)
        {
            foreach (OcrLine line in result.Lines)
            {
                List<NamedRegion> words = line.Words.Select((OcrWord w) => new NamedRegion(w.Text, new RectangleF((float)w.BoundingRect.X / scale, offsetY + (float)w.BoundingRect.Y / scale, (float)w.BoundingRect.Width / scale, (float)w.BoundingRect.Height / scale))).ToList();
                if (words.Count > 0)
                {
                    RectangleF bounds = words.Select((NamedRegion w) => w.GetBounds()).Aggregate(RectangleF.Union);
                    float centerY = bounds.Top + bounds.Height / 2f;
                    // The half-open test assigns a centre lying exactly on a band boundary to the
                    // lower slice only.
                    if (centerY < regionTop || centerY >= regionBottom)
                    {
                        continue;
                    }
                }
                target.Add(new RegionGroup(line.Text, words));
            }
        }

        /// <summary>
        /// Compares only vertical extents: true when the shared height exceeds half the shorter
        /// box's height. Example: rows 0–20 and 12–30 share 8, which is not above 9, so the result
        /// is false.
        /// </summary>
        private static bool Overlaps(RectangleF first, RectangleF second)
        {
            return Math.Min(first.Bottom, second.Bottom) - Math.Max(first.Top, second.Top) > Math.Min(first.Height, second.Height) * 0.5f;
        }

        private static bool IsDark(Bitmap bitmap)
        {
            try
            {
                // Samples a grid of about 64×64 points; the step is a sixty-fourth of each side,
                // at least 1.
                int darkCount = 0, total = 0, wStep = Math.Max(1, bitmap.Width / 64), hStep = Math.Max(1, bitmap.Height / 64);
                for (int y = 0; y < bitmap.Height; y += hStep)
                {
                    for (int x = 0; x < bitmap.Width; x += wStep)
                    {
                        Color pixel = bitmap.GetPixel(x, y);
                        // Luma with 0.299/0.587/0.114 weights scaled by 1000, so 110000 means a
                        // brightness below 110 of 255.
                        if (pixel.R * 299 + pixel.G * 587 + pixel.B * 114 < 110000) darkCount++;
                        total++;
                    }
                }
                // Dark when over 60% of the samples are dark; any exception while reading pixels
                // yields false, and the image is treated as light.
                return total > 0 && darkCount * 10 > total * 6;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Collects every non-empty line box from all layouts, clusters them into rows by vertical
        /// overlap and picks one engine's words per row. It then orders the words right-to-left or
        /// left-to-right by the row's script counts and joins the rows with newlines.
        /// </summary>
        public static string BuildPageText(IReadOnlyList<ScreenLayout> layouts)
        {
            List<(RectangleF Box, IReadOnlyList<NamedRegion> Words, bool ArabicEngine)> lineWords = new List<(RectangleF Box, IReadOnlyList<NamedRegion> Words, bool ArabicEngine)>();
            foreach (ScreenLayout layout in layouts)
            {
                bool arabicEngine = layout.GetName().StartsWith(LazyStringTable.GetString331(), StringComparison.OrdinalIgnoreCase);
                foreach (RegionGroup group in layout.GetGroups())
                {
                    // Lines with no words or only whitespace text add nothing to the page.
                    if (group.GetRegions().Count == 0 || string.IsNullOrWhiteSpace(group.GetName()))
                    {
                        continue;
                    }
                    RectangleF box = group.GetRegions()[0].GetBounds();
                    foreach (NamedRegion word in group.GetRegions())
                    {
                        box = RectangleF.Union(box, word.GetBounds());
                    }
                    lineWords.Add((box, group.GetRegions(), arabicEngine));
                }
            }
            List<(RectangleF Box, List<(RectangleF Box, IReadOnlyList<NamedRegion> Words, bool ArabicEngine)> Lines)> clusters = new List<(RectangleF Box, List<(RectangleF Box, IReadOnlyList<NamedRegion> Words, bool ArabicEngine)> Lines)>();
            // Lines are taken top-down, and each joins the first cluster overlapping it vertically
            // by more than half the shorter height. The same text read by both engines therefore
            // lands in one cluster. Cluster boxes grow by union, so later lines are tested against
            // the widened box.
            foreach (var line in lineWords.OrderBy(l => l.Box.Y))
            {
                int fit = clusters.FindIndex(c => Math.Min(c.Box.Bottom, line.Box.Bottom) - Math.Max(c.Box.Top, line.Box.Top) > Math.Min(c.Box.Height, line.Box.Height) * 0.5f);
                if (fit < 0)
                {
                    clusters.Add((line.Box, new List<(RectangleF Box, IReadOnlyList<NamedRegion> Words, bool ArabicEngine)> { line }));
                    continue;
                }
                clusters[fit].Lines.Add(line);
                // Lines.Add has already changed the shared list; the tuple is stored again only
                // because the union box is a copied value.
                clusters[fit] = (RectangleF.Union(clusters[fit].Box, line.Box), clusters[fit].Lines);
            }
            List<(RectangleF Box, List<NamedRegion> Words)> ordered = new List<(RectangleF Box, List<NamedRegion> Words)>();
            foreach (var cluster in clusters)
            {
                List<(RectangleF Box, IReadOnlyList<NamedRegion> Words, bool ArabicEngine)> arabicLines = cluster.Lines.Where(l => l.ArabicEngine).ToList();
                List<(RectangleF Box, IReadOnlyList<NamedRegion> Words, bool ArabicEngine)> otherLines = cluster.Lines.Where(l => !l.ArabicEngine).ToList();
                // The score counts U+0600–U+06FF characters across the prefixed engine's words.
                // That engine wins with a score of 2 or more, or when it is the only source in the
                // cluster. Example: score 1 with other-engine lines present picks the other
                // engine's words.
                int arabicScore = arabicLines.Sum(l => l.Words.Sum(w => w.GetName().Count(IsArabic)));
                bool preferArabic = (arabicScore >= 2 || otherLines.Count == 0) && arabicLines.Count > 0;
                List<NamedRegion> words = (preferArabic ? arabicLines : otherLines).SelectMany(l => l.Words).ToList();
                // Arabic-engine words chosen without real Arabic content are mostly Latin text
                // read by the Arabic engine, so each word is reordered by ReorderMisreadWord.
                if (preferArabic && arabicScore < 2)
                {
                    words = words.Select(w => new NamedRegion(ReorderMisreadWord(w.GetName()), w.GetBounds())).ToList();
                }
                ordered.Add((cluster.Box, words));
            }
            List<string> parts = new List<string>();
            foreach (var row in ordered.OrderBy(r => r.Box.Y))
            {
                int arCnt = row.Words.Count(w => w.GetName().Any(IsArabic));
                int latCnt = row.Words.Count(w => !w.GetName().Any(IsArabic) && w.GetName().Any(c => c < '\u0080' && char.IsLetter(c)));
                // A row reads right-to-left when it has at least one word with such characters and
                // they are not outnumbered by ASCII-letter words.
                bool reversed = arCnt > 0 && arCnt >= latCnt;
                List<NamedRegion> orderedWords = reversed ? row.Words.OrderByDescending(w => w.GetBounds().X).ToList() : row.Words.OrderBy(w => w.GetBounds().X).ToList();
                if (reversed)
                {
                    List<NamedRegion> reorderedWords = new List<NamedRegion>();
                    int position = 0;
                    // In right-to-left order, each run of consecutive words without those
                    // characters is flipped back so it reads left-to-right. Example: left-to-right
                    // X order L1 L2 R1 R2, where R words hold those characters, sorts to R2 R1 L2
                    // L1 and ends as R2 R1 L1 L2.
                    while (position < orderedWords.Count)
                    {
                        if (orderedWords[position].GetName().Any(IsArabic))
                        {
                            reorderedWords.Add(orderedWords[position]);
                            position++;
                        }
                        else
                        {
                            int j = position;
                            while (j < orderedWords.Count && !orderedWords[j].GetName().Any(IsArabic))
                            {
                                j++;
                            }
                            reorderedWords.AddRange(orderedWords.Skip(position).Take(j - position).Reverse());
                            position = j;
                        }
                    }
                    orderedWords = reorderedWords;
                }
                parts.Add(string.Join(LazyStringTable.GetString77(), orderedWords.Select(w => w.GetName())));
            }
            // Rows are joined top to bottom; Trim strips whitespace from both ends of the page.
            return string.Join(Environment.NewLine, parts).Trim();
        }

        /// <summary>
        /// Inclusive range U+0600 through U+06FF.
        /// </summary>
        private static bool IsArabic(char value)
        {
            if (value >= '\u0600')
            {
                return !(value > '\u06ff');
            }
            return false;
        }

        private static string ReorderMisreadWord(string text)
        {
            int colon = text.IndexOf(':');
            // A colon that is neither first nor last, followed only by letters, swaps the two
            // sides with GetString103 between them. Example: "ab:cd" becomes "cd", then the
            // separator, then "ab".
            if (colon > 0 && colon < text.Length - 1 && text.Substring(colon + 1).All(char.IsLetter))
            {
                return text.Substring(colon + 1) + LazyStringTable.GetString103() + text.Substring(0, colon);
            }
            int lead = 0;
            // Otherwise the leading run of characters found in fu() moves to the end. At most
            // Length − 1 characters move, and an empty or unmatched word comes back unchanged.
            while (lead < text.Length - 1 && LazyStringTable.fu().IndexOf(text[lead]) >= 0)
            {
                lead++;
            }
            if (lead <= 0)
            {
                return text;
            }
            return text.Substring(lead) + text.Substring(0, lead);
        }

        /// <summary>
        /// Resizes with bicubic sampling to at least 1×1, truncating fractional sizes. When invert
        /// is set, the matrix maps every channel to 1 − luma and keeps alpha, so white becomes 0
        /// and black becomes 1, turning light-on-dark text into dark-on-light grey.
        /// </summary>
        private static async Task<SoftwareBitmap> PreprocessAsync(Bitmap source, float scale, bool invert)
        {
            using Bitmap scaled = new Bitmap(Math.Max(1, (int)((float)source.Width * scale)), Math.Max(1, (int)((float)source.Height * scale)), PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(scaled))
            {
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                using ImageAttributes imageAttr = new ImageAttributes();
                if (invert)
                {
                    imageAttr.SetColorMatrix(new System.Drawing.Imaging.ColorMatrix(new float[5][]
                    {
                        new float[5] { -0.299f, -0.299f, -0.299f, 0f, 0f },
                        new float[5] { -0.587f, -0.587f, -0.587f, 0f, 0f },
                        new float[5] { -0.114f, -0.114f, -0.114f, 0f, 0f },
                        new float[5] { 0f, 0f, 0f, 1f, 0f },
                        new float[5] { 1f, 1f, 1f, 0f, 1f }
                    }
                    ));
                }
                graphics.DrawImage(source, new Rectangle(0, 0, scaled.Width, scaled.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel, imageAttr);
            }
            // The scaled image is encoded as PNG and decoded through the WinRT decoder into a
            // Bgra8 premultiplied SoftwareBitmap for OcrEngine.
            byte[] data;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                scaled.Save(memoryStream, ImageFormat.Png);
                data = memoryStream.ToArray();
            }
            InMemoryRandomAccessStream ms = new InMemoryRandomAccessStream();
            using (DataWriter writer = new DataWriter(ms.GetOutputStreamAt(0uL)))
            {
                writer.WriteBytes(data);
                await writer.StoreAsync();
                await writer.FlushAsync();
                // Detaching keeps the stream open when the writer is disposed; the following Seek
                // rewinds it so the decoder reads from the first byte.
                writer.DetachStream();
            }
            ms.Seek(0uL);
            Windows.Graphics.Imaging.BitmapDecoder decoder = await Windows.Graphics.Imaging.BitmapDecoder.CreateAsync(ms);
            return await decoder.GetSoftwareBitmapAsync(BitmapPixelFormat.Bgra8, BitmapAlphaMode.Premultiplied);
        }
    }
}
