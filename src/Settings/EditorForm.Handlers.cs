#nullable disable
using App.Flyout;
using Resources;
using Shadows;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

#pragma warning disable

namespace App.Settings;

internal sealed partial class EditorForm : Form
{
	private sealed class LayoutContext
	{
		public int SectionTop;

		public int CursorY;

		public EditorForm Owner;

		public int ItemSpacing;

		public int ColumnLeft;

		public int ColumnWidth;

		public int ContentLeft;

		public int ContentWidth;

		public bool RightAligned;

		public string ToolKey;
		public ClickableListBox ListControl;
		internal void StartSection(bool large = true)
		{
			this.SectionTop = this.CursorY;
			// A large section reserves 38 logical units for its header; all sizes pass through
			// LogicalToDeviceUnits so they scale with DPI.
			this.CursorY += (large ? this.Owner.LogicalToDeviceUnits(38) : this.ItemSpacing);
		}

		
		internal void AddLink(string title, string detail = null)
		{
			// The card rectangle spans from SectionTop to the current cursor, so StartSection must
			// run before the rows of a card are added.
			this.CursorY += this.ItemSpacing - this.Owner.LogicalToDeviceUnits(4);
			this.Owner.cardItems.Add(new ValueTuple<Rectangle, string, string>(new Rectangle(this.ColumnLeft, this.SectionTop, this.ColumnWidth, this.CursorY - this.SectionTop), title, detail));
			this.CursorY += this.Owner.LogicalToDeviceUnits(10);
		}

		
		internal Label AddLabel(string text, float size = 9f, FontStyle style = FontStyle.Regular, Color? color = null, int height = 22)
		{
			Label label = new Label
			{
				Text = text,
				Font = FontScaling.CreateTrackedFont(size * ThemeManager.SoftScale(), style),
				ForeColor = (color ?? ThemeManager.MutedTextColor),
				AutoSize = false,
				BackColor = Color.Transparent,
				Bounds = new Rectangle(this.ContentLeft, this.CursorY, this.ContentWidth, this.Owner.LogicalToDeviceUnits(height)),
				RightToLeft = this.Owner.RightToLeft,
				TextAlign = (this.RightAligned ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft)
			};
			this.Owner.propertyPanel.Controls.Add(label);
			this.CursorY += this.Owner.LogicalToDeviceUnits(height);
			return label;
		}

		
		internal void PickScreenColor(object sender, EventArgs e)
		{
			Color? picked = ScreenColorPicker.PickScreenColor();
			if (picked != null)
			{
				Color value = picked.GetValueOrDefault();
				// Re-checked after the picker returns, because the form can change state while the
				// screen colour is being picked.
				if (!this.Owner.IsDisposed && !this.Owner.isRebuildingPropertyPanel)
				{
					this.Owner.ApplyColor(value);
				}
			}
		}

		
		internal void ApplyColor(Color color)
		{
			if (!this.Owner.isRebuildingPropertyPanel)
			{
				this.Owner.ApplyColor(color);
			}
		}

		
		internal void ApplyPageToolSize(int value)
		{
			this.Owner.ApplyToolSize(this.ToolKey, value);
		}

		
		internal void GoToStart()
		{
			this.Owner.SetShadowBlur(0);
		}

		
		internal void GoToNext()
		{
			this.Owner.SetShadowBlur(1);
		}

		
		internal void GoToEnd()
		{
			this.Owner.SetShadowBlur(2);
		}

		
		internal void SetStraightArrows()
		{
			this.Owner.ApplyArrowOptions(new bool?(false), null);
		}

		
		internal void SetCurvedArrows()
		{
			this.Owner.ApplyArrowOptions(new bool?(true), null);
		}

		
		internal void EnableTextOutline()
		{
			this.Owner.SetTextOutlined(true);
		}

		
		internal void DisableTextOutline()
		{
			this.Owner.SetTextOutlined(false);
		}

		
		internal void CopyArea()
		{
			this.Owner.CopyImage(false);
		}

		
		internal void CropToArea()
		{
			this.Owner.CopyImage(true);
		}

		
		internal void ApplyRange(int first, int second)
		{
			this.Owner.ToggleItemFlagLater(this.ListControl, first, second);
		}

		
		internal int HitTestItem(Point point)
		{
			return this.Owner.HitTestItemArea(this.ListControl, point);
		}

		
		internal void HandleListSelection(object sender, EventArgs e)
		{
			if (this.Owner.isSyncingSelection || this.Owner.dragState.IsDragging || this.ListControl.SelectedIndex < 0)
			{
				return;
			}
			if (this.Owner.document == null)
			{
				return;
			}
			// The list shows items in reverse document order, so row 0 is the last item; with 5
			// items, row 0 maps to item 4 and row 4 to item 0.
			int itemIndex = this.Owner.document.GetItems().Count - 1 - this.ListControl.SelectedIndex;
			if (itemIndex < 0 || itemIndex >= this.Owner.document.GetItems().Count)
			{
				return;
			}
			Shape item = (Shape)this.Owner.document.GetItems()[itemIndex];
			// Hidden and pinned items cannot be selected; the list is rebuilt so its highlight
			// goes back to the editor's real selection.
			if (this.Owner.document.IsHidden(item) || this.Owner.document.IsPinned(item))
			{
				this.Owner.statusLabel.Text = (this.Owner.document.IsHidden(item) ? LocalizationHelper.SelectByDirection(LazyStringTable.xh(), LazyStringTable.xI()) : LocalizationHelper.SelectByDirection(LazyStringTable.xg(), LazyStringTable.xH()));
				this.Owner.RefreshList();
				return;
			}
			// isSyncingSelection is raised around the editor call so the selection change it triggers is
			// ignored by the guard at the top of this handler instead of re-entering it.
			this.Owner.isSyncingSelection = true;
			this.Owner.editor.SelectShape(item);
			this.Owner.isSyncingSelection = false;
			if (this.ListControl.ignoreNextUp)
			{
				this.Owner.dragState.refreshOnDrop = true;
				this.ListControl.Invalidate();
				return;
			}
			this.Owner.RefreshPropertyPanel();
		}

		
		internal void MoveNextItem(object sender, EventArgs e)
		{
			this.Owner.MoveSelection(1);
		}

		
		internal void MovePreviousItem(object sender, EventArgs e)
		{
			this.Owner.MoveSelection(-1);
		}

		
		internal void DeleteSelectedShape(object sender, EventArgs e)
		{
			this.Owner.editor.DeleteSelected();
		}

		
		internal void ClearShapes(object sender, EventArgs e)
		{
			this.Owner.editor.ClearShapes();
			this.Owner.statusLabel.Text = LocalizationHelper.SelectByDirection(LazyStringTable.xi(), LazyStringTable.xJ());
		}
	}

