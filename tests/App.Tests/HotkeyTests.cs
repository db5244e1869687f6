/*
 * Checks how HotkeyManager turns key combinations into binding strings and those strings into
 * display text. It also checks how ApplyBindings records bindings that fail to register, and how a
 * WM_HOTKEY message reaches the added handler. The second test uses a manager built on a
 * KeyHookWindow and calls its private WndProc by reflection.
 */
using System.Reflection;
using System.Windows.Forms;
using App.Settings;
using Resources;
using Xunit;

namespace App.Tests;

public class HotkeyTests
{
	[Fact]
	public void KeyCombinationsFormatAsBindingsAndBareKeysAreRefused()
	{
		// Modifiers come first, Control before Shift, whatever the flag order. A modifier key on
		// its own, or a key with no modifier, gives null.
		Assert.Equal("Control+Shift+A", HotkeyManager.FormatKey(Keys.A | Keys.Shift | Keys.Control));
		Assert.Equal("Alt+PrintScreen", HotkeyManager.FormatKey(Keys.PrintScreen | Keys.Alt));
		Assert.Null(HotkeyManager.FormatKey(Keys.ControlKey | Keys.Control));
		Assert.Null(HotkeyManager.FormatKey(Keys.PrintScreen));
		// Display text capitalises each part and spaces out the plus signs, while a string that is
		// not a binding, such as "973", comes back unchanged.
		Assert.Equal("Control + Shift + A", HotkeyManager.ToDisplayString("control+shift+a"));
		Assert.Equal("973", HotkeyManager.ToDisplayString("973"));
	}

	[Fact]
	public void BindingsThatCannotRegisterFailAndAHotkeyMessageReachesTheHandler()
	{
		var manager = new HotkeyManager(new KeyHookWindow());
		string pressed = null;
		manager.AddHotkeyPressedHandler(action => pressed = action);
		manager.ApplyBindings(new Dictionary<string, string> { ["area"] = "Control+Shift+A", ["bad"] = "Control+973", ["hook"] = LazyStringTable.GetString295(), ["none"] = "" });
		// This host registers no hotkey, so the well-formed binding fails too, and no alias is free.
		Assert.Equal(new[] { "area", "bad" }, manager.GetFailedKeys());
		Assert.Null(manager.FindAvailableAlias("Control+Shift+A", new[] { "Control+Shift+A" }));
		// 0x0312 is WM_HOTKEY. wParam 1 is the id the manager maps back to "area", and lParam
		// holds the key in its high word and MOD_CONTROL|MOD_SHIFT (0x2|0x4) in its low word.
		var message = Message.Create(manager.Handle, 0x0312, (IntPtr)1, (IntPtr)(((int)Keys.A << 16) | 0x0002 | 0x0004));
		typeof(HotkeyManager).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(manager, new object[] { message });
		Assert.Equal("area", pressed);
		// Emptying both failed bindings clears the failure list.
		manager.ApplyBindings(new Dictionary<string, string> { ["area"] = "", ["bad"] = "" });
		Assert.Empty(manager.GetFailedKeys());
		Assert.True(manager.IsExternallyManaged());
	}
}
