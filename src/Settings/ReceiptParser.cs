/*
 * Finds rectangles of sensitive text on screen layouts made of named, bounded text regions grouped
 * into lines, and tags each rectangle with a FieldKind. FindFields first runs ScanWords over every
 * group for pattern-only detections: e-mail addresses, numbers classified as phones or cards,
 * IBAN-like codes, addresses and long token-like words. It then notes whether any card number was
 * found and runs AnalyzeLine over each layout's lines, sorted top to bottom, for label-driven
 * detections such as references, names, e-mail or percentage values and totals. Both passes append
 * to one shared list, which MergeOverlapping collapses into non-duplicated rectangles. The static
 * patterns and word tables are built once from LazyStringTable and only read afterwards.
 */
using System.Drawing;
using System.Text.RegularExpressions;
using Resources;

namespace App.Settings;

/// <summary>
/// Keeps no per-call state; every detection flows through the list that FindFields creates and
/// hands to ScanWords and AnalyzeLine.
/// </summary>
internal static class ReceiptParser
{
    /// <summary>
    /// The detector sets the kind in the code below: matched e-mail addresses get Label, IBAN-like
    /// runs get Code, long token-like words get Url, and 14-digit numbers accepted by IsNationalId
    /// get Date.
    /// </summary>
    public enum FieldKind
    {
        Label,
        Phone,
        Date,
        CardNumber,
        Code,
        Reference,
        Name,
        Total,
        Email,
        Percentage,
        Address,
        Url
    }

    /// <summary>
    /// ScanWords tests this against joined runs of adjacent words that include a word containing
    /// '@'.
    /// </summary>
    private static readonly Regex EmailAddressPattern = new(LazyStringTable.GetString633(), RegexOptions.CultureInvariant);

    /// <summary>
    /// Every word in a numeric run must match this, so one non-matching word ends the run.
    /// </summary>
    private static readonly Regex NumberPartPattern = new(LazyStringTable.GetString634(), RegexOptions.CultureInvariant);

    /// <summary>
    /// Tested on upper-cased words; a run of matching words up to nine long is then joined and
    /// checked by IsIban.
    /// </summary>
    private static readonly Regex IbanPartPattern = new(LazyStringTable.GetString635(), RegexOptions.CultureInvariant);

    /// <summary>
    /// Compared with lower-cased labels from NormalizeLabel within three words of a word that
    /// matches ReferencePattern.
    /// </summary>
    private static readonly string[] ReferenceLabels =
    [
        LazyStringTable.GetString636(),
        LazyStringTable.GetString637(),
        LazyStringTable.GetString638(),
        LazyStringTable.GetString639(),
        LazyStringTable.GetString640(),
        LazyStringTable.GetString641(),
        LazyStringTable.GetString642(),
        LazyStringTable.GetString643(),
        LazyStringTable.GetString644(),
        LazyStringTable.GetString645(),
        LazyStringTable.GetString646(),
        LazyStringTable.GetString647(),
        LazyStringTable.GetString648(),
        LazyStringTable.GetString649()
    ];

    /// <summary>
    /// A name label within three words of either end of a one- to three-word span lets NamePattern
    /// decide whether that span is a name.
    /// </summary>
    private static readonly string[] NameLabels =
    [
        LazyStringTable.GetString650(),
        LazyStringTable.GetString651(),
        LazyStringTable.GetString652(),
        LazyStringTable.GetString653(),
        LazyStringTable.GetString654(),
        LazyStringTable.GetString655(),
        LazyStringTable.GetString656(),
        LazyStringTable.GetString657(),
        LazyStringTable.GetString658(),
        LazyStringTable.GetString659(),
        LazyStringTable.GetString660()
    ];

    /// <summary>
    /// AnalyzeLine uses only the first word on a line that equals one of these labels.
    /// </summary>
    private static readonly string[] TotalLabels =
    [
        LazyStringTable.GetString661(),
        LazyStringTable.GetString662(),
        LazyStringTable.GetString663(),
        LazyStringTable.GetString664(),
        LazyStringTable.GetString665()
    ];

    /// <summary>
    /// Used only when a line has no TotalLabels word, and only if some word on the line contains a
    /// digit.
    /// </summary>
    private static readonly string[] AmountLabels =
    [
        LazyStringTable.GetString666(),
        LazyStringTable.GetString667(),
        LazyStringTable.GetString668(),
        LazyStringTable.GetString669(),
        LazyStringTable.GetString670(),
        LazyStringTable.GetString671(),
        LazyStringTable.GetString672(),
        LazyStringTable.GetString673(),
        LazyStringTable.GetString674(),
        LazyStringTable.GetString675(),
        LazyStringTable.GetString676(),
        LazyStringTable.GetString677(),
        LazyStringTable.GetString678(),
        LazyStringTable.GetString679(),
        LazyStringTable.GetString680(),
        LazyStringTable.GetString681(),
        LazyStringTable.GetString682(),
        LazyStringTable.GetString683(),
        LazyStringTable.GetString684(),
        LazyStringTable.GetString685()
    ];

    private static readonly Regex ReferencePattern = new(LazyStringTable.GetString686(), RegexOptions.CultureInvariant);

    private static readonly Regex NamePattern = new(LazyStringTable.GetString687(), RegexOptions.CultureInvariant);

    /// <summary>
    /// Checked without any label, but only once a card number has been found anywhere in the
    /// layouts passed to FindFields.
    /// </summary>
    private static readonly Regex CardNamePattern = new(LazyStringTable.GetString688(), RegexOptions.CultureInvariant);

    /// <summary>
    /// Besides starting an e-mail value, these labels also stop FindValueBounds, so two labels side
    /// by side never absorb each other.
    /// </summary>
    private static readonly string[] EmailLabels =
    [
        LazyStringTable.GetString689(),
        LazyStringTable.GetString690(),
        LazyStringTable.GetString691(),
        LazyStringTable.GetString692(),
        LazyStringTable.GetString693(),
        LazyStringTable.GetString694(),
        LazyStringTable.GetString695(),
        LazyStringTable.GetString696()
    ];

