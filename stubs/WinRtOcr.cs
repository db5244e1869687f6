// Stand-in for the WinRT OCR API that OcrService calls and that no package serves for net48
// (Windows.Media.Ocr, Windows.Graphics.Imaging, Windows.Storage.Streams, Windows.Globalization):
// only the members the code uses. Recognition runs Debian's tesseract (packages tesseract-ocr,
// tesseract-ocr-eng, tesseract-ocr-ara): the bitmap is written to a temp PNG,
// `tesseract IMG - -l LANG tsv` reads it, and the TSV's word rows become lines (one per
// block/paragraph/line) of words with their boxes.
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Text;
using Windows.Globalization;
using Windows.Graphics.Imaging;
using Windows.Storage.Streams;

namespace Windows.Globalization
{
	internal sealed class Language
	{
		public Language(string languageTag) => LanguageTag = languageTag;

		public string LanguageTag { get; }
	}
}

namespace Windows.Storage.Streams
{
	// A seekable stream in memory; its output stream at a position is the same stream moved there.
	internal sealed class InMemoryRandomAccessStream
	{
		internal readonly MemoryStream Data = new();

		public Stream GetOutputStreamAt(ulong position)
		{
			Data.Position = (long)position;
			return Data;
		}

		public void Seek(ulong position) => Data.Position = (long)position;
	}

	internal sealed class DataWriter : IDisposable
	{
		private readonly MemoryStream buffer = new();

		private Stream stream;

		public DataWriter(Stream outputStream) => stream = outputStream;

		public void WriteBytes(byte[] value) => buffer.Write(value, 0, value.Length);

		// Moves the buffered bytes into the stream and returns how many they were.
		public Task<uint> StoreAsync()
		{
			uint count = (uint)buffer.Length;
			buffer.WriteTo(stream);
			buffer.SetLength(0);
			return Task.FromResult(count);
		}

		public Task<bool> FlushAsync()
		{
			stream.Flush();
			return Task.FromResult(true);
		}

		// A detached stream stays open when the writer is disposed.
		public Stream DetachStream()
		{
			Stream detached = stream;
			stream = null;
			return detached;
		}

		public void Dispose() => stream?.Dispose();
	}
}

namespace Windows.Graphics.Imaging
{
	internal enum BitmapPixelFormat
	{
		Bgra8,
	}

	internal enum BitmapAlphaMode
	{
		Premultiplied,
	}

	internal sealed class SoftwareBitmap : IDisposable
	{
		internal SoftwareBitmap(Bitmap pixels) => Pixels = pixels;

		internal Bitmap Pixels { get; }

		public void Dispose() => Pixels.Dispose();
	}

	internal sealed class BitmapDecoder
	{
		private readonly Stream stream;

		private BitmapDecoder(Stream stream) => this.stream = stream;

		public static Task<BitmapDecoder> CreateAsync(InMemoryRandomAccessStream stream) => Task.FromResult(new BitmapDecoder(stream.Data));

		// Bgra8 with premultiplied alpha, the only format the code asks for, is GDI+'s Format32bppPArgb.
		public Task<SoftwareBitmap> GetSoftwareBitmapAsync(BitmapPixelFormat format, BitmapAlphaMode alphaMode)
		{
			using Bitmap decoded = new(stream);
			return Task.FromResult(new SoftwareBitmap(decoded.Clone(new Rectangle(Point.Empty, decoded.Size), PixelFormat.Format32bppPArgb)));
		}
	}
}

namespace Windows.Media.Ocr
{
	internal sealed class OcrWord
	{
		internal OcrWord(string text, Rectangle boundingRect)
		{
			Text = text;
			BoundingRect = boundingRect;
		}

		public string Text { get; }

		public Rectangle BoundingRect { get; }
	}

	internal sealed class OcrLine
	{
		internal OcrLine(IReadOnlyList<OcrWord> words) => Words = words;

