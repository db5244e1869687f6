/*
 * Drives the settings window and the dialogs through a tray made by Ui.NewTray. Buttons are
 * pressed by invoking protected On* handlers, and private fields are read by reflection. Each test
 * deletes the settings file first, so it starts from defaults. WhenModal answers modal windows
 * from a timer that runs inside the action's modal loop, and Pump lets queued messages run between
 * steps. The constructor and Dispose restore the Run entry, delete registry keys the test run
 * created, and dispose every form and the tray.
 */
using System.Reflection;
using System.Windows.Forms;
using App.Flyout;
using App.Settings;
using Microsoft.Win32;
using Resources;
using Xunit;
using static App.Tests.Ui;

namespace App.Tests;

// The settings window, the welcome dialog and the About entries, reached from the tray as
// Program.Main creates it after the gate.
public sealed class SettingsJobTests : IDisposable
{
	private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
	// The tray writes or removes the Run entry as it starts (Mono keeps the registry in the home
	// folder): what was there is put back, keys it created are removed.
	private readonly object runEntry = Registry.GetValue(Registry.CurrentUser.Name + "\\" + StartupRegistry.RunKey, StartupRegistry.EntryName, null);
	/// <summary>
	/// Ends as the highest ancestor of RunKey that did not exist before the test, so deleting it
	/// removes every key created under it.
	/// </summary>
	private readonly string createdKey;
	private TrayApplicationContext tray;

	public SettingsJobTests()
	{
		// Strips one trailing segment at a time while the path is missing. For A\B\C with only A
		// present, createdKey becomes A\B\C, then A\B, and the loop stops when A opens. If RunKey
		// already exists, createdKey stays null.
		for (string path = StartupRegistry.RunKey; path.Length > 0 && Registry.CurrentUser.OpenSubKey(path) == null; path = path.Substring(0, Math.Max(0, path.LastIndexOf('\\'))))
			createdKey = path;
	}

	// A silent start shows nothing; a first start shows the welcome.
	private void StartTray(bool firstStart, Action<AppSettings> edit = null)
	{
		// Deleting the file first makes Load return defaults, so any edit starts from them.
		File.Delete(StoragePaths.GetSettingsFilePath());
		AppSettings settings = AppSettings.Load();
		edit?.Invoke(settings);
		tray = NewTray(settings, !firstStart);
	}

	public void Dispose()
	{
		// With no earlier entry, SetStartup(false, false) runs. Otherwise the earlier value is
		// written back under the same name.
		if (runEntry == null)
			StartupRegistry.SetStartup(false, false);
		else
			Registry.SetValue(Registry.CurrentUser.Name + "\\" + StartupRegistry.RunKey, StartupRegistry.EntryName, runEntry);
		if (createdKey != null)
			Registry.CurrentUser.DeleteSubKeyTree(createdKey);
		LocalizationHelper.SetRightToLeft(false);
		// OpenForms is copied to an array first, because disposing a form removes it from the
		// collection being walked.
		foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			form.Dispose();
		tray.Dispose();
	}

	private static object Field(object target, string name) => target.GetType().GetField(name, Any).GetValue(target);

	private static void Raise(Control control, string handler, EventArgs args) => typeof(Control).GetMethod(handler, Any).Invoke(control, [args]);

	// Runs the action; the first modal window it opens is handed to answer, which must close it.
	private static void WhenModal(Action<Form> answer, Action action)
	{
		using var timer = new System.Windows.Forms.Timer { Interval = 50 };
		// The tick only fires while a message loop runs, which the modal dialog inside action
		// provides. The timer stops at the first modal form, so answer runs once.
		timer.Tick += (_, _) =>
		{
			Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
			if (modal == null) return;
			timer.Stop();
			answer(modal);
		};
		timer.Start();
		action();
	}

	private static string AnswerMessageBox(DialogResult result, Action action)
	{
		string text = null;
		// msgbox_text is read by name from the message box form, and setting DialogResult ends its
		// modal loop so that action returns. A null result means no modal form was answered.
		WhenModal(box => { text = (string)Field(box, "msgbox_text"); box.DialogResult = result; }, action);
		return text;
	}

	private SettingsForm OpenSettings(string page)
	{
		// Pumping for 300 ms lets the form finish showing before the private field is read.
		tray.ShowSettings(page);
		Pump(300);
		return (SettingsForm)Field(tray, "settingsForm");
	}

	private static Panel Page(SettingsForm form) => (Panel)Field(form, "_currentPage");

	private static RoundedButton ActionButton(SettingsForm form, string text) =>
		SettingsForm.DescendantControls(Page(form)).OfType<RoundedButton>().Single(button => button.Text == text);