    private static readonly string[] PercentageLabels =
    [
        LazyStringTable.GetString697(),
        LazyStringTable.GetString698(),
        LazyStringTable.GetString699(),
        LazyStringTable.GetString700(),
        LazyStringTable.GetString701(),
        LazyStringTable.GetString702(),
        LazyStringTable.GetString703(),
        LazyStringTable.GetString704(),
        LazyStringTable.GetString705(),
        LazyStringTable.GetString706(),
        LazyStringTable.GetString707()
    ];

    /// <summary>
    /// FindValueBounds stops at any of these words. Some entries reuse the same table entries as
    /// the first NameLabels, ReferenceLabels and TotalLabels items.
    /// </summary>
    private static readonly string[] StopWords =
    [
        LazyStringTable.GetString708(),
        LazyStringTable.GetString709(),
        LazyStringTable.GetString710(),
        LazyStringTable.GetString711(),
        LazyStringTable.GetString712(),
        LazyStringTable.GetString713(),
        LazyStringTable.GetString714(),
        LazyStringTable.GetString715(),
        LazyStringTable.GetString716(),
        LazyStringTable.GetString717(),
        LazyStringTable.GetString650(),
        LazyStringTable.GetString636(),
        LazyStringTable.GetString718(),
        LazyStringTable.GetString661(),
        LazyStringTable.GetString719(),
        LazyStringTable.GetString720(),
        LazyStringTable.GetString721(),
        LazyStringTable.GetString722(),
        LazyStringTable.GetString723(),
        LazyStringTable.GetString724(),
        LazyStringTable.GetString725(),
        LazyStringTable.GetString726(),
        LazyStringTable.GetString727(),
        LazyStringTable.GetString728(),
        LazyStringTable.GetString663(),
        LazyStringTable.GetString729(),
        LazyStringTable.GetString730()
    ];

    /// <summary>
    /// Checked on the word that comes before an e-mail label in reading order; a match suppresses
    /// that label.
    /// </summary>
    private static readonly string[] PrecedingQualifiers =
    [
        LazyStringTable.GetString731(),
        LazyStringTable.GetString572(),
        LazyStringTable.GetString732(),
        LazyStringTable.GetString733(),
        LazyStringTable.GetString734(),
        LazyStringTable.GetString735(),
        LazyStringTable.GetString736(),
        LazyStringTable.GetString737(),
        LazyStringTable.GetString738(),
        LazyStringTable.GetString739()
    ];

    /// <summary>
    /// Checked on the word that comes after an e-mail label in reading order.
    /// </summary>
    private static readonly string[] FollowingQualifiers =
    [
        LazyStringTable.GetString740(),
        LazyStringTable.GetString741(),
        LazyStringTable.GetString742(),
        LazyStringTable.GetString743(),
        LazyStringTable.GetString744(),
        LazyStringTable.GetString745(),
        LazyStringTable.GetString746()
    ];

    private static readonly Regex AddressPattern = new(LazyStringTable.GetString747(), RegexOptions.CultureInvariant);

    /// <summary>
    /// An address match is dropped when the word before it, trimmed of ':' and lower-cased, is one
    /// of these.
    /// </summary>
    private static readonly string[] AddressExclusions =
    [
        LazyStringTable.GetString748(),
        LazyStringTable.GetString749(),
        LazyStringTable.GetString348(),
        LazyStringTable.GetString750(),
        LazyStringTable.GetString751(),
        LazyStringTable.GetString752(),
        LazyStringTable.GetString753(),
        LazyStringTable.GetString754()
    ];

    /// <summary>
    /// Matched ordinally at the start of a word that already matches TokenPattern and is at least
    /// 20 characters long.
    /// </summary>
    private static readonly string[] TokenPrefixes =
    [
        LazyStringTable.GetString755(),
        LazyStringTable.GetString756(),
        LazyStringTable.GetString757(),
        LazyStringTable.GetString758(),
        LazyStringTable.GetString759(),
        LazyStringTable.GetString760(),
        LazyStringTable.GetString761(),
        LazyStringTable.GetString762(),
        LazyStringTable.GetString763(),
        LazyStringTable.GetString764(),
        LazyStringTable.GetString765(),
        LazyStringTable.GetString766(),
        LazyStringTable.GetString767()
    ];

    private static readonly Regex TokenPattern = new(LazyStringTable.GetString768(), RegexOptions.CultureInvariant);

    private static readonly Regex StrongTokenPattern = new(LazyStringTable.GetString769(), RegexOptions.CultureInvariant);

    /// <summary>
    /// Matched inside single words, with Ø replaced by 0 first; each match is mapped to a
    /// sub-rectangle of the word.
    /// </summary>
    private static readonly Regex PhonePattern = new(LazyStringTable.GetString770(), RegexOptions.CultureInvariant);