		public IReadOnlyList<OcrWord> Words { get; }

		public string Text => string.Join(" ", Words.Select(w => w.Text));
	}

	internal sealed class OcrResult
	{
		internal OcrResult(IReadOnlyList<OcrLine> lines) => Lines = lines;

		public IReadOnlyList<OcrLine> Lines { get; }
	}

	internal sealed class OcrEngine
	{
		private readonly string code;

		private OcrEngine(string code, Language language)
		{
			this.code = code;
			RecognizerLanguage = language;
		}

		// Tesseract refuses an image with a side over 32767 pixels.
		public static uint MaxImageDimension => (uint)short.MaxValue;

		public static IReadOnlyList<Language> AvailableRecognizerLanguages => Installed().Select(l => l.Language).ToList();

		public Language RecognizerLanguage { get; }

		// A tag matches an installed language by its primary subtag ("en-US" → "en"); none gives null.
		public static OcrEngine TryCreateFromLanguage(Language language)
		{
			string primary = language.LanguageTag.Split('-')[0];
			(string Code, Language Language) match = Installed().FirstOrDefault(l => string.Equals(l.Language.LanguageTag, primary, StringComparison.OrdinalIgnoreCase));
			return match.Code == null ? null : new OcrEngine(match.Code, match.Language);
		}

		// The user profile's language is the UI culture's (from LANG); the C/POSIX locale, read as the
		// invariant culture, is English, the language of its messages.
		public static OcrEngine TryCreateFromUserProfileLanguages()
		{
			string name = CultureInfo.CurrentUICulture.Name;
			return TryCreateFromLanguage(new Language(name.Length == 0 ? "en" : name));
		}

		public async Task<OcrResult> RecognizeAsync(SoftwareBitmap bitmap)
		{
			string image = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
			try
			{
				bitmap.Pixels.Save(image, ImageFormat.Png);
				string tsv = await Task.Run(() => Tesseract($"\"{image}\" - -l {code} tsv"));
				List<OcrLine> lines = new();
				List<OcrWord> words = null;
				string lineKey = null;
				// Columns: level page block par line word left top width height conf text; words are level 5.
				foreach (string row in tsv.Split('\n').Skip(1))
				{
					string[] cells = row.TrimEnd('\r').Split('\t');
					if (cells.Length < 12 || cells[0] != "5" || string.IsNullOrWhiteSpace(cells[11]))
					{
						continue;
					}
					string key = string.Join(" ", cells, 1, 4);
					if (key != lineKey)
					{
						lineKey = key;
						lines.Add(new OcrLine(words = new List<OcrWord>()));
					}
					words.Add(new OcrWord(cells[11], new Rectangle(int.Parse(cells[6]), int.Parse(cells[7]), int.Parse(cells[8]), int.Parse(cells[9]))));
				}
				return new OcrResult(lines);
			}
			finally
			{
				File.Delete(image);
			}
		}

		// Tesseract's languages but its orientation data (osd), each tagged with its two-letter code
		// where one exists (eng → "en", ara → "ar").
		private static IEnumerable<(string Code, Language Language)> Installed()
		{
			CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.NeutralCultures);
			// The first line names the data folder; each further line is one language.
			return Tesseract("--list-langs").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).Select(l => l.Trim()).Where(c => c != "osd")
				.Select(c => (c, new Language(cultures.FirstOrDefault(k => k.ThreeLetterISOLanguageName == c)?.Name ?? c))).ToList();
		}

		// Runs tesseract and returns its standard output; a failed run throws with its error output.
		private static string Tesseract(string arguments)
		{
			ProcessStartInfo info = new("tesseract", arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, StandardOutputEncoding = Encoding.UTF8 };
			using Process process = Process.Start(info);
			Task<string> error = process.StandardError.ReadToEndAsync();
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			if (process.ExitCode != 0)
			{
				throw new InvalidOperationException(error.Result);
			}
			return output;
		}
	}
}
