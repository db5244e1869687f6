using System.Collections.Concurrent;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using App.Settings;
using Resources;
using Shadows;
using Xunit;

namespace App.Tests;

// The editor's jobs as the user reaches them: keys go through the form's ProcessCmdKey and drags
// through the canvas's mouse handlers.
public class EditorJobTests
{
	private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

	private static string Image(int width, int height, string text = "")
	{
		string path = Path.Combine(Path.GetTempPath(), "capture-" + Guid.NewGuid().ToString("N") + ".png");
		using var image = new Bitmap(width, height);
		using (Graphics g = Graphics.FromImage(image))
		{
			g.Clear(Color.White);
			using var font = new Font("DejaVu Sans", 16);
			g.DrawString(text, font, Brushes.Black, 10, 10);
		}
		image.Save(path);
		return path;
	}

	// The tray made as Main makes it behind the gate, with the file at path as the capture saved
	// last, which key 322 opens in the editor. The job is called directly: the hotkey's error path
	// is a message box, which would wait here for a click.
	private sealed class Opened : IDisposable
	{
		public readonly TrayApplicationContext Tray = Ui.NewTray(AppSettings.Load());
		public readonly EditorForm Editor;
		public readonly CanvasControl Canvas;

		public Opened(string path)
		{
			typeof(ScreenCapture).GetMethod("SetSavedPath", Private).Invoke(Tray.Capture, [path]);
			Tray.OpenLastCapture();
			Editor = (EditorForm)typeof(TrayApplicationContext).GetProperty("Editor", Private).GetValue(Tray);
			Canvas = (CanvasControl)typeof(EditorForm).GetField("editor", Private).GetValue(Editor);
		}

		public PageCache Page => (PageCache)typeof(EditorForm).GetField("document", Private).GetValue(Editor);

		public bool Key(Keys keys)
		{
			Message message = Message.Create(Editor.Handle, 0x100, (IntPtr)(int)(keys & Keys.KeyCode), IntPtr.Zero);
			return (bool)typeof(EditorForm).GetMethod("ProcessCmdKey", Private).Invoke(Editor, [message, keys]);
		}

		// A drag between two page points, at whatever zoom fits the page into the canvas.
		public void Drag(PointF from, PointF to) => EditorTests.Drag(Canvas, ToClient(from), ToClient(to));

		// A page point in the canvas's own coordinates.
		public Point ToClient(PointF page) => Point.Round((PointF)typeof(CanvasControl).GetMethod("ToClient", Private, null, [typeof(PointF)], null).Invoke(Canvas, [page]));

		public void Dispose() => Tray.Dispose();
	}