	private sealed class CustomSwatchFactory
	{
		public int SwatchSize;

		public Color SelectedColor;

		public int Columns;

		public int Spacing;

		public EditorForm.LayoutContext Context;
		internal ColorSwatch CreateSwatch(Color color, int position, bool isCustom = false)
		{
			EditorForm.SwatchClickHandler handler = new EditorForm.SwatchClickHandler();
			handler.SwatchOwner = this;
			ColorSwatch swatch = new ColorSwatch(color);
			swatch.SetUseGradient(isCustom);
			swatch.Size = new Size(this.SwatchSize, this.SwatchSize);
			// A custom swatch is never shown as selected, even when its colour matches.
			swatch.SetSelected(!isCustom && color.ToArgb() == this.SelectedColor.ToArgb());
			handler.Swatch = swatch;
			int column = position % this.Columns;
			int row = position / this.Columns;
			int step = this.SwatchSize + this.Spacing;
			// Right-aligned layouts place column 0 at the right edge and step leftwards. With
			// ContentLeft 0, width 200, size 20 and spacing 4, column 1 lands at x = 156.
			handler.Swatch.Location = new Point((this.Context.RightAligned ? (this.Context.ContentLeft + this.Context.ContentWidth - this.SwatchSize - column * step) : (this.Context.ContentLeft + column * step)), this.Context.CursorY + row * this.SwatchSize);
			handler.Swatch.Click += handler.OnSwatchClick;
			this.Context.Owner.propertyPanel.Controls.Add(handler.Swatch);
			return handler.Swatch;
		}

		
		internal void PickCustomColor(object sender, EventArgs e)
		{
			using (ColorDialog colorDialog = new ColorDialog
			{
				Color = this.SelectedColor,
				FullOpen = true,
				AnyColor = true
			})
			{
				if (colorDialog.ShowDialog(this.Context.Owner) == DialogResult.OK)
				{
					this.Context.Owner.ApplyColor(colorDialog.Color);
				}
			}
		}
	}

	private sealed class SwatchClickHandler
	{
		public ColorSwatch Swatch;