    /// <summary>
    /// Maps the first two characters of an IBAN candidate to the exact total length IsIban requires
    /// for it.
    /// </summary>
    private static readonly Dictionary<string, int> IbanLengths = new()
    {
        [LazyStringTable.GetString771()] = 24,
        [LazyStringTable.GetString772()] = 23,
        [LazyStringTable.GetString773()] = 28,
        [LazyStringTable.GetString774()] = 20,
        [LazyStringTable.GetString775()] = 28,
        [LazyStringTable.GetString776()] = 20,
        [LazyStringTable.GetString777()] = 16,
        [LazyStringTable.GetString778()] = 22,
        [LazyStringTable.GetString779()] = 22,
        [LazyStringTable.GetString780()] = 27,
        [LazyStringTable.GetString781()] = 29,
        [LazyStringTable.GetString782()] = 28,
        [LazyStringTable.GetString783()] = 21,
        [LazyStringTable.GetString784()] = 22,
        [LazyStringTable.GetString785()] = 28,
        [LazyStringTable.GetString786()] = 24,
        [LazyStringTable.GetString787()] = 22,
        [LazyStringTable.GetString788()] = 27,
        [LazyStringTable.GetString789()] = 18,
        [LazyStringTable.GetString790()] = 28,
        [LazyStringTable.GetString791()] = 26,
        [LazyStringTable.GetString792()] = 20,
        [LazyStringTable.GetString793()] = 29,
        [LazyStringTable.GetString794()] = 24,
        [LazyStringTable.GetString795()] = 18,
        [LazyStringTable.GetString796()] = 18,
        [LazyStringTable.GetString797()] = 27,
        [LazyStringTable.GetString798()] = 22,
        [LazyStringTable.GetString799()] = 22,
        [LazyStringTable.GetString800()] = 23,
        [LazyStringTable.GetString801()] = 18,
        [LazyStringTable.GetString802()] = 27,
        [LazyStringTable.GetString803()] = 28,
        [LazyStringTable.GetString804()] = 21,
        [LazyStringTable.GetString805()] = 28,
        [LazyStringTable.GetString806()] = 22,
        [LazyStringTable.GetString807()] = 23,
        [LazyStringTable.GetString808()] = 23,
        [LazyStringTable.GetString809()] = 26,
        [LazyStringTable.GetString810()] = 27,
        [LazyStringTable.GetString811()] = 30,
        [LazyStringTable.GetString812()] = 30,
        [LazyStringTable.GetString813()] = 20,
        [LazyStringTable.GetString814()] = 28,
        [LazyStringTable.GetString815()] = 32,
        [LazyStringTable.GetString816()] = 21,
        [LazyStringTable.GetString817()] = 20,
        [LazyStringTable.GetString818()] = 20,
        [LazyStringTable.GetString819()] = 21,
        [LazyStringTable.GetString820()] = 25,
        [LazyStringTable.GetString821()] = 28,
        [LazyStringTable.GetString822()] = 27,
        [LazyStringTable.GetString823()] = 24,
        [LazyStringTable.GetString824()] = 22,
        [LazyStringTable.GetString825()] = 19,
        [LazyStringTable.GetString826()] = 20,
        [LazyStringTable.GetString827()] = 27,
        [LazyStringTable.GetString828()] = 31,
        [LazyStringTable.GetString829()] = 30,
        [LazyStringTable.GetString830()] = 18,
        [LazyStringTable.GetString831()] = 15,
        [LazyStringTable.GetString832()] = 23,
        [LazyStringTable.GetString833()] = 24,
        [LazyStringTable.GetString834()] = 28,
        [LazyStringTable.GetString835()] = 29,
        [LazyStringTable.GetString836()] = 25,
        [LazyStringTable.GetString837()] = 29,
        [LazyStringTable.GetString838()] = 24,
        [LazyStringTable.GetString839()] = 22,
        [LazyStringTable.GetString840()] = 24,
        [LazyStringTable.GetString841()] = 31,
        [LazyStringTable.GetString842()] = 18,
        [LazyStringTable.GetString843()] = 24,
        [LazyStringTable.GetString844()] = 19,
        [LazyStringTable.GetString845()] = 24,
        [LazyStringTable.GetString846()] = 27,
        [LazyStringTable.GetString847()] = 23,
        [LazyStringTable.GetString848()] = 24,
        [LazyStringTable.GetString849()] = 26,
        [LazyStringTable.GetString850()] = 29,
        [LazyStringTable.GetString851()] = 22,
        [LazyStringTable.GetString852()] = 24,
        [LazyStringTable.GetString853()] = 20,
        [LazyStringTable.GetString854()] = 30
    };

    /// <summary>
    /// IsNationalId accepts a 14-digit number only if its characters at positions 7 and 8 form one
    /// of these codes.
    /// </summary>
    private static readonly HashSet<string> NationalIdCodes =
    [
        LazyStringTable.GetString855(),
        LazyStringTable.GetString856(),
        LazyStringTable.GetString857(),
        LazyStringTable.GetString858(),
        LazyStringTable.GetString859(),
        LazyStringTable.GetString860(),
        LazyStringTable.GetString861(),
        LazyStringTable.GetString862(),
        LazyStringTable.GetString863(),
        LazyStringTable.GetString864(),
        LazyStringTable.GetString865(),
        LazyStringTable.GetString866(),
        LazyStringTable.GetString867(),
        LazyStringTable.GetString868(),
        LazyStringTable.GetString869(),
        LazyStringTable.GetString870(),
        LazyStringTable.GetString871(),
        LazyStringTable.GetString872(),
        LazyStringTable.GetString873(),
        LazyStringTable.GetString874(),
        LazyStringTable.GetString875(),
        LazyStringTable.GetString876(),
        LazyStringTable.GetString877(),
        LazyStringTable.GetString878(),
        LazyStringTable.GetString879(),
        LazyStringTable.GetString880(),
        LazyStringTable.GetString881(),
        LazyStringTable.GetString882()
    ];

    /// <summary>
    /// SplitWord cuts words at these characters, which include a full-width colon and the Arabic
    /// comma and semicolon.
    /// </summary>
    private static readonly char[] Separators =
    [
        ':',
        ';',
        '=',
        '|',
        '<',
        '>',
        '：',
        '،',
        '؛'
    ];