	[Fact]
	public void EveryPageBuildsAndASaveIsKeptAfterAReloadAndAppliedLive()
	{
		StartTray(false);
		SettingsForm form = OpenSettings(null);
		// Secondary categories are skipped, and every other page must build more than three
		// controls.
		foreach (var (key, _, _) in SettingsForm.Categories.Where(category => !AppDefaults.SecondaryKeys.Contains(category.Key)))
		{
			form.SetSelectedCategory(key);
			Assert.Equal(key, Field(form, "_currentPageKey"));
			Assert.True(Page(form).Controls.Count > 3, key);
		}
		// A toggle on one page, the sixth spinner on another set to 999, and a language change are
		// saved together. The spinner's 999 comes back as 400, and the chosen language turns
		// right-to-left on.
		form.SetSelectedCategory(LazyStringTable.GetString981());
		SettingsForm.DescendantControls(Page(form)).OfType<ToggleSwitch>().First().SetChecked(true);
		form.SetSelectedCategory(LazyStringTable.GetString287());
		SettingsForm.DescendantControls(Page(form)).OfType<NumericSpinner>().ElementAt(5).ValueBox().Text = "999";
		form.GetType().GetMethod("SetLanguage", Any).Invoke(form, [LazyStringTable.GetString331()]);
		Raise((Control)Field(form, "_saveButton"), "OnClick", EventArgs.Empty);

		Assert.True(form.IsDisposed);
		AppSettings loaded = AppSettings.Load();
		Assert.True(loaded.GetScreenshotToClipboard());
		Assert.Equal(400, loaded.GetTextSize());
		Assert.Equal(LazyStringTable.GetString331(), loaded.GetLanguage());
		Assert.True(LocalizationHelper.IsRightToLeft());
		// A new settings form takes on right-to-left layout right after the save.
		Assert.Equal(RightToLeft.Yes, OpenSettings(null).RightToLeft);
	}

	[Fact]
	public void AFocusedHotkeyBoxPausesTheHotkeysAConflictIsRefusedOnSaveAndARowResetRestoresTheDefault()
	{
		StartTray(false);
		SettingsForm form = OpenSettings(LazyStringTable.GetString992());
		var boxes = (Dictionary<string, TextBox>)Field(form, "_hotkeyBoxes");
		// Focusing a box pauses the hotkeys, so IsExternallyManaged is true, and the key press
		// records Control+Shift+K and resumes them. Both boxes end up with the same keys, which is
		// the conflict the save meets next.
		foreach (string key in new[] { LazyStringTable.GetString319(), LazyStringTable.GetString320() })
		{
			boxes[key].Focus();
			Pump(50);
			Assert.True(tray.GetHotkeys().IsExternallyManaged());
			Raise(boxes[key], "OnKeyDown", new KeyEventArgs(Keys.K | Keys.Control | Keys.Shift));
			Pump(50);
			Assert.Equal("Control+Shift+K", boxes[key].Text);
			Assert.False(tray.GetHotkeys().IsExternallyManaged());
		}
		// The save is refused with a message that names the shared keys in display form. The form
		// stays open and the saved binding keeps its default.
		string refusal = AnswerMessageBox(DialogResult.OK, () => Raise((Control)Field(form, "_saveButton"), "OnClick", EventArgs.Empty));
		Assert.Equal(LazyStringTable.GetString1272() + "Control + Shift + K", refusal);
		Assert.False(form.IsDisposed);
		Assert.Equal(AppSettings.DefaultHotkeys[LazyStringTable.GetString319()], AppSettings.Load().GetHotkeys()[LazyStringTable.GetString319()]);

		// Each row's reset button follows its box.
		Raise(Page(form).Controls[Page(form).Controls.IndexOf(boxes[LazyStringTable.GetString320()]) + 1], "OnClick", EventArgs.Empty);
		Assert.Equal(AppSettings.DefaultHotkeys[LazyStringTable.GetString320()], boxes[LazyStringTable.GetString320()].Text);
		// Restoring every default copies in keys for the recording actions too; saving leaves them unbound.
		Raise(ActionButton(form, LazyStringTable.GetString1241()), "OnClick", EventArgs.Empty);
		Raise((Control)Field(form, "_saveButton"), "OnClick", EventArgs.Empty);
		Assert.True(form.IsDisposed);
		Assert.Equal("", tray.GetSettings().GetHotkeys()[LazyStringTable.GetString290()]);
		Assert.DoesNotContain(LazyStringTable.GetString290(), tray.GetHotkeys().GetFailedKeys());
	}

