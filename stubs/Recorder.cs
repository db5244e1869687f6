// Stand-in for the recording engine (screen capture, audio devices, encoding, the cursor drawn into
// the video) that the settings configure. No recording session starts in this build: nothing
// creates a Recorder, and ScreenRecorder.BeginSession has no caller. This file holds the engine's
// settings that AppSettings.Load checks and ApplyToGlobals hands over, the windows left out of the
// video, the audio device list (no devices here) and the cursor preview (plain shapes); a session's
// members follow its state (pause, stop, wait), and Start refuses: no engine runs here.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace App.Settings
{
	internal sealed class Recorder
	{
		public enum CursorShape
		{
			Arrow,
			Hand,
		}

		// The cursor styles the settings accept, in the order the style tiles (App.Access.IconButton) name them.
		public static readonly string[] CursorNames = { Resources.LazyStringTable.GetString67(), Resources.LazyStringTable.GetString68(), Resources.LazyStringTable.GetString32(), Resources.LazyStringTable.GetString36(), Resources.LazyStringTable.GetString33(), Resources.LazyStringTable.GetString37(), Resources.LazyStringTable.GetString38(), Resources.LazyStringTable.GetString34(), Resources.LazyStringTable.GetString39(), Resources.LazyStringTable.GetString35(), Resources.LazyStringTable.GetString40() };

		public static string DefaultRenderDevice;

		public static string DefaultCaptureDevice;

		public static float SystemAudioGain;

		public static float MicGain;

		public static int VolumePercent;

		public static int MicBoostLevel;

		public static string CustomCursorPath;

		public static bool MuteMicrophone;

		public static bool UseHardwareMp3;

		private static readonly HashSet<IntPtr> excludedWindows = new();

		/// <summary>The playback (speakers) or recording devices as id and name; none here.</summary>
		public static IEnumerable<string[]> ListAudioDevices(bool speakers)
		{
			yield break;
		}

		/// <summary>The video bit rate for a frame size and rate: 0.1 bit per pixel per frame.</summary>
		public static double ComputeBufferSize(int width, int height, int frameRate) => width * (double)height * frameRate * 0.1;

		/// <summary>Windows (such as the overlay's brush cursor) left out of the recorded video.</summary>
		public static void UpdateExcludedWindow(IntPtr handle, bool excluded)
		{
			lock (excludedWindows)
			{
				if (excluded)
				{
					excludedWindows.Add(handle);
				}
				else
				{
					excludedWindows.Remove(handle);
				}
			}
		}

		/// <summary>
		/// Draws a cursor preview, size pixels tall with its top left at (x, y): a white arrow or a
		/// white pointing hand with a black outline. The engine's artwork for each style is not here,
		/// so every style draws these plain shapes.
		/// </summary>
		public static void DrawCursor(Graphics graphics, string style, CursorShape shape, float x, float y, float size)
		{
			using var path = new GraphicsPath(FillMode.Winding);
			if (shape == CursorShape.Arrow)
			{
				float[] outline = [0f, 0f, 0f, .8f, .2f, .63f, .33f, .92f, .45f, .87f, .32f, .59f, .57f, .59f];
				var points = new PointF[outline.Length / 2];
				for (int index = 0; index < points.Length; index++)
				{
					points[index] = new PointF(x + outline[2 * index] * size, y + outline[2 * index + 1] * size);
				}
				path.AddPolygon(points);
			}
			else
			{
				// A pointing hand: the index finger raised, three bent fingers, the thumb and the palm.
				float[] parts = [.26f, 0f, .17f, .62f, .43f, .32f, .15f, .3f, .58f, .36f, .15f, .28f, .73f, .42f, .13f, .24f, .04f, .5f, .26f, .17f, .18f, .45f, .68f, .53f];
				for (int index = 0; index < parts.Length; index += 4)
				{
					var part = new RectangleF(x + parts[index] * size, y + parts[index + 1] * size, parts[index + 2] * size, parts[index + 3] * size);
					using var rounded = GraphicsHelpers.CreateRoundedRectPath(part, Math.Min(part.Width, part.Height) / 2f);
					path.AddPath(rounded, false);
				}
			}
			var previousMode = graphics.SmoothingMode;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// The outline is drawn twice as wide and then filled over, so only its outer half shows
			// and the hand's parts read as one shape.
			using (var pen = new Pen(Color.Black, Math.Max(2f, size / 8f)) { LineJoin = LineJoin.Round })
			{
				graphics.DrawPath(pen, path);
			}
			graphics.FillPath(Brushes.White, path);
			graphics.SmoothingMode = previousMode;
		}

		private readonly ManualResetEventSlim finished = new(false);

		public bool IsPaused { get; private set; }

		public bool Finished => finished.IsSet;

		public string LastError { get; }

		/// <summary>The error that ended the session, if any.</summary>
		public string SpeakerName { get; }

		public string ProgressStage { get; }

		public string StatusMessage { get; }

		public string OperationName { get; }

		public string Detail { get; }

		public long FrameCount { get; }

		public float SystemAudioLevel { get; }

		public float MicAudioLevel { get; }

		/// <summary>No capture or encoder runs on this host.</summary>
		public void Start() => throw new PlatformNotSupportedException();

		public void Pause() => IsPaused = true;

		public void Resume() => IsPaused = false;

		public void Stop() => finished.Set();

		public bool WaitFor(int milliseconds) => finished.Wait(milliseconds);

		/// <summary>Releases the desktop duplication the frames came from; none is held here.</summary>
		public void DesktopDuplicator()
		{
		}

		/// <summary>
		/// Repairs a recording left unfinished. IsDone() tells whether it is done, SourcePath() the
		/// file, OutputPath() the repaired file and Error() the error. No repair runs here, so there is nothing pending.
		/// </summary>
		internal sealed class FileRepairJob
		{
			private readonly string path;
			private readonly string repaired;
			private readonly string error;

			public bool IsDone() => true;

			public string SourcePath() => path;

			public string OutputPath() => repaired;

			public string Error() => error;
		}
	}
}