    /// <summary>
    /// Returns one rectangle per merged detection; an empty input yields an empty list.
    /// </summary>
    public static List<(FieldKind Kind, RectangleF Bounds)> FindFields(IEnumerable<ScreenLayout> layouts)
    {
        List<(FieldKind Kind, RectangleF Bounds)> found = [];
        // The layouts are enumerated twice, so they are copied once to avoid enumerating the
        // source again.
        List<ScreenLayout> layoutList = layouts.ToList();

        foreach (ScreenLayout layout in layoutList)
        {
            foreach (RegionGroup group in layout.GetGroups())
            {
                ScanWords(group.GetRegions(), found);
            }
        }

        // Computed only after the first pass has covered every layout, so a card number in one
        // layout enables CardNamePattern on every line of all layouts.
        bool hasCard = found.Any(field => field.Kind == FieldKind.CardNumber);

        foreach (ScreenLayout layout in layoutList)
        {
            // Empty groups are dropped because Min would throw on them; the rest are ordered by
            // the top of their highest region, so lineIndex + 1 is the next line down.
            List<RegionGroup> lines = [.. layout.GetGroups().Where(group => group.GetRegions().Count > 0).OrderBy(group => group.GetRegions().Min(region => region.GetBounds().Y))];

            for (int lineIndex = 0; lineIndex < lines.Count; lineIndex++)
            {
                AnalyzeLine(lines, lineIndex, hasCard, found);
            }
        }

        // Both passes can report the same area more than once; merging turns intersecting hits
        // into single rectangles.
        return MergeOverlapping(found);
    }

    /// <summary>
    /// For example "(E-Mail):" loses its colon in NormalizeText, then its parentheses here, and
    /// becomes "e-mail".
    /// </summary>
    private static string NormalizeLabel(string text)
    {
        return NormalizeText(text).Trim('.', ':', '-', '(', ')').ToLowerInvariant();
    }

    /// <summary>
    /// Applies label-based rules to one line; it reads the neighbouring lines in lines for total
    /// values.
    /// </summary>
    private static void AnalyzeLine(List<RegionGroup> lines, int lineIndex, bool hasCard,
        List<(FieldKind Kind, RectangleF Bounds)> found)
    {
        // Words are split at separators and sorted by X, so words, labels and codes share indices
        // and index order is left-to-right.
        List<NamedRegion> words = [.. lines[lineIndex].GetRegions().SelectMany(SplitWord).OrderBy(word => word.GetBounds().X)];
        List<string> labels = words.Select(word => NormalizeLabel(word.GetName())).ToList();
        // Codes are digit-normalized after edge noise is trimmed, so pattern checks see "12345"
        // where the OCR text had "|I2345".
        List<string> codes = words.Select(word => NormalizeDigits(TrimNoise(NormalizeText(word.GetName())))).ToList();

        for (int start = 0; start < words.Count; start++)
        {
            if (ReferencePattern.IsMatch(codes[start]) && HasNearbyMatch(labels, start, ReferenceLabels))
            {
                found.Add((FieldKind.Reference, words[start].GetBounds()));
            }

            // Tries spans of one to three words starting at start and stops at the first, shortest
            // one that qualifies, so each start adds at most one Name.
            for (int end = start; end < Math.Min(words.Count, start + 3); end++)
            {
                string joined = string.Concat(codes.Skip(start).Take(end - start + 1));
                // Because && binds tighter than ||, a span qualifies either through a nearby name
                // label plus NamePattern, or through hasCard plus CardNamePattern alone.
                if ((HasNearbyMatch(labels, start, NameLabels) || HasNearbyMatch(labels, end, NameLabels)) && NamePattern.IsMatch(joined) || (hasCard && CardNamePattern.IsMatch(joined)))
                {
                    found.Add((FieldKind.Name, UnionBounds(words, start, end)));
                    break;
                }
            }
        }

        for (int index = 0; index < words.Count; index++)
        {
            // An e-mail label takes precedence over a percentage label and is skipped when a
            // qualifier sits next to it; percentage labels have no qualifier check.
            FieldKind? kind = EmailLabels.Contains(labels[index]) && !HasAdjacentQualifier(labels, index)
                ? FieldKind.Email : PercentageLabels.Contains(labels[index]) ? FieldKind.Percentage : (FieldKind?)null;
            if (!kind.HasValue)
            {
                continue;
            }

            // A label with no usable neighbouring word produces nothing.
            RectangleF? valueBounds = FindValueBounds(words, labels, index);
            if (!valueBounds.HasValue)
            {
                continue;
            }

            found.Add((kind.Value, valueBounds.Value));
        }

        int labelIndex = labels.FindIndex(label => TotalLabels.Contains(label));
        if (labelIndex >= 0)
        {
            // The Total value is taken as the whole line except its label, widened by
            // ExpandAcrossGroups to pick up value parts split into other groups at the same
            // height.
            List<int> others = Enumerable.Range(0, words.Count).Where(index => index != labelIndex).ToList();
            if (others.Count > 0)
            {
                found.Add((FieldKind.Total, ExpandAcrossGroups(lines, lineIndex, others.Select(index => words[index].GetBounds()).Aggregate(RectangleF.Union))));
                return;
            }

            // When the label stands alone, the next line is accepted if its top is less than 2.5
            // label heights below the label: with height 10 and bottom 100, a top at 120 qualifies
            // (gap 20 < 25) but one at 130 does not. If it fails, nothing is added and the amount
            // check below is not tried.
            if (lineIndex + 1 < lines.Count)
            {
                RectangleF labelBounds = words[labelIndex].GetBounds();
                RectangleF nextLine = lines[lineIndex + 1].GetRegions().Select(region => region.GetBounds()).Aggregate(RectangleF.Union);
                if (nextLine.Top - labelBounds.Bottom < labelBounds.Height * 2.5f)
                {
                    found.Add((FieldKind.Total, nextLine));
                    return;
                }
            }
        }
        else if (labels.Any(label => AmountLabels.Contains(label))
            && words.Any(word => word.GetName().Any(char.IsDigit)))
        {
            found.Add((FieldKind.Total, ExpandAcrossGroups(lines, lineIndex, words.Select(word => word.GetBounds()).Aggregate(RectangleF.Union))));
        }
    }