		public EditorForm.CustomSwatchFactory SwatchOwner;
		internal void OnSwatchClick(object sender, EventArgs e)
		{
			Color color = this.Swatch.SwatchColor();
			if (this.Swatch.UseGradient())
			{
				using (ColorDialog colorDialog = new ColorDialog
				{
					Color = this.SwatchOwner.SelectedColor,
					FullOpen = true,
					AnyColor = true
				})
				{
					if (colorDialog.ShowDialog(this.SwatchOwner.Context.Owner) != DialogResult.OK)
					{
						return;
					}
					color = colorDialog.Color;
				}
			}
			this.SwatchOwner.Context.Owner.ApplyColor(color);
		}
	}

	private sealed class ToggleCheckHandler
	{
		public bool IsChecked;

		public EditorForm.LayoutContext Context;
		internal void ToggleCheck()
		{
			this.Context.Owner.ApplyArrowOptions(null, new bool?(!this.IsChecked));
		}
	}

	private sealed class DeferredSelection
	{
		public EditorForm Owner;

		public bool RequireCustomItem;

		public bool Pending;

		public Action<int> Callback;
		/// <summary>
		/// Takes one checkpoint before a continuous edit starts and sets Pending, so FlushPending
		/// commits only when a checkpoint was actually taken.
		/// </summary>
		internal void CommitPendingChange()
		{
			if (this.Owner.isRebuildingPropertyPanel || this.Owner.document == null)
			{
				return;
			}
			// With RequireCustomItem only a ShadowPolyline selection qualifies; otherwise any
			// selection does.
			if (!(this.RequireCustomItem ? (this.Owner.editor.SelectedShape is ShadowPolyline) : (this.Owner.editor.SelectedShape != null)))
			{
				return;
			}
			this.Owner.document.Checkpoint();
			this.Pending = true;
		}

		
		internal void InvokeCallback(int value)
		{
			if (!this.Owner.isRebuildingPropertyPanel)
			{
				this.Callback.Invoke(value);
			}
		}

		
		internal void FlushPending()
		{
			if (this.Pending)
			{
				this.Pending = false;
				// The document may have been closed since the checkpoint, hence the null check.
				this.Owner.document?.CommitChange();
			}
			if (!this.Owner.isRebuildingPropertyPanel)
			{
				this.Owner.host.GetSettings().Save();
			}
		}
	}

	private sealed class ScrollForwarder
	{
		public SliderControl Scroller;
		internal void ScrollTo(int value)
		{
			this.Scroller.SetValue(value);
		}
	}

	private sealed class ColumnSizer
	{
		public EditorForm Owner;

		public int Remainder;

		public ValueTuple<string, bool, Action>[] Items;

		public int TotalWidth;

		public int[] Weights;
		internal int ComputeColumnWidth(int width)
		{
			// The leftover width is shared evenly by integer division: a remainder of 10 over 3
			// items adds 3 to each and drops 1 pixel.
			return width + this.Remainder / this.Items.Length;
		}

		
		internal int ComputeWeightedWidth(int weight)
		{
			// Multiplies in long so weight times total width cannot overflow int; Max(1, …) avoids
			// dividing by zero when all weights are 0. Weight 2 with total 300 and weights summing
			// to 6 gives 100.
			return (int)((long)weight * (long)this.TotalWidth / (long)Math.Max(1, Enumerable.Sum(this.Weights)));
		}
	}

	private sealed class TextWidthMeasurer
	{
		public Font Font;

		public EditorForm.ColumnSizer Layout;
		internal int MeasureItemWidth(ValueTuple<string, bool, Action> it)
		{
			return TextRenderer.MeasureText(it.Item1, this.Font, Size.Empty, TextFormatFlags.NoPadding).Width + this.Layout.Owner.LogicalToDeviceUnits(16);
		}
	}

	private sealed class ItemActionHandler
	{
		public ValueTuple<string, bool, Action> Item;

		public EditorForm.ColumnSizer Layout;
		internal void RunItemAction(object sender, EventArgs e)
		{
			this.Item.Item3.Invoke();
			this.Layout.Owner.RefreshPropertyPanel();
		}
	}

	private sealed class ColorGridBuilder
	{
		public int Columns;

		public int CellSize;

		public Shape SelectedItem;

		public int OriginX;

		public int OriginY;

		public ToolStripDropDown Dropdown;

		public EditorForm Owner;

