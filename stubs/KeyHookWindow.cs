// Stand-in for the program's global keyboard hook (a low-level keyboard hook on its own message
// thread on Windows): it raises the capture keys' down and up events and the recording overlay's
// chords. This host has no global keyboard hook: the stand-in keeps the settings it is given,
// counts the attempts to (re)start its thread, reports that no hook runs, and never fires.
namespace App.Settings;

internal sealed class KeyHookWindow : IDisposable
{
	private EventHandler hotkeyDown;
	private EventHandler hotkeyUp;
	private int retryCount;
	private int mode;
	private bool enabled;
	private bool hotkeysEnabled = true;
	private bool ctrlChordEnabled = true;
	private bool altChordEnabled = true;
	private bool altSwapActive;
	private bool chordArmed;

	public void AddHotkeyDown(EventHandler handler) => hotkeyDown += handler;

	public void AddHotkeyUp(EventHandler handler) => hotkeyUp += handler;

	public bool IsHookActive() => false;

	/// <summary>The hook backend in use: none (empty) here.</summary>
	public string GetStatusText() => string.Empty;

	public int RetryCount() => retryCount;

	/// <summary>Each attempt counts as a retry; none succeeds here.</summary>
	public bool TryRestartMessageThread()
	{
		retryCount++;
		return false;
	}

	public bool RefreshLeftRegistration()
	{
		retryCount++;
		return false;
	}

	public void SetMode(int value) => mode = value;

	public void SetEnabled(bool value) => enabled = value;

	public void SetHotkeysEnabled(bool value) => hotkeysEnabled = value;

	public void SetCtrlChordEnabled(bool value) => ctrlChordEnabled = value;

	public void SetAltChordEnabled(bool value) => altChordEnabled = value;

	public void SetAltSwapActive(bool value) => altSwapActive = value;

	public void SetChordArmed(bool value) => chordArmed = value;

	public void Dispose()
	{
		enabled = false;
		hotkeyDown = null;
		hotkeyUp = null;
	}
}
