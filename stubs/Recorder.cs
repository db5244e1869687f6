// Stand-in for the recording engine (screen capture, audio devices, encoding) that the settings
// configure. No recording session starts in this build; this file holds the engine's settings that
// AppSettings.Load checks and ApplyToGlobals hands over.
namespace App.Settings
{
	internal sealed class Recorder
	{
		// The cursor styles the settings accept, in the order the style tiles (App.Access.IconButton) name them.
		public static readonly string[] CursorNames = { Resources.LazyStringTable.GetString67(), Resources.LazyStringTable.GetString68(), Resources.LazyStringTable.GetString32(), Resources.LazyStringTable.GetString36(), Resources.LazyStringTable.GetString33(), Resources.LazyStringTable.GetString37(), Resources.LazyStringTable.GetString38(), Resources.LazyStringTable.GetString34(), Resources.LazyStringTable.GetString39(), Resources.LazyStringTable.GetString35(), Resources.LazyStringTable.GetString40() };

		public static string DefaultRenderDevice;

		public static string DefaultCaptureDevice;

		public static float SystemAudioGain;

		public static float MicGain;

		public static int VolumePercent;

		public static int MicBoostLevel;

		public static string CustomCursorPath;
	}
}
