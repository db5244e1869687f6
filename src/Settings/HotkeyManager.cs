using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Resources;

namespace App.Settings;

/// <summary>
/// Registers the global hotkeys on a message window and calls the pressed handlers with the
/// action whose hotkey fired. A binding is the names of its modifiers and its key, as the Keys
/// enumeration spells them, joined by '+' ("Control+Shift+A"). The two values the settings page
/// ties to the keyboard hook (the bare PrintScreen marker and its companion) switch the hook's
/// capture keys on instead of being registered here.
/// </summary>
internal sealed class HotkeyManager : NativeWindow, IDisposable
{
    private const int WmHotkey = 0x0312;
    private const int ModAlt = 0x0001;
    private const int ModControl = 0x0002;
    private const int ModShift = 0x0004;
    private const int ModNoRepeat = 0x4000;
    // The id used to probe a combination; bindings use the ids from 1 up.
    private const int ProbeId = 0xBFFF;

    [DllImport("user32.dll", SetLastError = true)]
    private static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);

    [DllImport("user32.dll")]
    private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

    private readonly KeyHookWindow keyHook;
    private readonly Dictionary<string, Keys> bindings = new();
    private readonly List<int> registeredIds = new();
    private readonly List<string> failedKeys = new();
    private Action<string>? pressed;
    private bool suspended;

    public HotkeyManager(KeyHookWindow keyHook)
    {
        this.keyHook = keyHook;
        CreateHandle(new CreateParams { Caption = string.Empty });
    }

    public void AddHotkeyPressedHandler(Action<string> handler) => pressed += handler;

    /// <summary>
    /// Replaces every registration with the given action → binding map. An empty binding leaves
    /// its action unbound; a binding that does not parse or cannot be registered is a failed key.
    /// All bindings empty is the tray's suspension, which the hook's chords follow.
    /// </summary>
    public void ApplyBindings(Dictionary<string, string> hotkeys)
    {
        UnregisterAll();
        bindings.Clear();
        failedKeys.Clear();
        bool hookBound = false;
        foreach (var pair in hotkeys)
        {
            if (string.IsNullOrEmpty(pair.Value))
                continue;
            if (pair.Value == LazyStringTable.GetString295() || pair.Value == LazyStringTable.GetString297())
            {
                hookBound = true;
                continue;
            }
            Keys keys = Parse(pair.Value);
            int id = bindings.Count + 1;
            if (keys != Keys.None)
                bindings[pair.Key] = keys;
            if (keys != Keys.None && Register(id, keys))
                registeredIds.Add(id);
            else
                failedKeys.Add(pair.Key);
        }
        suspended = hotkeys.Count > 0 && hotkeys.Values.All(string.IsNullOrEmpty);
        keyHook.SetHotkeysEnabled(hookBound);
        keyHook.SetCtrlChordEnabled(!suspended);
        keyHook.SetAltChordEnabled(!suspended);
    }

    public List<string> GetFailedKeys() => new List<string>(failedKeys);

    /// <summary>
    /// Whether the combination can be registered now (no other program holds it).
    /// </summary>
    public bool TryRegisterKey(string key)
    {
        Keys keys = Parse(key);
        if (keys == Keys.None || !Register(ProbeId, keys))
            return false;
        UnregisterHotKey(Handle, ProbeId);
        return true;
    }

    /// <summary>
    /// The same key under the first other set of modifiers, fewest first, that no used binding
    /// holds and that can be registered; null when there is none.
    /// </summary>
    public string? FindAvailableAlias(string key, IEnumerable<string> usedKeys)
    {
        Keys keys = Parse(key);
        if (keys == Keys.None)
            return null;
        var used = new HashSet<Keys>(usedKeys.Select(Parse));
        Keys[] sets = { Keys.Control, Keys.Alt, Keys.Shift, Keys.Control | Keys.Alt, Keys.Control | Keys.Shift, Keys.Alt | Keys.Shift, Keys.Control | Keys.Alt | Keys.Shift };
        foreach (Keys modifiers in sets)
        {
            Keys alias = modifiers | (keys & Keys.KeyCode);
            if (alias != keys && !used.Contains(alias) && TryRegisterKey(FormatKey(alias)!))
                return FormatKey(alias);
        }
        return null;
    }

    /// <summary>
    /// The binding for a pressed key combination, or null for a lone modifier or a key without
    /// Control, Alt or Shift.
    /// </summary>
    public static string? FormatKey(Keys keyData)
    {
        Keys key = keyData & Keys.KeyCode;
        if (key is Keys.None or Keys.ShiftKey or Keys.ControlKey or Keys.Menu or Keys.LWin or Keys.RWin)
            return null;
        var parts = new List<string>();
        if ((keyData & Keys.Control) != 0) parts.Add(nameof(Keys.Control));
        if ((keyData & Keys.Alt) != 0) parts.Add(nameof(Keys.Alt));
        if ((keyData & Keys.Shift) != 0) parts.Add(nameof(Keys.Shift));
        if (parts.Count == 0)
            return null;
        parts.Add(key.ToString());
        return string.Join("+", parts);
    }

    /// <summary>
    /// A binding as the user reads it; one that does not parse is shown as it is.
    /// </summary>
    public static string ToDisplayString(string key)
    {
        Keys keys = Parse(key);
        return keys == Keys.None ? key : FormatKey(keys)!.Replace("+", " + ");
    }

    /// <summary>
    /// True while the bindings are suspended, that is held by the settings window.
    /// </summary>
    public bool IsExternallyManaged() => suspended;

    public void Dispose()
    {
        UnregisterAll();
        DestroyHandle();
    }

    /// <summary>
    /// WM_HOTKEY carries the modifiers in the low word of lParam and the key in the high word.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
        if (m.Msg != WmHotkey)
        {
            base.WndProc(ref m);
            return;
        }
        long lParam = m.LParam.ToInt64();
        Keys keys = (Keys)((lParam >> 16) & 0xFFFF)
            | ((lParam & ModControl) != 0 ? Keys.Control : Keys.None)
            | ((lParam & ModAlt) != 0 ? Keys.Alt : Keys.None)
            | ((lParam & ModShift) != 0 ? Keys.Shift : Keys.None);
        foreach (var binding in bindings)
        {
            if (binding.Value == keys)
            {
                pressed?.Invoke(binding.Key);
                return;
            }
        }
    }

    /// <summary>
    /// The combination a binding names, or None when it does not parse: modifiers first, one key
    /// last, each a name of the Keys enumeration, and a combination FormatKey accepts.
    /// </summary>
    private static Keys Parse(string binding)
    {
        Keys keys = Keys.None;
        string[] parts = (binding ?? string.Empty).Split('+');
        for (int i = 0; i < parts.Length; i++)
        {
            string part = parts[i].Trim();
            if (part.Length == 0 || !char.IsLetter(part[0]) || !Enum.TryParse(part, true, out Keys value) || !Enum.IsDefined(typeof(Keys), value))
                return Keys.None;
            if ((value is Keys.Control or Keys.Alt or Keys.Shift) != (i < parts.Length - 1))
                return Keys.None;
            keys |= value;
        }
        return FormatKey(keys) == null ? Keys.None : keys;
    }

    private bool Register(int id, Keys keys)
    {
        int modifiers = ((keys & Keys.Control) != 0 ? ModControl : 0) | ((keys & Keys.Alt) != 0 ? ModAlt : 0) | ((keys & Keys.Shift) != 0 ? ModShift : 0);
        return RegisterHotKey(Handle, id, modifiers | ModNoRepeat, (int)(keys & Keys.KeyCode));
    }

    private void UnregisterAll()
    {
        foreach (int id in registeredIds)
            UnregisterHotKey(Handle, id);
        registeredIds.Clear();
    }
}