    /// <summary>
    /// Scans from position - 3 to position + 3, clipped to the list, excluding position itself. For
    /// position 1 in ten labels the range starts at 0 with count min(10, 5) - 0 = 5, covering
    /// indices 0 to 4 and skipping 1.
    /// </summary>
    private static bool HasNearbyMatch(List<string> texts, int position, string[] candidates)
    {
        return Enumerable.Range(Math.Max(0, position - 3), Math.Min(texts.Count, position + 4) - Math.Max(0, position - 3)).Any(index => index != position && candidates.Contains(texts[index]));
    }

    /// <summary>
    /// A label containing a character in the Arabic block U+0600 to U+06FF is read right to left.
    /// Since words are sorted by X, its preceding word is then at index + 1 and its following word
    /// at index - 1.
    /// </summary>
    private static bool HasAdjacentQualifier(List<string> texts, int index)
    {
        bool rightToLeft = texts[index].Any(c => c >= '\u0600' && c <= '\u06FF');
        int before = rightToLeft ? index + 1 : index - 1, after = rightToLeft ? index - 1 : index + 1;
        return (before >= 0 && before < texts.Count && PrecedingQualifiers.Contains(texts[before])) || (after >= 0 && after < texts.Count && FollowingQualifiers.Contains(texts[after]));
    }

    /// <summary>
    /// Walks away from the label in reading direction over at most six words, extending the result
    /// while each word is close to the previous one. Returns null when even the first neighbour is
    /// rejected or the label is at the edge of the line.
    /// </summary>
    private static RectangleF? FindValueBounds(List<NamedRegion> words, List<string> labels, int labelIndex)
    {
        bool rightToLeft = words[labelIndex].GetName().Any(c => c >= '\u0600' && c <= '\u06FF');
        int step = rightToLeft ? -1 : 1, taken = 0;
        RectangleF? result = null;
        RectangleF previous = words[labelIndex].GetBounds();
        for (int index = labelIndex + step; index >= 0 && index < words.Count && taken < 6; index += step, taken++)
        {
            RectangleF current = words[index].GetBounds();
            // A gap wider than 1.6 times the taller of the two words ends the value: with heights
            // of 10, a 15-unit gap continues and a 17-unit gap stops. Stop words and other e-mail
            // or percentage labels also end it.
            if ((rightToLeft ? previous.Left - current.Right : current.Left - previous.Right) > Math.Max(previous.Height, current.Height) * 1.6f || StopWords.Contains(labels[index]) || EmailLabels.Contains(labels[index]) || PercentageLabels.Contains(labels[index]))
            {
                break;
            }

            result = result is null ? current : RectangleF.Union(result.Value, current);
            previous = current;
        }

        return result;
    }

    /// <summary>
    /// Grows bounds by every other line that shares more than half the smaller height vertically
    /// and lies horizontally closer than four bounds heights. The box grows as lines merge, so
    /// later lines are compared with the larger box and an earlier line is not reconsidered.
    /// </summary>
    private static RectangleF ExpandAcrossGroups(List<RegionGroup> lines, int lineIndex, RectangleF bounds)
    {
        for (int index = 0; index < lines.Count; index++)
        {
            if (index == lineIndex)
            {
                continue;
            }

            RectangleF other = lines[index].GetRegions().Select(region => region.GetBounds()).Aggregate(RectangleF.Union);
            float overlap = Math.Min(bounds.Bottom, other.Bottom) - Math.Max(bounds.Top, other.Top),
                gap = Math.Max(other.Left - bounds.Right, bounds.Left - other.Right);
            // For bounds spanning Y 100 to 110 and another line at 104 to 114, overlap is 6, which
            // exceeds half of 10, so the line merges if the gap is under 40.
            if (overlap > Math.Min(bounds.Height, other.Height) * 0.5f
                && gap < bounds.Height * 4)
            {
                bounds = RectangleF.Union(bounds, other);
            }
        }

        return bounds;
    }