		public Panel Host;
		internal void PopulateSwatches(IList<Color> colors)
		{
			for (int i = 0; i < colors.Count; i++)
			{
				EditorForm.ColorSwatchClickHandler handler = new EditorForm.ColorSwatchClickHandler();
				handler.Builder = this;
				handler.Color = colors[i];
				int column = i % this.Columns;
				int row = i / this.Columns;
				ColorSwatch swatch = new ColorSwatch(handler.Color)
				{
					Size = new Size(this.CellSize, this.CellSize)
				};
				// The stroke colour is compared with alpha forced to 255, so a translucent stroke
				// still marks its opaque swatch as selected.
				swatch.SetSelected(handler.Color.ToArgb() == Color.FromArgb(255, this.SelectedItem.StrokeColor).ToArgb());
				// In right-to-left layouts columns are mirrored, so column 0 sits at the right
				// edge of the grid.
				swatch.Location = new Point(LocalizationHelper.IsRightToLeft() ? (this.OriginX + (this.Columns - 1 - column) * this.CellSize) : (this.OriginX + column * this.CellSize), this.OriginY + row * this.CellSize);
				ColorSwatch cell = swatch;
				cell.Click += handler.SelectColor;
				this.Owner.tooltip.SetToolTip(cell, HexColor.ToHexString(handler.Color));
				this.Host.Controls.Add(cell);
			}
			// Advances by the number of rows, rounded up: 10 colours in 4 columns take 3 rows. An
			// empty list adds nothing. Columns must be above 0.
			this.OriginY += (colors.Count + this.Columns - 1) / this.Columns * this.CellSize;
		}

		
		internal void DisposeDropdownLater(object sender, ToolStripDropDownClosedEventArgs e)
		{
			// Mono's Close leaves the closed dropdown as the keyboard target, so the next key would
			// reach it disposed; its internal Dismiss hands the keyboard back.
#if MONO
			typeof(ToolStrip).GetMethod("Dismiss", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, [typeof(ToolStripDropDownCloseReason)], null).Invoke(this.Dropdown, [e.CloseReason]);
#endif
			// Disposal is posted so the dropdown is not disposed while its own Closed event is
			// still running.
			this.Owner.BeginInvoke(new Action(this.Dropdown.Dispose));
		}
	}

	private sealed class ColorSwatchClickHandler
	{
		public Color Color;

		public EditorForm.ColorGridBuilder Builder;
		internal void SelectColor(object sender, EventArgs e)
		{
			this.Builder.Dropdown.Close();
			// The colour is applied only if the editor still has the item this grid was built for;
			// the selection may have changed while the dropdown was open.
			if (this.Builder.Owner.editor.SelectedShape == this.Builder.SelectedItem)
			{
				this.Builder.Owner.ApplyColor(this.Color);
			}
		}
	}

	private sealed class VisibilityToggleHandler
	{
		public EditorForm Owner;

		public Shape Item;

		public int Mode;
		internal void ToggleItemState()
		{
			// The handler can outlive the item, so it does nothing once the item has left the
			// document or the form is disposed.
			if (this.Owner.IsDisposed || this.Owner.document == null || !this.Owner.document.GetItems().Contains(this.Item))
			{
				return;
			}
			if (this.Mode == 1)
			{
				bool pin = !this.Owner.document.IsPinned(this.Item);
				// A selected item is deselected before being pinned, so no pinned item stays
				// selected.
				if (pin && this.Owner.editor.SelectedShape == this.Item)
				{
					this.Owner.editor.SelectShape((Shape)null);
				}
				this.Owner.document.SetPinned(this.Item, pin);
				this.Owner.statusLabel.Text = (pin ? LocalizationHelper.SelectByDirection(LazyStringTable.xk(), LazyStringTable.xL()) : LocalizationHelper.SelectByDirection(LazyStringTable.xj(), LazyStringTable.xK()));
			}
			else
			{
				bool hide = !this.Owner.document.IsHidden(this.Item);
				// A selected item is deselected before being hidden, so no hidden item stays
				// selected.
				if (hide && this.Owner.editor.SelectedShape == this.Item)
				{
					this.Owner.editor.SelectShape((Shape)null);
				}
				this.Owner.document.SetHidden(this.Item, hide);
				this.Owner.statusLabel.Text = (hide ? LocalizationHelper.SelectByDirection(LazyStringTable.xm(), LazyStringTable.xN()) : LocalizationHelper.SelectByDirection(LazyStringTable.xl(), LazyStringTable.xM()));
			}
			this.Owner.editor.RequestRedraw();
			foreach (ListBox listBox in this.Owner.propertyPanel.Controls.OfType<ListBox>())
			{
				listBox.Invalidate();
			}
		}
	}

	private sealed class DragReorderHandler
	{
		public EditorForm Owner;