	[Fact]
	public void TheLastCaptureKeyOpensTheSavedFileAndAMissingFileAnEmptyEditor()
	{
		using (var missing = new Opened(Path.Combine(Path.GetTempPath(), "missing.png")))
		{
			Assert.True(missing.Editor.Visible);
			Assert.False(missing.Editor.HasDocument());
		}
		string path = Image(300, 120);
		using var opened = new Opened(path);
		Assert.True(opened.Editor.Visible);
		Assert.Equal(path, opened.Page.GetSourcePath());
		Assert.Equal(new Size(300, 120), opened.Page.GetSource().Size);
		// The button row holds the tool, pointer and preview buttons, which ArrangeRow shows or
		// moves to the expand button's menu.
		Control row = ((Control)typeof(EditorForm).GetField("expandButton", Private).GetValue(opened.Editor)).Parent;
		Assert.All(["historyButton", "pointerButton", "lastButton"], name => Assert.Same(row, ((Control)typeof(EditorForm).GetField(name, Private).GetValue(opened.Editor)).Parent));
		// The expand button's menu lists the buttons that the row hides.
		typeof(EditorForm).GetMethod("ShowOverflowMenu", Private).Invoke(opened.Editor, null);
		var menu = (ToolStripDropDown)typeof(Application).GetField("keyboard_capture", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		Assert.Equal(((HashSet<Control>)typeof(EditorForm).GetField("hiddenControls", Private).GetValue(opened.Editor)).Count, menu.Items.Count);
		menu.Close();
	}

	[Fact]
	public void ALetterKeyPicksTheToolThatADragOnTheCanvasDraws()
	{
		using var opened = new Opened(Image(400, 200));
		Assert.True(opened.Key(Keys.R));
		opened.Drag(new PointF(170, 80), new PointF(230, 120));
		Assert.True(opened.Key(Keys.O));
		opened.Drag(new PointF(20, 20), new PointF(80, 60));
		Assert.Equal([typeof(RectangleShape), typeof(EllipseShape)], opened.Page.GetItems().Select(item => item.GetType()));
		using Bitmap page = opened.Page.Render();
		Assert.True(EditorTests.Changed(page, new Rectangle(165, 75, 10, 10)));
		Assert.False(EditorTests.Changed(page, new Rectangle(280, 140, 100, 50)));
	}

	[Fact]
	public void UndoAndRedoKeysStepThroughTheDrawnShapes()
	{
		using var opened = new Opened(Image(400, 200));
		opened.Key(Keys.R);
		opened.Drag(new PointF(170, 80), new PointF(230, 120));
		opened.Drag(new PointF(20, 20), new PointF(80, 60));
		Assert.True(opened.Key(Keys.Control | Keys.Z));
		Assert.Single(opened.Page.GetItems());
		opened.Key(Keys.Control | Keys.Z);
		Assert.Empty(opened.Page.GetItems());
		// The list card's count follows the page.
		Assert.Equal("0", ((List<(Rectangle, string, string)>)typeof(EditorForm).GetField("cardItems", Private).GetValue(opened.Editor)).Last().Item3);
		opened.Key(Keys.Control | Keys.Y);
		opened.Key(Keys.Control | Keys.Shift | Keys.Z);
		Assert.Equal(2, opened.Page.GetItems().Count);
	}

	[Fact]
	public void ZoomKeysStepInAndOutAndCtrl0FitsThePageAgain()
	{
		using var opened = new Opened(Image(40, 20));
		Assert.Equal(100, opened.Canvas.ZoomPercent());
		opened.Key(Keys.Control | Keys.Oemplus);
		opened.Key(Keys.Control | Keys.Add);
		Assert.Equal(200, opened.Canvas.ZoomPercent());
		opened.Key(Keys.Control | Keys.OemMinus);
		Assert.Equal(150, opened.Canvas.ZoomPercent());
		opened.Key(Keys.Control | Keys.D0);
		Assert.Equal(100, opened.Canvas.ZoomPercent());
	}

	[Fact]
	public void CtrlSSavesThePageOverItsFileAndClosingTheEditorSavesTheNextChange()
	{
		string path = Image(400, 200);
		using var opened = new Opened(path);
		opened.Key(Keys.R);
		opened.Drag(new PointF(170, 80), new PointF(230, 120));
		Assert.True(opened.Key(Keys.Control | Keys.S));
		ScreenCapture.WaitForTasks();
		using (var saved = new Bitmap(path)) Assert.True(EditorTests.Changed(saved, new Rectangle(165, 75, 10, 10)));
		opened.Key(Keys.H);
		opened.Drag(new PointF(50, 150), new PointF(100, 180));
		opened.Editor.Close();
		Assert.False(opened.Editor.Visible);
		Assert.False(opened.Editor.HasUnsavedChanges());
		ScreenCapture.WaitForTasks();
		using (var saved = new Bitmap(path)) Assert.True(EditorTests.Changed(saved, new Rectangle(70, 160, 10, 10)));
		// Text still being typed goes into the file before a new capture replaces the page.
		opened.Tray.OpenLastCapture();
		opened.Canvas.SetTool(LazyStringTable.GetString8());
		opened.Drag(new PointF(300, 20), new PointF(300, 20));
		opened.Canvas.Controls.OfType<TextBox>().Single().Text = "Ab";
		opened.Editor.LoadCapture(new Bitmap(40, 20), "next");
		ScreenCapture.WaitForTasks();
		using (var saved = new Bitmap(path)) Assert.True(EditorTests.Changed(saved, new Rectangle(300, 20, 30, 30)));
	}

	// Right click on the shape, its menu's colour item, a swatch of the popup; then a key pressed in
	// the message loop. Each open menu or popup is Mono's keyboard target while it is up.
	[Fact]
	public void AColourPickedFromAShapesPopupIsAppliedAndTheNextKeyStillReachesTheEditor()
	{
		using var opened = new Opened(Image(400, 200));
		opened.Key(Keys.R);
		opened.Drag(new PointF(100, 50), new PointF(300, 150));
		string rectangle = opened.Canvas.Tool();
		Point edge = opened.ToClient(new PointF(100, 100));
		typeof(CanvasControl).GetMethod("OnMouseUp", Private).Invoke(opened.Canvas, [new MouseEventArgs(MouseButtons.Right, 1, edge.X, edge.Y, 0)]);
		ToolStrip Target() => (ToolStrip)typeof(Application).GetField("keyboard_capture", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		Target().Items[2].PerformClick();
		ColorSwatch swatch = ((ToolStripControlHost)Target().Items[0]).Control.Controls.OfType<ColorSwatch>().Last();
		typeof(Control).GetMethod("OnClick", Private).Invoke(swatch, [EventArgs.Empty]);
		// The key as Mono's X11 backend posts what it reads: WM_KEYDOWN to the editor.
		MethodInfo post = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethods(BindingFlags.NonPublic | BindingFlags.Static).Single(method => method.Name == "PostMessage" && method.GetParameters().Length == 4);
		var user = new System.Windows.Forms.Timer { Interval = 200 };
		int ticks = 0;
		user.Tick += delegate
		{
			if (++ticks == 1) post.Invoke(null, [opened.Editor.Handle, Enum.ToObject(post.GetParameters()[1].ParameterType, 0x100), (IntPtr)(int)Keys.O, IntPtr.Zero]);
			if (ticks == 5) Application.ExitThread();
		};
		user.Start();
		Application.Run();
		user.Dispose();
		Assert.Equal(swatch.SwatchColor().ToArgb(), ((Shape)opened.Page.GetItems()[0]).StrokeColor.ToArgb());
		Assert.NotEqual(rectangle, opened.Canvas.Tool());
	}

	// Continuations posted while OCR runs are queued here and run by the test, not by a message loop.
	private sealed class Posts : SynchronizationContext
	{
		public readonly BlockingCollection<(SendOrPostCallback, object)> Queue = [];

		public override void Post(SendOrPostCallback callback, object state) => Queue.Add((callback, state));
	}

	[Fact]
	public void TextReadFromAMarkedAreaGoesToTheClipboardAndTheTextDialog()
	{
		using var opened = new Opened(Image(360, 50, "Invoice total 56.78"));
		opened.Key(Keys.M);
		opened.Drag(new PointF(0, 0), new PointF(360, 50));
		var read = (EventHandler<Rectangle>)typeof(CanvasControl).GetField("textAreaRequested", Private).GetValue(opened.Canvas);
		SynchronizationContext previous = SynchronizationContext.Current;
		var posts = new Posts();
		SynchronizationContext.SetSynchronizationContext(posts);
		read(opened.Canvas, opened.Canvas.MarkedArea());
		TextBox shown = null;
		while (shown == null && posts.Queue.TryTake(out var post, 30000))
		{
			post.Item1(post.Item2);
			shown = Application.OpenForms.Cast<Form>().SelectMany(form => form.Controls.OfType<TextBox>()).FirstOrDefault();
		}
		SynchronizationContext.SetSynchronizationContext(previous);
		Assert.Contains("Invoice", Clipboard.GetText());
		Assert.Contains("56.78", Clipboard.GetText());
		Assert.Equal(Clipboard.GetText(), shown.Text);
		shown.FindForm().Dispose();
	}
}