    /// <summary>
    /// Runs pattern detectors over one group's words in a fixed order: e-mail, numbers, prefixed
    /// phones, phones inside words, IBANs, then addresses and tokens.
    /// </summary>
    private static void ScanWords(IReadOnlyList<NamedRegion> regions, List<(FieldKind Kind, RectangleF Bounds)> found)
    {
        List<NamedRegion> words = [.. regions.SelectMany(SplitWord).OrderBy(word => word.GetBounds().X)];
        List<string> texts = words.Select(word => NormalizeText(word.GetName())).ToList();
        // Kept alongside texts because the number detectors need digit-normalized text while
        // e-mail and IBAN detection use the plain text.
        List<string> digitTexts = texts.Select(NormalizeDigits).ToList();

        for (int index = 0; index < texts.Count; index++)
        {
            if (!texts[index].Contains('@'))
            {
                continue;
            }

            // Widens to the maximal run of words that touch their neighbours, since OCR can split
            // one address into several words around the '@'.
            int first = index, last = index;
            while (first > 0 && AreAdjacent(words[first - 1], words[first]))
            {
                first--;
            }

            while (last < texts.Count - 1 && AreAdjacent(words[last], words[last + 1]))
            {
                last++;
            }

            // Starts are tried from the leftmost and ends from the rightmost, so the widest span
            // whose start is leftmost wins; each span contains the '@' word and each '@' word adds
            // at most one Label.
            for (int start = first; start <= index; start++)
            {
                bool matched = false;
                for (int end = last; end >= index; end--)
                {
                    string joined = string.Concat(texts.Skip(start).Take(end - start + 1));
                    if (EmailAddressPattern.IsMatch(joined))
                    {
                        found.Add((FieldKind.Label, UnionBounds(words, start, end)));
                        matched = true;
                        break;
                    }
                }

                if (matched)
                {
                    break;
                }
            }
        }

        // Numbers are scanned twice, once without and once with edge-noise trimming; hits found by
        // both scans come out as equal rectangles that MergeOverlapping joins.
        List<string> trimmedTexts = texts.Select(text => NormalizeDigits(TrimNoise(text))).ToList();
        foreach (List<string> candidates in new[] { digitTexts, trimmedTexts })
        {
            for (int start = 0; start < candidates.Count; start++)
            {
                if (!NumberPartPattern.IsMatch(candidates[start]))
                {
                    continue;
                }

                // Every run length from one to five matching words is classified, not only the
                // longest, so overlapping hits of different lengths can all be added.
                for (int end = start; end < Math.Min(candidates.Count, start + 5) && NumberPartPattern.IsMatch(candidates[end]); end++)
                {
                    string joined = string.Concat(candidates.Skip(start).Take(end - start + 1));
                    // Only the digits are classified; the prefix flag records whether the joined
                    // text starts with the table string, which ClassifyNumber uses to accept 9- to
                    // 15-digit phones.
                    FieldKind? kind = ClassifyNumber(new string(joined.Where(char.IsDigit).ToArray()), joined.StartsWith(LazyStringTable.GetString307()));
                    // Runs that fail digit classification can still count as card numbers by their
                    // grouping pattern alone, with no Luhn check.
                    if (!kind.HasValue && IsCardGrouping(candidates, start, end))
                    {
                        kind = FieldKind.CardNumber;
                    }

                    if (kind.HasValue)
                    {
                        found.Add((kind.Value, UnionBounds(words, start, end)));
                    }
                }
            }
        }

        for (int index = 1; index < texts.Count; index++)
        {
            // Pairs a phone-like word with a preceding word of at most two characters, all from a
            // fixed character set, when the gap between them is at most 1.5 times the phone word's
            // height.
            if (Regex.IsMatch(texts[index], LazyStringTable.GetString625()) && texts[index - 1].Length <= 2
                && texts[index - 1].All(c => LazyStringTable.GetString2350().Contains(c))
                && words[index].GetBounds().X - words[index - 1].GetBounds().Right <= words[index].GetBounds().Height * 1.5f)
            {
                found.Add((FieldKind.Phone, UnionBounds(words, index - 1, index)));
            }
        }

        for (int index = 0; index < texts.Count; index++)
        {
            string text = texts[index].Replace('Ø', '0');
            foreach (Match match in PhonePattern.Matches(text))
            {
                // Estimates each character's width from the word box and widens the match by half
                // a character on each side. Width 100 over 10 characters gives 10; a match at
                // index 2 of length 5 starts at X + 15 with width 60.
                float charWidth = words[index].GetBounds().Width / Math.Max(1, text.Length);
                found.Add((FieldKind.Phone, new RectangleF(words[index].GetBounds().X + charWidth * (match.Index - 0.5f),
                    words[index].GetBounds().Y, charWidth * (match.Length + 1), words[index].GetBounds().Height)));
            }
        }

        for (int start = 0; start < texts.Count; start++)
        {
            if (!IbanPartPattern.IsMatch(texts[start].ToUpperInvariant()))
            {
                continue;
            }

            // Stops at the first, shortest run up to nine words that validates, so each start adds
            // at most one Code.
            for (int end = start; end < Math.Min(texts.Count, start + 9) && IbanPartPattern.IsMatch(texts[end].ToUpperInvariant()); end++)
            {
                string joined = string.Concat(texts.Skip(start).Take(end - start + 1)).ToUpperInvariant();
                // FixIbanPrefix retries with common OCR letter and digit confusions repaired in
                // the first four characters.
                if (IsIban(joined) || IsIban(FixIbanPrefix(joined)))
                {
                    found.Add((FieldKind.Code, UnionBounds(words, start, end)));
                    break;
                }
            }
        }

        for (int index = 0; index < texts.Count; index++)
        {
            string text = texts[index];
            if (AddressPattern.IsMatch(text)
                && !text.Split('.', ':').Take(4).All(part => part.Length == 1)
                && (index <= 0 || !AddressExclusions.Contains(texts[index - 1].Trim(':').ToLowerInvariant())))
            {
                found.Add((FieldKind.Address, words[index].GetBounds()));
                // A word taken as an address is not also checked as a token.
                continue;
            }

            if (IsSecretToken(text))
            {
                found.Add((FieldKind.Url, words[index].GetBounds()));
            }
        }
    }

    /// <summary>
    /// Accepts a word of 20 or more characters if it matches StrongTokenPattern, or matches
    /// TokenPattern and either starts with a known prefix or passes the mixed-character test below.
    /// </summary>
    private static bool IsSecretToken(string text)
    {
        if (text.Length >= 20 && StrongTokenPattern.IsMatch(text))
        {
            return true;
        }

        if (text.Length < 20 || !TokenPattern.IsMatch(text))
        {
            return false;
        }

        if (TokenPrefixes.Any(prefix => text.StartsWith(prefix, StringComparison.Ordinal)))
        {
            return true;
        }

        // Needs 28 or more characters with digits, upper- and lower-case letters, and digits
        // making up at least a tenth of the length: a 30-character word needs 3 digits.
        return text.Length >= 28
            && text.Any(char.IsDigit)
            && text.Any(char.IsUpper)
            && text.Any(char.IsLower)
            && text.Count(char.IsDigit) * 10 >= text.Length;
    }

    /// <summary>
    /// Strips characters OCR tends to read at word edges, but keeps the stripped form only if it
    /// has at least three characters and at least 60 percent digits. "|1234|" becomes "1234";
    /// "Illinois" trims to "inois", which has no digits, so the original is returned.
    /// </summary>
    private static string TrimNoise(string text)
    {
        string trimmed = text.Trim('I', 'l', '|', '!', '[', ']', '/', '\\');

        if (trimmed.Length < 3 || trimmed.Count(char.IsDigit) * 10 < trimmed.Length * 6)
        {
            return text;
        }

        return trimmed;
    }