		public ListBox ListBox;
		internal void BeginDrag(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			if (this.Owner.document == null)
			{
				return;
			}
			int index = this.ListBox.IndexFromPoint(e.Location);
			this.Owner.dragState.startIndex = index;
			this.Owner.dragState.anchor = e.Location;
			this.Owner.dragState.IsDragging = false;
			int itemIndex = this.Owner.document.GetItems().Count - 1 - index;
			this.Owner.dragState.item = ((index >= 0 && itemIndex >= 0 && itemIndex < this.Owner.document.GetItems().Count) ? (Shape)this.Owner.document.GetItems()[itemIndex] : null);
		}

		
		internal void DragItem(object sender, MouseEventArgs e)
		{
			// A ClickableListBox decides from ignoreNextUp whether the press is still active;
			// other list boxes use the left button state. Fewer than two rows leaves nothing to
			// reorder.
			if (!((this.ListBox as EditorForm.ClickableListBox)?.ignoreNextUp ?? ((e.Button & MouseButtons.Left) != 0)) || this.Owner.dragState.item == null || this.ListBox.Items.Count < 2)
			{
				return;
			}
			if (!this.Owner.dragState.IsDragging)
			{
				// The drag starts only after the pointer moves vertically by the system drag
				// height, so a plain click still selects.
				if (Math.Abs(e.Y - this.Owner.dragState.anchor.Y) < SystemInformation.DragSize.Height)
				{
					return;
				}
				this.Owner.dragState.IsDragging = true;
				if (this.Owner.editor.SelectedShape != this.Owner.dragState.item)
				{
					this.Owner.isSyncingSelection = true;
					this.Owner.editor.SelectShape(this.Owner.dragState.item);
					this.Owner.isSyncingSelection = false;
					this.Owner.dragState.refreshOnDrop = true;
				}
				this.ListBox.Cursor = Cursors.SizeNS;
			}
			// Scrolls one row per mouse move while the pointer is above or below the list, so
			// off-screen rows can be reached.
			if (e.Y < 0 && this.ListBox.TopIndex > 0)
			{
				this.ListBox.TopIndex--;
			}
			else if (e.Y > this.ListBox.ClientSize.Height && this.ListBox.TopIndex < this.ListBox.Items.Count - 1)
			{
				this.ListBox.TopIndex++;
			}
			// Both coordinates are clamped into the client area so IndexFromPoint hits a row; a
			// point below the last row still returns -1 and is taken as the last row.
			int y = Math.Clamp(e.Y, 0, this.ListBox.ClientSize.Height - 1);
			int target = this.ListBox.IndexFromPoint(new Point(Math.Clamp(e.X, 0, Math.Max(0, this.ListBox.ClientSize.Width - 1)), y));
			if (target < 0)
			{
				target = this.ListBox.Items.Count - 1;
			}
			if (target != this.Owner.dragState.dropIndex)
			{
				this.Owner.dragState.dropIndex = target;
				this.ListBox.Invalidate();
			}
		}

		
		internal void EndDrag(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			bool moved = false;
			Shape item = this.Owner.dragState.item;
			int target = this.Owner.dragState.dropIndex;
			// The item and target are read before ResetDragState so the move uses the values from
			// this drag. A drop on the row where the press started is not a move.
			bool shouldMove = this.Owner.dragState.IsDragging && item != null && this.Owner.document != null && target >= 0 && target != this.Owner.dragState.startIndex;
			this.Owner.ResetDragState(this.ListBox);
			if (shouldMove)
			{
				// The target row is turned back into document order: with 4 items, dropping on row
				// 0 moves the item to index 3.
				moved = this.Owner.document.MoveItem(item, this.Owner.document.GetItems().Count - 1 - target);
				this.Owner.isSyncingSelection = true;
				this.Owner.editor.SelectShape(item);
				this.Owner.isSyncingSelection = false;
			}
			if (moved || this.Owner.dragState.refreshOnDrop)
			{
				this.Owner.dragState.refreshOnDrop = false;
				this.Owner.RefreshPropertyPanel();
			}
		}

		
		internal void CancelDragOnEscape(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape && this.Owner.dragState.IsDragging)
			{
				this.Owner.ResetDragState(this.ListBox);
				e.Handled = true;
			}
		}
	}

	private sealed class ImageSaver
	{
		public string FilePath;

		public Bitmap Image;

		public SynchronizationContext SyncContext;

		public EditorForm Owner;
		public PageCache Scheme;

		public SendOrPostCallback PostCallback;
		internal void SaveImageAsync(Task task)
		{
			// The image is written to a temporary file carrying the process id, then moved over
			// the target, so the target is only replaced once the PNG is fully written.
			string tempPath = this.FilePath + LazyStringTable.GetString207() + Environment.ProcessId.ToString() + LazyStringTable.GetString208();
			try
			{
				// The bitmap is disposed here, on the background task; the caller must not touch
				// it after handing it over.
				using (this.Image)
				{
					this.Image.Save(tempPath, ImageFormat.Png);
				}
				File.Move(tempPath, this.FilePath, true);
				Logger.LogInfo(LazyStringTable.xn());
				// Status and error reports are posted to the captured context so they run on the
				// UI thread.
				SynchronizationContext synchronizationContext = this.SyncContext;
				if (synchronizationContext != null)
				{
					synchronizationContext.Post(this.PostCallback ?? (this.PostCallback = new SendOrPostCallback(this.ApplyStatusText)), null);
				}
			}
			catch (Exception ex)
			{
				EditorForm.SaveErrorReporter reporter = new EditorForm.SaveErrorReporter();
				reporter.Saver = this;
				reporter.Error = ex;
				Logger.LogError(string.Concat(LazyStringTable.Sk(), reporter.Error.Message));
				// Removing the partial temp file is best effort; a failure there must not hide the
				// original save error.
				try
				{
					File.Delete(tempPath);
				}
				catch
				{
				}
				SynchronizationContext synchronizationContext = this.SyncContext;
				if (synchronizationContext != null)
				{
					synchronizationContext.Post(new SendOrPostCallback(reporter.ReportError), null);
				}
			}
		}

		
		internal void ApplyStatusText(object state)
		{
			// Skips the message when the form is gone or a different document is now open, so a
			// late save does not report on the wrong image.
			if (this.Owner.IsDisposed || this.Owner.document != this.Scheme || this.Owner.isDirty)
			{
				return;
			}
			this.Owner.statusLabel.Text = LocalizationHelper.SelectByDirection(LazyStringTable.xO(), LazyStringTable.xo()) + Path.GetFileName(this.FilePath);
		}
	}

	private sealed class SaveErrorReporter
	{
		public Exception Error;

		public EditorForm.ImageSaver Saver;
		internal void ReportError(object state)
		{
			this.Saver.Owner.OnSaveFailed(this.Saver.Scheme, this.Error);
		}
	}

	private sealed class ClipboardCopyHandler
	{
		public Button CopyButton;

		public Button InstallButton;

		public Label StatusLabel;

		public Form Dialog;
		internal void CopyInstallCommand(object sender, EventArgs e)
		{
			// Clipboard access can throw when another process holds the clipboard; the copy is
			// then silently skipped.
			try
			{
				Clipboard.SetText(LazyStringTable.SO());
				this.CopyButton.Text = LocalizationHelper.SelectByDirection(LazyStringTable.xP(), LazyStringTable.xp());
			}
			catch
			{
			}
		}

		
		internal async void InstallLanguageAsync(object sender, EventArgs e)
		{
			this.InstallButton.Enabled = false;
			this.StatusLabel.ForeColor = ThemeManager.TextColor;
			this.StatusLabel.Text = LocalizationHelper.SelectByDirection(LazyStringTable.YO(), LazyStringTable.Yo());
			string result = await EditorForm.InstallOcrLanguageAsync();
			// The dialog may have been closed during the await; touching its controls afterwards
			// would fail.
			if (this.Dialog.IsDisposed)
			{
				return;
			}
			this.StatusLabel.Text = result;
			this.StatusLabel.ForeColor = (OcrService.HasPreferredLanguage() ? Color.FromArgb(34, 197, 94) : Color.FromArgb(251, 191, 36));
			// Refresh stays disabled once a preferred language is available, since there is
			// nothing left to refresh.
			this.InstallButton.Enabled = !OcrService.HasPreferredLanguage();
		}
	}

	private sealed class TextCopyDialogHandler
	{
		public TextBox SourceText;

		public Form Dialog;
		internal void CopyAndClose(object sender, EventArgs e)
		{
			// Failure to copy is ignored so the dialog still closes.
			try
			{
				Clipboard.SetText(this.SourceText.Text);
			}
			catch
			{
			}
			this.Dialog.Close();
		}

		
		internal void DisposeDialog(object sender, FormClosedEventArgs e)
		{
			this.Dialog.Dispose();
		}
	}

	private sealed class HelperState
	{
		public PreviewForm Window;
		internal void DisposeWindow(object sender, FormClosedEventArgs e)
		{
			this.Window.Dispose();
		}
	}

	private sealed class FileOpener
	{
		public string PrimaryPath;

		public string FallbackPath;
		internal void OpenFirstExisting(Task task)
		{
			// Falls back to the second path when the first is null or missing; nothing opens if
			// neither exists.
			string path = (this.PrimaryPath != null && File.Exists(this.PrimaryPath)) ? this.PrimaryPath : this.FallbackPath;
			if (path == null || !File.Exists(path))
			{
				return;
			}
			TrayApplicationContext.OpenPath(path, true);
		}
	}

	private sealed class RefreshIfCurrentHandler
	{
		public EditorForm Owner;

		public PageCache Scheme;
		internal void RefreshIfCurrent()
		{
			if (this.Owner.IsDisposed)
			{
				return;
			}
			// Ignored when another document has been opened since this handler was created.
			if (this.Owner.document != this.Scheme)
			{
				return;
			}
			this.Owner.RedactReceiptFieldsAsync(true);
		}
	}

	private sealed class BuildContext
	{
		public EditorForm Owner;

		public FlowLayoutPanel Row;

		public LogoButton Logo;

		public RoundedButton MenuButton;

		public Panel Filler;

		public Action<Graphics> PaintAction;
		internal void PaintRow(object sender, PaintEventArgs e)
		{
			// The draw delegate is created once and reused on each paint.
			this.Owner.buttonRowCache.Draw(this.Row, e.Graphics, this.Owner.BuildStateKey(this.Row), this.PaintAction ?? (this.PaintAction = new Action<Graphics>(this.DrawGroups)));
		}

		
		internal void DrawGroups(Graphics graphics)
		{
			this.Owner.PaintGroups(this.Row, graphics);
		}

		
		internal void DisposeRowCache(object sender, EventArgs e)
		{
			this.Owner.buttonRowCache.Dispose();
		}

		
		internal void ToggleLogoMenu(object sender, EventArgs e)
		{
			try
			{
				MenuFactory.ToggleMenu(this.Owner.host, this.Logo);
			}
			catch (Exception ex)
			{
				TrayApplicationContext.ReportError(ex);
			}
		}

		
		internal void CaptureFullScreen()
		{
			this.Owner.host.CaptureDelayed(Level.None);
		}

		
		internal void CaptureArea()
		{
			this.Owner.host.CaptureDelayed(Level.First);
		}

		
		internal void CaptureScrolling()
		{
			this.Owner.host.CaptureDelayed(Level.Second);
		}

		
		internal void CaptureWindow()
		{
			this.Owner.host.CaptureDelayed(Level.Third);
		}

		
		internal void SelectCropTool()
		{
			if (this.Owner.document != null)
			{
				this.Owner.SelectTool(LazyStringTable.GetString1());
			}
		}

		
		internal void StartRecording()
		{
			this.Owner.host.CaptureDelayed(Level.Fourth);
		}

		
		internal void ShowMenu(object sender, EventArgs e)
		{
			this.Owner.host.ShowMenuAt(this.MenuButton);
		}

		
		internal void ApplyPresetSix()
		{
			if (this.Owner.document != null)
			{
				this.Owner.SelectTool(LazyStringTable.pY());
			}
		}

		
		internal void ShowOcrLanguageHelper()
		{
			if (this.Owner.document != null)
			{
				this.Owner.ShowOcrLanguageHelper();
			}
		}

		
		internal void OpenImage()
		{
			if (this.Owner.document != null)
			{
				this.Owner.OpenImage();
			}
		}

		
		internal void SelectPointerTool()
		{
			if (this.Owner.document != null)
			{
				this.Owner.SelectTool(LazyStringTable.GetString1652());
			}
		}

		
		internal void SelectMarkTool()
		{
			if (this.Owner.document != null)
			{
				this.Owner.SelectTool(LazyStringTable.GetString1643());
			}
		}

		
		internal void ShowOverflowMenu(object sender, EventArgs e)
		{
			this.Owner.ShowOverflowMenu();
		}

		
		internal void Redo()
		{
			PageCache document = this.Owner.document;
			if (document != null)
			{
				document.Redo();
			}
			this.Owner.RefreshPropertyPanel();
		}

		
		internal void Undo()
		{
			PageCache document = this.Owner.document;
			if (document != null)
			{
				document.Undo();
			}
			this.Owner.RefreshPropertyPanel();
		}

		
		internal void SaveAs()
		{
			if (this.Owner.document != null)
			{
				this.Owner.SaveAs();
			}
		}

		
		internal void ShowSettings(object sender, EventArgs e)
		{
			this.Owner.host.ShowSettings(null, null);
		}

		
		internal bool IsNotInRow(RoundedButton button)
		{
			return button == null || !this.Row.Controls.Contains(button);
		}

		
		internal void ArrangeRowOnResize(object sender, EventArgs e)
		{
			this.Owner.ArrangeRow(this.Row, this.Filler);
		}

		
		internal void ArrangeRow()
		{
			this.Owner.ArrangeRow(this.Row, this.Filler);
		}
	}

	private sealed class GroupPaintContext
	{
		public Control Parent;

		public Func<Control, bool> Predicate;
		internal bool IsVisibleChild(Control control)
		{
			// Only visible, non-disposed children of this parent with a positive width are
			// painted.
			return control != null && !control.IsDisposed && control.Parent == this.Parent && control.Width > 0 && control.Visible;
		}
	}

	private sealed class ResizeHandler
	{
		public EditorForm Owner;

		public int Padding;

		public int LastWidth;

		public bool StretchToWidth;

		public RoundedButton Preview;

		public Color Tint;
		internal void OpenInfoDialog(object sender, EventArgs e)
		{
			try
			{
				InfoDialog.OpenOrActivate(this.Owner);
			}
			catch (Exception ex)
			{
				TrayApplicationContext.ReportError(ex);
			}
		}

		
		internal void RefreshLayout(object sender, EventArgs e)
		{
			try
			{
				this.Owner.ClearHandlers();
			}
			catch (Exception ex)
			{
				TrayApplicationContext.ReportError(ex);
			}
		}

		
		internal void ApplyResize()
		{
			this.Padding = this.Owner.LogicalToDeviceUnits(14);
			int height = this.Owner.bottomPanel.Height;
			try
			{
				this.ResizePreview();
			}
			finally
			{
				// Runs in finally so a height change still notifies the parent even if
				// ResizePreview throws. It is posted rather than called so the parent's layout
				// runs after the current layout pass.
				if (this.Owner.bottomPanel.Height != height && this.Owner.IsHandleCreated)
				{
					this.Owner.BeginInvoke(new Action(this.NotifyLayoutChanged));
				}
			}
		}

		
		internal void NotifyLayoutChanged()
		{
			Program.EditorTrace?.Invoke(LazyStringTable.xQ());
			Control parent = this.Owner.bottomPanel.Parent;
			if (parent != null)
			{
				parent.PerformLayout();
			}
			Program.EditorTrace?.Invoke(LazyStringTable.xq());
		}

		
		internal void ResizePreview()
		{
			if (this.LastWidth >= 0 && !this.StretchToWidth)
			{
				this.Owner.bottomPanel.Height = this.Preview.Height + 2 * this.Padding;
			}
			int width = Math.Max(1, this.Owner.bottomPanel.ClientSize.Width - 2 * this.Padding);
			// Re-styling is skipped when the width is unchanged or 20 pixels or less, so repeated
			// resize events do not rebuild the preview style.
			if (this.StretchToWidth && width != this.LastWidth && width > 20)
			{
				this.LastWidth = width;
				this.Owner.ApplyScaledStyle(this.Preview, this.Tint, width);
				this.Owner.bottomPanel.Height = this.Preview.Height + 2 * this.Padding;
			}
			this.Preview.Bounds = new Rectangle(this.Padding, this.Padding, width, this.Preview.Height);
		}

		
		internal void ResizeOnEvent(object sender, EventArgs e)
		{
			this.ApplyResize();
		}

		
		internal void ResetWidth()
		{
			// -2 can never equal a computed width, which is at least 1, so stretching re-styles on
			// the next pass; 0 keeps LastWidth non-negative so the fixed height is applied.
			this.LastWidth = (this.StretchToWidth ? -2 : 0);
			this.ApplyResize();
		}

		
		internal void DrawBorder(object sender, PaintEventArgs e)
		{
			using (Pen pen = new Pen(ThemeManager.BorderColor))
			{
				e.Graphics.DrawLine(pen, 0, 0, this.Owner.bottomPanel.Width, 0);
			}
		}
	}

	private sealed class LayoutMetrics
	{
		public EditorForm Owner;

		public Control Root;

		public HashSet<Control> Exclusions;
		internal int GetOuterWidth(Control control)
		{
			ValueTuple<int, Padding> original;
			// Controls with a recorded size are measured by that size and margin, not their
			// current ones.
			if (!this.Owner.originalSizes.TryGetValue(control, out original))
			{
				return control.Width + control.Margin.Horizontal;
			}
			return original.Item1 + original.Item2.Horizontal;
		}

		
		internal bool IsNotRootOrExpandButton(Control control)
		{
			return control != this.Root && control != this.Owner.expandButton;
		}

		
		internal bool IsCountedChild(Control control)
		{
			// The expand button counts only while some controls are excluded.
			return control != this.Root && ((!(control == this.Owner.expandButton)) ? (!this.Exclusions.Contains(control)) : (this.Exclusions.Count > 0));
		}
	}
}