	[Fact]
	public void ResetAsksFirstThenRestoresTheDefaultsAndReopensTheGeneralPage()
	{
		// Text size 60 is saved before the tray starts, which gives the reset something to change.
		StartTray(false, settings => { settings.SetTextSize(60); settings.Save(); });
		SettingsForm form = OpenSettings(LazyStringTable.GetString979());
		RoundedButton reset = ActionButton(form, LazyStringTable.GetString1050());
		// Answering No leaves the form open and the saved size at 60. Yes closes the form, writes
		// the default 24, and leaves the tray's settings form on the general page.
		Assert.Equal(LazyStringTable.GetString1274(), AnswerMessageBox(DialogResult.No, () => Raise(reset, "OnClick", EventArgs.Empty)));
		Assert.False(form.IsDisposed);
		Assert.Equal(60, AppSettings.Load().GetTextSize());

		AnswerMessageBox(DialogResult.Yes, () => Raise(reset, "OnClick", EventArgs.Empty));
		Assert.True(form.IsDisposed);
		Assert.Equal(24, AppSettings.Load().GetTextSize());
		Assert.Equal(LazyStringTable.GetString979(), Field(Field(tray, "settingsForm"), "_currentPageKey"));
	}

	[Fact]
	public void TheWelcomeListsTheBoundHotkeysAndClosesToTheHotkeysPage()
	{
		// One default binding is cleared and another is bound, so the welcome's second column must
		// list exactly these four actions, in this order, as GetHotkeyText shows them.
		StartTray(true, settings =>
		{
			settings.GetHotkeys()[LazyStringTable.GetString320()] = "";
			settings.GetHotkeys()[LazyStringTable.GetString290()] = "Control+Shift+R";
		});
		// The welcome opens on its own after a first start, 500 ms of pumping lets it appear, and
		// showing it marks WelcomeShown in the saved file.
		Pump(500);
		InfoDialog welcome = Application.OpenForms.OfType<InfoDialog>().Single();
		var table = welcome.Controls.OfType<TableLayoutPanel>().Single();
		Assert.Equal(new[] { LazyStringTable.GetString294(), LazyStringTable.GetString319(), LazyStringTable.GetString296(), LazyStringTable.GetString298() }.Select(tray.GetHotkeyText),
			table.Controls.Cast<Control>().Where(cell => table.GetColumn(cell) == 1).Select(cell => cell.Text));
		Assert.True(AppSettings.Load().GetWelcomeShown());

		// The first button only closes the dialog. A second dialog made directly is closed by its
		// last button, which, after pumping, leaves the settings form on the hotkeys page.
		SettingsForm.DescendantControls(welcome).OfType<Button>().First().PerformClick();
		Assert.True(welcome.IsDisposed);
		welcome = new InfoDialog(tray);
		welcome.Show();
		SettingsForm.DescendantControls(welcome).OfType<Button>().Last().PerformClick();
		Pump(300);
		Assert.True(welcome.IsDisposed);
		Assert.Equal(LazyStringTable.GetString992(), Field(Field(tray, "settingsForm"), "_currentPageKey"));
	}

	[Fact]
	public void TheLogoMenuOpensTheAboutDialogAndTheLicencesNoticeAndTheAboutPageTheActivationThatRefusesAMadeUpKey()
	{
		StartTray(false);
		SettingsForm form = OpenSettings(LazyStringTable.GetString141());
		ContextMenuStrip menu = MenuFactory.ShowMenu(tray, form);
		// Clicking the about item opens no message box, so AnswerMessageBox returns null, and the
		// AboutForm is shown.
		Assert.Null(AnswerMessageBox(DialogResult.OK, () => menu.Items.OfType<ToolStripMenuItem>().Single(item => item.Text == LazyStringTable.GetString141()).PerformClick()));
		Assert.True(Application.OpenForms.OfType<AboutForm>().Single().Visible);
		menu.Items.OfType<ToolStripMenuItem>().Single(item => item.Text == LazyStringTable.GetString152()).PerformClick();
		LicenseForm licences = Application.OpenForms.OfType<LicenseForm>().Single();
		Assert.Equal(LazyStringTable.GetString174(), SettingsForm.DescendantControls(licences).OfType<RichTextBox>().Single().Text);

		string status = null;
		// Inside the modal activation dialog, the status label is polled every 50 ms, up to 100
		// times, while it still equals GetString2439. The final text is then kept and the dialog
		// closed.
		WhenModal(activation =>
		{
			((TextBox)Field(activation, "keyBox")).Text = "ABCD-1234-MADE-UP";
			((Button)Field(activation, "activateButton")).PerformClick();
			var label = (Label)Field(activation, "statusLabel");
			for (int wait = 0; wait < 100 && label.Text == LazyStringTable.GetString2439(); wait++)
				Pump(50);
			status = label.Text;
			activation.Close();
		}, () => Raise(ActionButton(form, LazyStringTable.GetString1011()), "OnClick", EventArgs.Empty));
		// A made-up key gets the refusal text and leaves the app unlicensed.
		Assert.Equal(LazyStringTable.GetString1534(), status);
		Assert.False(LicenseManager.IsLicensed());
	}
}