    /// <summary>
    /// The gap may be negative when boxes overlap; words count as adjacent while the gap is at most
    /// 0.6 times the taller height, for example up to 6 units at height 10.
    /// </summary>
    private static bool AreAdjacent(NamedRegion left, NamedRegion right)
    {
        return right.GetBounds().X - left.GetBounds().Right
            <= Math.Max(left.GetBounds().Height, right.GetBounds().Height) * 0.6f;
    }

    /// <summary>
    /// Replaces letters OCR confuses with digits, but only in text of at least three characters
    /// that is already at least 60 percent digits after Ø is mapped. "1O5" has 2 digits in 3
    /// characters (20 ≥ 18) and becomes "105"; "OK" is left alone as too short.
    /// </summary>
    private static string NormalizeDigits(string text)
    {
        string result = text.Replace('Ø', '0').Replace('ø', '0');

        int digitCount = result.Count(char.IsDigit);
        if (result.Length < 3 || digitCount * 10 < result.Length * 6)
        {
            return result;
        }

        char[] chars = result.ToCharArray();
        for (int index = 0; index < chars.Length; index++)
        {
            chars[index] = chars[index] switch
            {
                'O' or 'Q' or 'o' or 'D' => '0',
                'I' or 'l' or 'i' or '|' or '!' => '1',
                'B' => '8',
                'S' or 's' => '5',
                'Z' or 'z' => '2',
                'G' => '6',
                'q' or 'g' => '9',
                _ => chars[index]
            };
        }

        return new string(chars);
    }

    /// <summary>
    /// Accepts a first digit from the table's set, or a four-digit start between 2221 and 2720
    /// inclusive; the parse runs only after all four characters are checked to be digits.
    /// </summary>
    private static bool HasCardPrefix(string digits)
    {
        if (digits.Length == 0)
        {
            return false;
        }

        if (LazyStringTable.GetString626().Contains(digits[0]))
        {
            return true;
        }

        if (digits.Length >= 4 && digits[0] == '2' && digits.Take(4).All(char.IsDigit))
        {
            int prefix = int.Parse(digits[..4]);
            return prefix is >= 2221 and <= 2720;
        }

        return false;
    }

    /// <summary>
    /// Each part in the run must be all digits and the first must have a card prefix. The part
    /// lengths must then be exactly 4-4-4-4, 4-6-5 or 4-6-4.
    /// </summary>
    private static bool IsCardGrouping(List<string> parts, int start, int end)
    {
        List<int> lengths = [.. parts.Skip(start).Take(end - start + 1).Select(part => part.All(char.IsDigit) ? part.Length : -1)];
        if (lengths.Contains(-1) || !HasCardPrefix(parts[start]))
        {
            return false;
        }

        return lengths.SequenceEqual([4, 4, 4, 4])
            || lengths.SequenceEqual([4, 6, 5])
            || lengths.SequenceEqual([4, 6, 4]);
    }

    /// <summary>
    /// Forces the first two characters to letters and the next two to digits, so "8E12" becomes
    /// "BE12" and "DEO1" becomes "DE01"; the rest is unchanged. Text shorter than four characters
    /// is returned as is.
    /// </summary>
    private static string FixIbanPrefix(string text)
    {
        if (text.Length < 4)
        {
            return text;
        }

        return new string(new[] { DigitToLetter(text[0]), DigitToLetter(text[1]), LetterToDigit(text[2]), LetterToDigit(text[3]) }) + text[4..];
    }

    internal static char DigitToLetter(char c)
    {
        return c switch
        {
            '8' => 'B',
            '0' => 'O',
            '1' => 'I',
            '5' => 'S',
            '2' => 'Z',
            '6' => 'G',
            _ => c
        };
    }

    /// <summary>
    /// Only upper-case letters are mapped, which fits the upper-cased IBAN text it receives.
    /// </summary>
    internal static char LetterToDigit(char c)
    {
        return c switch
        {
            'D' or 'O' or 'Q' => '0',
            'I' or 'L' => '1',
            'S' => '5',
            'Z' => '2',
            'G' => '6',
            'B' => '8',
            _ => c
        };
    }

    private static char ToWesternDigit(char c)
    {
        return c switch
        {
            >= '\u0660' and <= '\u0669' => (char)((int)'0' + (c - '\u0660')),
            >= '\u06F0' and <= '\u06F9' => (char)((int)'0' + (c - '\u06F0')),
            _ => c
        };
    }

    /// <summary>
    /// The two-character prefix must be in IbanLengths and the total length must match exactly.
    /// Characters 3 and 4 must be digits, and at least half of the rest must be digits: a
    /// 22-character text needs 9 digits among its last 18.
    /// </summary>
    private static bool IsIban(string text)
    {
        if (text.Length >= 4
            && IbanLengths.TryGetValue(text[..2], out int length)
            && text.Length == length && char.IsDigit(text[2]) && char.IsDigit(text[3])
            && text.Skip(4).All(char.IsLetterOrDigit)
            && (text.Skip(4).Count(char.IsDigit) * 2) >= (text.Length - 4))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks run in order and the first match wins, so a length that fits both a phone rule and
    /// the card rule is reported as Phone. Returns null when no rule applies.
    /// </summary>
    private static FieldKind? ClassifyNumber(string digits, bool hasPrefix)
    {
        if (digits.Length == 11 && Regex.IsMatch(digits, LazyStringTable.GetString627()))
        {
            return FieldKind.Phone;
        }

        if (digits.Length == 10 && Regex.IsMatch(digits, LazyStringTable.GetString625()))
        {
            return FieldKind.Phone;
        }

        if (digits.Length == 12 && (Regex.IsMatch(digits, LazyStringTable.GetString628()) || Regex.IsMatch(digits, LazyStringTable.GetString629())))
        {
            return FieldKind.Phone;
        }

        if ((digits.Length == 12 && Regex.IsMatch(digits, LazyStringTable.GetString630()))
            || (digits.Length == 14 && Regex.IsMatch(digits, LazyStringTable.GetString631())))
        {
            return FieldKind.Phone;
        }

        if (digits.Length == 14 && IsNationalId(digits))
        {
            return FieldKind.Date;
        }

        if (digits.Length >= 13 && digits.Length <= 19 && HasCardPrefix(digits) && PassesLuhn(digits))
        {
            return FieldKind.CardNumber;
        }

        if (hasPrefix && digits.Length >= 9 && digits.Length <= 15)
        {
            return FieldKind.Phone;
        }

        // digits[2] is in range here because the length check has already required at least 11
        // digits.
        if (digits.Length is >= 11 and <= 15 && digits.StartsWith(LazyStringTable.GetString449()) && digits[2] != '0')
        {
            return FieldKind.Phone;
        }

        if (digits.Length == 10 && Regex.IsMatch(digits, LazyStringTable.GetString632()))
        {
            return FieldKind.Phone;
        }

        return null;
    }

    /// <summary>
    /// Expects 14 ASCII digits. A first digit of 2 selects the 1900s and 3 the 2000s; digits 1 and
    /// 2 give the year, 3 and 4 the month, 5 and 6 the day. "2850315…" is 15 March 1985, which must
    /// not be after today.
    /// </summary>
    private static bool IsNationalId(string digits)
    {
        if (digits[0] is not '2' and not '3')
        {
            return false;
        }

        int year = ((digits[0] == '2') ? 1900 : 2000) + int.Parse(digits.Substring(1, 2));
        int month = int.Parse(digits.Substring(3, 2)), day = int.Parse(digits.Substring(5, 2));
        // Range checks come before DaysInMonth and the DateTime constructor, both of which would
        // throw on an out-of-range month or day.
        if (month is < 1 or > 12 || day is < 1 || day > DateTime.DaysInMonth(year, month))
        {
            return false;
        }

        if (new DateTime(year, month, day) > DateTime.Today)
        {
            return false;
        }

        return NationalIdCodes.Contains(digits.Substring(7, 2));
    }

    /// <summary>
    /// Doubles every second digit from the right and subtracts 9 when the result exceeds 9 (7
    /// doubles to 14, which counts as 5). The number passes when the total is a multiple of 10.
    /// </summary>
    private static bool PassesLuhn(string digits)
    {
        int sum = 0;
        bool doubleIt = false;
        for (int index = digits.Length - 1; index >= 0; index--)
        {
            int value = digits[index] - '0';
            if (doubleIt)
            {
                value *= 2;
                if (value > 9)
                {
                    value -= 9;
                }
            }

            sum += value;
            doubleIt = !doubleIt;
        }

        return (sum % 10) == 0;
    }

    /// <summary>
    /// Converts Arabic digits, trims quotes and list punctuation from both ends, then trailing
    /// sentence punctuation. Because the Trim runs first, "«abc»." keeps its closing quote and
    /// becomes "abc»".
    /// </summary>
    private static string NormalizeText(string text)
    {
        return new string(text.Select(ToWesternDigit).ToArray()).Trim([',', ';', ':', '،', '؛', '"', '\'', '«', '»']).TrimEnd(['.', '!', '?']);
    }

    /// <summary>
    /// Words without separators are returned unchanged. Otherwise each non-empty piece gets a box
    /// estimated from its character positions, widened by half a character on each side; empty
    /// pieces between adjacent separators are skipped.
    /// </summary>
    private static IEnumerable<NamedRegion> SplitWord(NamedRegion word)
    {
        string text = word.GetName();

        if (text.IndexOfAny(Separators) < 0)
        {
            yield return word;
            yield break;
        }

        int start = 0;
        // The loop runs to index == text.Length so the last piece is emitted. For "a:bc" with
        // width 40, "a" gets left X - 5 and width 20, and "bc" gets left X + 15 and width 30.
        for (int index = 0; index <= text.Length; index++)
        {
            if (index < text.Length && Array.IndexOf(Separators, text[index]) < 0)
            {
                continue;
            }

            if (index > start)
            {
                float charWidth = word.GetBounds().Width / text.Length,
                    left = word.GetBounds().X + charWidth * start - charWidth * 0.5f;
                yield return new NamedRegion(text[start..index], new RectangleF(left, word.GetBounds().Y,
                    charWidth * ((index - start) + 1), word.GetBounds().Height));
            }

            start = index + 1;
        }
    }

    /// <summary>
    /// end is inclusive; with start == end the word's own box is returned.
    /// </summary>
    private static RectangleF UnionBounds(IReadOnlyList<NamedRegion> words, int start, int end)
    {
        RectangleF bounds = words[start].GetBounds();

        for (int index = start + 1; index <= end; index++)
        {
            bounds = RectangleF.Union(bounds, words[index].GetBounds());
        }

        return bounds;
    }

    /// <summary>
    /// Fields are taken largest area first, and each is unioned into the first kept rectangle it
    /// intersects, which keeps the larger field's kind. A grown rectangle is not re-checked against
    /// other kept rectangles, so two results can still overlap.
    /// </summary>
    private static List<(FieldKind Kind, RectangleF Bounds)> MergeOverlapping(List<(FieldKind Kind, RectangleF Bounds)> found)
    {
        List<(FieldKind Kind, RectangleF Bounds)> merged = [];

        foreach ((FieldKind Kind, RectangleF Bounds) field in found.OrderByDescending(item => item.Bounds.Width
            * item.Bounds.Height))
        {
            int existing = merged.FindIndex(item => item.Bounds.IntersectsWith(field.Bounds));
            if (existing >= 0)
            {
                merged[existing] = (merged[existing].Kind, RectangleF.Union(merged[existing].Bounds,
                    field.Bounds));
            }
            else
            {
                merged.Add(field);
            }
        }

        return merged;
    }
}
